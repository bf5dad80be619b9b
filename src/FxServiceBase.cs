/*
 * Subscribes to four effect commands on the event aggregator and sends each to its own empty
 * virtual handler, where a subclass does the work.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using UniRx;
using UnityEngine;

/// <summary>
/// Service of effects: routes the effect commands to the handlers below, which FxService overrides.
/// </summary>
public class FxServiceBase : uFrame.Kernel.SystemServiceMonoBehavior
{
    public override void Setup()
    {
        base.Setup();
        // DisposeWith ties each subscription to the service, so they end with it; a subclass that
        // overrides Setup must call this base to receive any of the commands.
        this.OnEvent<GenerateFxCommand>().Subscribe(this.GenerateFxCommandHandler).DisposeWith(this);
        this.OnEvent<GenerateFxToTargetCommand>().Subscribe(this.GenerateFxToTargetCommandHandler).DisposeWith(this);
        this.OnEvent<ControlFxCommand>().Subscribe(this.ControlFxCommandHandler).DisposeWith(this);
        this.OnEvent<ClearFxCommand>().Subscribe(this.ClearFxCommandHandler).DisposeWith(this);
    }

    public virtual void GenerateFxCommandHandler(GenerateFxCommand data)
    {
    }

    public virtual void GenerateFxToTargetCommandHandler(GenerateFxToTargetCommand data)
    {
    }

    public virtual void ControlFxCommandHandler(ControlFxCommand data)
    {
    }

    public virtual void ClearFxCommandHandler(ClearFxCommand data)
    {
    }
}
