/*
 * Connects the eight data commands to overridable handlers when the service is set up. Setup
 * subscribes each command type once and ties each subscription's disposal to this service through
 * DisposeWith. Every handler here is empty, so a published command has no effect unless a subclass
 * overrides its handler.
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
/// Service of the saved data: routes the save, load, reset and reload commands published on the
/// event aggregator to the handlers below, which GameDataService overrides.
/// </summary>
public class GameDataServiceBase : uFrame.Kernel.SystemServiceMonoBehavior
{
    public override void Setup()
    {
        base.Setup();
        // Handlers are bound as virtual methods, so an override in a subclass is what runs when
        // the command is published.
        this.OnEvent<SaveAllDataCommand>().Subscribe(this.SaveAllDataCommandHandler).DisposeWith(this);
        this.OnEvent<LoadAllDataCommand>().Subscribe(this.LoadAllDataCommandHandler).DisposeWith(this);
        this.OnEvent<ResetAllDataCommand>().Subscribe(this.ResetAllDataCommandHandler).DisposeWith(this);
        this.OnEvent<ReloadAllDataCommand>().Subscribe(this.ReloadAllDataCommandHandler).DisposeWith(this);
        this.OnEvent<SaveGameDataCommand>().Subscribe(this.SaveGameDataCommandHandler).DisposeWith(this);
        this.OnEvent<LoadGameDataCommand>().Subscribe(this.LoadGameDataCommandHandler).DisposeWith(this);
        this.OnEvent<ResetGameDataCommand>().Subscribe(this.ResetGameDataCommandHandler).DisposeWith(this);
        this.OnEvent<ResetGDEDataCommand>().Subscribe(this.ResetGDEDataCommandHandler).DisposeWith(this);
    }

    public virtual void SaveAllDataCommandHandler(SaveAllDataCommand data)
    {
    }

    public virtual void LoadAllDataCommandHandler(LoadAllDataCommand data)
    {
    }

    public virtual void ResetAllDataCommandHandler(ResetAllDataCommand data)
    {
    }

    public virtual void ReloadAllDataCommandHandler(ReloadAllDataCommand data)
    {
    }

    public virtual void SaveGameDataCommandHandler(SaveGameDataCommand data)
    {
    }

    public virtual void LoadGameDataCommandHandler(LoadGameDataCommand data)
    {
    }

    public virtual void ResetGameDataCommandHandler(ResetGameDataCommand data)
    {
    }

    public virtual void ResetGDEDataCommandHandler(ResetGDEDataCommand data)
    {
    }
}
