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
/// Service of the game manager: routes the game status commands published on the event
/// aggregator to the handlers below, which GameManagerService overrides.
/// </summary>
public class GameManagerServiceBase : uFrame.Kernel.SystemServiceMonoBehavior
{
    /// <summary>
    /// Subscribes the two status commands to their handlers for the lifetime of this service.
    /// </summary>
    public override void Setup()
    {
        base.Setup();
        this.OnEvent<GameStatusChangeCommand>().Subscribe(this.GameStatusChangeCommandHandler).DisposeWith(this);
        this.OnEvent<GameStatusChangeToPrevStatusCommand>().Subscribe(this.GameStatusChangeToPrevStatusCommandHandler).DisposeWith(this);
    }

    public virtual void GameStatusChangeCommandHandler(GameStatusChangeCommand data)
    {
    }

    public virtual void GameStatusChangeToPrevStatusCommandHandler(GameStatusChangeToPrevStatusCommand data)
    {
    }
}
