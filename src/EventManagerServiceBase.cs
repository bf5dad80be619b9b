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
/// Service of the event manager: routes FindValidEventCommand, published by the trigger boxes on
/// the event aggregator, to the handler below, which EventManagerService overrides.
/// </summary>
public class EventManagerServiceBase : uFrame.Kernel.SystemServiceMonoBehavior
{
    public override void Setup()
    {
        base.Setup();
        this.OnEvent<FindValidEventCommand>().Subscribe(this.FindValidEventCommandHandler).DisposeWith(this);
    }

    public virtual void FindValidEventCommandHandler(FindValidEventCommand data)
    {
    }
}
