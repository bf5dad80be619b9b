/*
 * Gives the command a parameterless constructor that runs the base constructor first, then sets
 * forceYes to false.
 */
using uFrame.Kernel;
using uFrame.MVVM.Models;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM;
using uFrame.IOC;
using uFrame.Attributes;
using uFrame.Serialization;

public partial class ShowModalPopupCommand : ShowModalPopupCommandBase
{
    public ShowModalPopupCommand() : base()
    {
        forceYes = false;
    }
}
