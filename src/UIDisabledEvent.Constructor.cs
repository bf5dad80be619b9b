/*
 * Gives UIDisabledEvent a parameterless constructor that does nothing beyond calling the base
 * constructor.
 */
using uFrame.Kernel;
using uFrame.MVVM.Models;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM;
using uFrame.IOC;
using uFrame.Attributes;
using uFrame.Serialization;

public partial class UIDisabledEvent : UIDisabledEventBase
{
    public UIDisabledEvent() : base() { }
}
