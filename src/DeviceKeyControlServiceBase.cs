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
/// Service of the device keys: routes each UI depth change to the handler below, which
/// DeviceKeyControlService overrides to keep its stack of close callbacks.
/// </summary>
public class DeviceKeyControlServiceBase : uFrame.Kernel.SystemServiceMonoBehavior
{
    public override void Setup()
    {
        base.Setup();
        this.OnEvent<UIDepthChangeEvent>().Subscribe(this.UIDepthChangeEventHandler).DisposeWith(this);
    }

    public virtual void UIDepthChangeEventHandler(UIDepthChangeEvent data)
    {
    }
}
