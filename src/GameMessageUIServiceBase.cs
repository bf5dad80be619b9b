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
/// Service of the game messages: routes the game status event and the message commands to the
/// handlers below, which GameMessageUIService overrides.
/// </summary>
public class GameMessageUIServiceBase : uFrame.Kernel.SystemServiceMonoBehavior
{
    public override void Setup()
    {
        base.Setup();
        this.OnEvent<GameStatusChangedEvent>().Subscribe(this.GameStatusChangedEventHandler).DisposeWith(this);
        this.OnEvent<EnqueueGameMessageCommand>().Subscribe(this.EnqueueGameMessageCommandHandler).DisposeWith(this);
        this.OnEvent<LevelMessageCommand>().Subscribe(this.LevelMessageCommandHandler).DisposeWith(this);
    }

    public virtual void GameStatusChangedEventHandler(GameStatusChangedEvent data)
    {
    }

    public virtual void EnqueueGameMessageCommandHandler(EnqueueGameMessageCommand data)
    {
    }

    public virtual void LevelMessageCommandHandler(LevelMessageCommand data)
    {
    }
}
