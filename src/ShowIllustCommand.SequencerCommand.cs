/*
 * Extends ShowIllustCommandBase with a public SequencerCommandShowIllust field and a parameterless
 * constructor that only calls the base.
 */
using uFrame.Kernel;
using uFrame.MVVM.Models;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM;
using uFrame.IOC;
using uFrame.Attributes;
using uFrame.Serialization;
using PixelCrushers.DialogueSystem.SequencerCommands;

/// <summary>
/// 立绘表示要求
/// </summary>
public partial class ShowIllustCommand : ShowIllustCommandBase
{
    public SequencerCommandShowIllust command;
    
    public ShowIllustCommand() : base() { }
}
