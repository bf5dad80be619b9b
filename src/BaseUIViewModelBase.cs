/*
 * Holds a panel's two observable flags and four command signals, all created in Bind. The IsActive
 * and IsUFrameBindingFinished accessors and the Execute methods dereference them, so none may be
 * used before Bind has run. InitializeBaseUI in the BaseUI controller assigns each signal's
 * Action, so ExecuteShow and the others end in that controller's Show, Hide, Hidden and Close
 * methods. Read and Write carry the two flags by name. FillCommands and FillProperties list the
 * signals and properties for the framework.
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
/// View model of every panel and popup: whether it is shown, whether its view has finished binding,
/// and the Show, Hide, Hidden and Close commands that the BaseUI controller handles.
/// </summary>
public class BaseUIViewModelBase : uFrame.MVVM.ViewModel
{
    /// <summary>
    /// Backing field of IsActive; null until Bind creates it under the name "IsActive".
    /// </summary>
    private P<bool> _IsActiveProperty;

    /// <summary>
    /// Backing field of IsUFrameBindingFinished, also created in Bind.
    /// </summary>
    private P<bool> _IsUFrameBindingFinishedProperty;

    /// <summary>
    /// Each signal is created in Bind with this model as owner; its Action is assigned later by
    /// InitializeBaseUI.
    /// </summary>
    private Signal<ShowCommand> _Show;

    private Signal<HideCommand> _Hide;

    private Signal<HiddenCommand> _Hidden;

    private Signal<CloseCommand> _Close;

    public BaseUIViewModelBase(uFrame.Kernel.IEventAggregator aggregator) :
            base(aggregator)
    {
    }

    public virtual P<bool> IsActiveProperty
    {
        get { return _IsActiveProperty; }
        set { _IsActiveProperty = value; }
    }

    public virtual P<bool> IsUFrameBindingFinishedProperty
    {
        get { return _IsUFrameBindingFinishedProperty; }
        set { _IsUFrameBindingFinishedProperty = value; }
    }

    /// <summary>
    /// Reads and writes the value held by IsActiveProperty; BaseUIController's Show and Close
    /// change it only when it differs.
    /// </summary>
    public virtual bool IsActive
    {
        get { return IsActiveProperty.Value; }
        set { IsActiveProperty.Value = value; }
    }

    /// <summary>
    /// Set by BaseUIView.AfterBind; the views ignore IsActive changes until it is true.
    /// </summary>
    public virtual bool IsUFrameBindingFinished
    {
        get { return IsUFrameBindingFinishedProperty.Value; }
        set { IsUFrameBindingFinishedProperty.Value = value; }
    }

    public virtual Signal<ShowCommand> Show
    {
        get { return _Show; }
        set { _Show = value; }
    }

    public virtual Signal<HideCommand> Hide
    {
        get { return _Hide; }
        set { _Hide = value; }
    }

    public virtual Signal<HiddenCommand> Hidden
    {
        get { return _Hidden; }
        set { _Hidden = value; }
    }

    public virtual Signal<CloseCommand> Close
    {
        get { return _Close; }
        set { _Close = value; }
    }

    public override void Bind()
    {
        base.Bind();
        // InitializeBaseUI dereferences these signals to set their actions, so it needs Bind to
        // have run first.
        this.Show = new uFrame.MVVM.Signal<ShowCommand>(this);
        this.Hide = new uFrame.MVVM.Signal<HideCommand>(this);
        this.Hidden = new uFrame.MVVM.Signal<HiddenCommand>(this);
        this.Close = new uFrame.MVVM.Signal<CloseCommand>(this);
        this._IsActiveProperty = new uFrame.MVVM.P<bool>(this, "IsActive");
        this._IsUFrameBindingFinishedProperty = new uFrame.MVVM.P<bool>(this, "IsUFrameBindingFinished");
    }

    /// <summary>
    /// Each Execute method sends a new command through its signal; the signal sets this model as
    /// its Sender.
    /// </summary>
    public virtual void ExecuteShow()
    {
        Show.OnNext(new ShowCommand());
    }

    public virtual void ExecuteHide()
    {
        Hide.OnNext(new HideCommand());
    }

    public virtual void ExecuteHidden()
    {
        Hidden.OnNext(new HiddenCommand());
    }

    public virtual void ExecuteClose()
    {
        Close.OnNext(new CloseCommand());
    }

    /// <summary>
    /// Deserializes the viewmodel from the stream
    /// </summary>
    public override void Read(ISerializerStream stream)
    {
        base.Read(stream);
        // Keys and order match Write, so a stream written by Write reads back the same two flags:
        // for example, IsActive true with binding false comes back as true, false.
        this.IsActive = stream.DeserializeBool("IsActive");
        this.IsUFrameBindingFinished = stream.DeserializeBool("IsUFrameBindingFinished");
    }

    /// <summary>
    /// Serializes the viewmodel to the stream
    /// </summary>
    public override void Write(ISerializerStream stream)
    {
        base.Write(stream);
        stream.SerializeBool("IsActive", this.IsActive);
        stream.SerializeBool("IsUFrameBindingFinished", this.IsUFrameBindingFinished);
    }

    protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        // Each command is registered under the same name as its property, with no argument (void
        // parameter type).
        list.Add(new uFrame.MVVM.ViewModelCommandInfo("Show", this.Show){ ParameterType = typeof(void)});
        list.Add(new uFrame.MVVM.ViewModelCommandInfo("Hide", this.Hide){ ParameterType = typeof(void)});
        list.Add(new uFrame.MVVM.ViewModelCommandInfo("Hidden", this.Hidden){ ParameterType = typeof(void)});
        list.Add(new uFrame.MVVM.ViewModelCommandInfo("Close", this.Close){ ParameterType = typeof(void)});
    }

    protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_IsActiveProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_IsUFrameBindingFinishedProperty, false, false, false, false));
    }
}
