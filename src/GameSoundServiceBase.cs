/*
 * During Setup, subscribes four sound-related event types on the event aggregator and sends each
 * one to a virtual handler that does nothing here.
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
/// Service of music and sound: routes the music, effect sound and volume commands to the handlers
/// below, which GameSoundService overrides.
/// </summary>
public class GameSoundServiceBase : uFrame.Kernel.SystemServiceMonoBehavior
{
    public override void Setup()
    {
        base.Setup();
        // base.Setup runs first. Each subscription is disposed together with this service, so the
        // handlers stop receiving events once the service is disposed.
        this.OnEvent<SetMusicCommand>().Subscribe(this.SetMusicCommandHandler).DisposeWith(this);
        this.OnEvent<ClearMusicCommand>().Subscribe(this.ClearMusicCommandHandler).DisposeWith(this);
        this.OnEvent<PlayEffectSound>().Subscribe(this.PlayEffectSoundHandler).DisposeWith(this);
        this.OnEvent<SetVolumeCommand>().Subscribe(this.SetVolumeCommandHandler).DisposeWith(this);
    }

    public virtual void SetMusicCommandHandler(SetMusicCommand data)
    {
    }

    public virtual void ClearMusicCommandHandler(ClearMusicCommand data)
    {
    }

    public virtual void PlayEffectSoundHandler(PlayEffectSound data)
    {
    }

    public virtual void SetVolumeCommandHandler(SetVolumeCommand data)
    {
    }
}
