/*
 * Supplies a parameterless constructor that only delegates to ShowSingleModalPopupCommandBase,
 * leaving every field as the base sets it.
 */
using uFrame.Kernel;
using uFrame.MVVM.Models;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM;
using uFrame.IOC;
using uFrame.Attributes;
using uFrame.Serialization;

public partial class ShowSingleModalPopupCommand : ShowSingleModalPopupCommandBase
{
    public ShowSingleModalPopupCommand() : base() { }
}
