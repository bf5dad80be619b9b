/*
 * Builds a depth-change event from a UIDepthChangeType and an optional UnityAction callback, which
 * stays null when the caller omits it.
 */
using uFrame.Kernel;
using uFrame.MVVM.Models;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM;
using uFrame.IOC;
using uFrame.Attributes;
using uFrame.Serialization;
using UnityEngine.Events;

public partial class UIDepthChangeEvent : UIDepthChangeEventBase
{
    public UIDepthChangeEvent(UIDepthChangeType uiDepthChangeType, UnityAction callback = null) : base()
    {
        UIDepthChangeType = uiDepthChangeType;
        Callback = callback;
    }
}
