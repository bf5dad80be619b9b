/*
 * Connects the game status event and six HUD commands to overridable handlers when the service is
 * set up. Setup subscribes each type once and ties each subscription's disposal to this service
 * through DisposeWith. Every handler here is empty, so a published message does nothing until a
 * subclass overrides the matching handler.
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
/// Service of the HUD: routes the game status event and the HUD commands published on the event
/// aggregator to the handlers below, which GameHUDUIService overrides.
/// </summary>
public class GameHUDUIServiceBase : uFrame.Kernel.SystemServiceMonoBehavior
{
    public override void Setup()
    {
        // Subscriptions are made after base setup, in one block; adding a message type means
        // adding both a line here and a virtual handler below.
        base.Setup();
        this.OnEvent<GameStatusChangedEvent>().Subscribe(this.GameStatusChangedEventHandler).DisposeWith(this);
        this.OnEvent<StatusUIUpdateNotificationCommand>().Subscribe(this.StatusUIUpdateNotificationCommandHandler).DisposeWith(this);
        this.OnEvent<StoryReviewUIUpdateNotificationCommand>().Subscribe(this.StoryReviewUIUpdateNotificationCommandHandler).DisposeWith(this);
        this.OnEvent<SetupStatusUIBtnCommand>().Subscribe(this.SetupStatusUIBtnCommandHandler).DisposeWith(this);
        this.OnEvent<SetFocusingStatusUIBtnActiveCommand>().Subscribe(this.SetFocusingStatusUIBtnActiveCommandHandler).DisposeWith(this);
        this.OnEvent<SetFocusingBasketUIBtnActiveCommand>().Subscribe(this.SetFocusingBasketUIBtnActiveCommandHandler).DisposeWith(this);
        this.OnEvent<SetFocusingStoryReviewUIBtnActiveCommand>().Subscribe(this.SetFocusingStoryReviewUIBtnActiveCommandHandler).DisposeWith(this);
    }

    /// <summary>
    /// Called once per published event; the base version ignores it.
    /// </summary>
    public virtual void GameStatusChangedEventHandler(GameStatusChangedEvent data)
    {
    }

    public virtual void StatusUIUpdateNotificationCommandHandler(StatusUIUpdateNotificationCommand data)
    {
    }

    public virtual void StoryReviewUIUpdateNotificationCommandHandler(StoryReviewUIUpdateNotificationCommand data)
    {
    }

    public virtual void SetupStatusUIBtnCommandHandler(SetupStatusUIBtnCommand data)
    {
    }

    public virtual void SetFocusingStatusUIBtnActiveCommandHandler(SetFocusingStatusUIBtnActiveCommand data)
    {
    }

    public virtual void SetFocusingBasketUIBtnActiveCommandHandler(SetFocusingBasketUIBtnActiveCommand data)
    {
    }

    public virtual void SetFocusingStoryReviewUIBtnActiveCommandHandler(SetFocusingStoryReviewUIBtnActiveCommand data)
    {
    }
}
