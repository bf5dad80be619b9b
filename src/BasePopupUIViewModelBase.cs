using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Services;

/// <summary>
/// View model of the popups: a panel with the OZPopupType that decides how showing it changes the
/// game status (see BasePopupUIView).
/// </summary>
public class BasePopupUIViewModelBase : BaseUIViewModel
{
    private P<OZPopupType> _PopupTypeProperty;

    public BasePopupUIViewModelBase(uFrame.Kernel.IEventAggregator aggregator) :
            base(aggregator)
    {
    }

    public virtual P<OZPopupType> PopupTypeProperty
    {
        get { return _PopupTypeProperty; }
        set { _PopupTypeProperty = value; }
    }

    public virtual OZPopupType PopupType
    {
        get { return PopupTypeProperty.Value; }
        set { PopupTypeProperty.Value = value; }
    }

    public override void Bind()
    {
        base.Bind();
        this._PopupTypeProperty = new uFrame.MVVM.P<OZPopupType>(this, "PopupType");
    }

    /// <summary>
    /// Deserializes the viewmodel from the stream
    /// </summary>
    public override void Read(ISerializerStream stream)
    {
        base.Read(stream);
        // The enum is kept as its int value.
        this.PopupType = (OZPopupType)stream.DeserializeInt("PopupType");
    }

    /// <summary>
    /// Serializes the viewmodel to the stream
    /// </summary>
    public override void Write(ISerializerStream stream)
    {
        base.Write(stream);
        stream.SerializeInt("PopupType", (int)this.PopupType);
    }

    protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
    }

    protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_PopupTypeProperty, false, false, true, false));
    }
}
