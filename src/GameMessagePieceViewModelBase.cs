/*
 * Describes one message line as three observable properties and a reset signal, all created by
 * Bind, so the wrapper properties throw NullReferenceException if used before Bind runs. The text
 * and canvas group properties hold scene component references, and only IsActive goes through Read
 * and Write. FillCommands and FillProperties expose the reset signal and all three properties,
 * with every flag set to false.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Services;

/// <summary>
/// One line of the game message list: references to its text and canvas group (filled by the
/// piece view), whether it is in use, and the command that clears it.
/// </summary>
public class GameMessagePieceViewModelBase : uFrame.MVVM.ViewModel
{
    /// <summary>
    /// Holds a component reference rather than the text itself. Setting TextMessage changes which
    /// label this piece points at, not what that label displays.
    /// </summary>
    private P<TMPro.TextMeshProUGUI> _TextMessageProperty;

    private P<UnityEngine.CanvasGroup> _MessageCanvasGroupProperty;

    private P<bool> _IsActiveProperty;

    private Signal<ResetGameMessagePieceCommand> _ResetGameMessagePiece;

    public GameMessagePieceViewModelBase(uFrame.Kernel.IEventAggregator aggregator) :
            base(aggregator)
    {
    }

    public virtual P<TMPro.TextMeshProUGUI> TextMessageProperty
    {
        get { return _TextMessageProperty; }
        set { _TextMessageProperty = value; }
    }

    public virtual P<UnityEngine.CanvasGroup> MessageCanvasGroupProperty
    {
        get { return _MessageCanvasGroupProperty; }
        set { _MessageCanvasGroupProperty = value; }
    }

    public virtual P<bool> IsActiveProperty
    {
        get { return _IsActiveProperty; }
        set { _IsActiveProperty = value; }
    }

    public virtual TMPro.TextMeshProUGUI TextMessage
    {
        get { return TextMessageProperty.Value; }
        set { TextMessageProperty.Value = value; }
    }

    public virtual UnityEngine.CanvasGroup MessageCanvasGroup
    {
        get { return MessageCanvasGroupProperty.Value; }
        set { MessageCanvasGroupProperty.Value = value; }
    }

    public virtual bool IsActive
    {
        get { return IsActiveProperty.Value; }
        set { IsActiveProperty.Value = value; }
    }

    public virtual Signal<ResetGameMessagePieceCommand> ResetGameMessagePiece
    {
        get { return _ResetGameMessagePiece; }
        set { _ResetGameMessagePiece = value; }
    }

    public override void Bind()
    {
        base.Bind();
        // Each Bind replaces the signal and every P with new objects. An Action assigned to the
        // old signal, as GameMessagePieceControllerBase does, is not carried over to the new one.
        this.ResetGameMessagePiece = new uFrame.MVVM.Signal<ResetGameMessagePieceCommand>(this);
        this._TextMessageProperty = new uFrame.MVVM.P<TMPro.TextMeshProUGUI>(this, "TextMessage");
        this._MessageCanvasGroupProperty = new uFrame.MVVM.P<UnityEngine.CanvasGroup>(this, "MessageCanvasGroup");
        this._IsActiveProperty = new uFrame.MVVM.P<bool>(this, "IsActive");
    }

    public virtual void ExecuteResetGameMessagePiece()
    {
        // The command is sent without a payload. GameMessagePieceControllerBase reads its Sender
        // to find which piece to reset.
        ResetGameMessagePiece.OnNext(new ResetGameMessagePieceCommand());
    }

    /// <summary>
    /// Deserializes the viewmodel from the stream
    /// </summary>
    public override void Read(ISerializerStream stream)
    {
        base.Read(stream);
        // The component references belong to the scene and are not stored.
        this.IsActive = stream.DeserializeBool("IsActive");
    }

    /// <summary>
    /// Serializes the viewmodel to the stream
    /// </summary>
    public override void Write(ISerializerStream stream)
    {
        base.Write(stream);
        // Writes the single key that Read reads back.
        stream.SerializeBool("IsActive", this.IsActive);
    }

    protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new uFrame.MVVM.ViewModelCommandInfo("ResetGameMessagePiece", this.ResetGameMessagePiece){ ParameterType = typeof(void)});
    }

    protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        // All four flags are false for every property here: none holds a view model, a collection
        // or an enum.
        list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_TextMessageProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_MessageCanvasGroupProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_IsActiveProperty, false, false, false, false));
    }
}
