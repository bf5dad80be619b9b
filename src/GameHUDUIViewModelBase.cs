using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Services;

/// <summary>
/// View model of the HUD: a panel with one command of its own, showing only the virtual joystick
/// (used in minigames).
/// </summary>
public class GameHUDUIViewModelBase : BaseUIViewModel
{
    private Signal<ShowVirtualJoystickCommand> _ShowVirtualJoystick;

    public GameHUDUIViewModelBase(uFrame.Kernel.IEventAggregator aggregator) :
            base(aggregator)
    {
    }

    public virtual Signal<ShowVirtualJoystickCommand> ShowVirtualJoystick
    {
        get { return _ShowVirtualJoystick; }
        set { _ShowVirtualJoystick = value; }
    }

    public override void Bind()
    {
        base.Bind();
        this.ShowVirtualJoystick = new uFrame.MVVM.Signal<ShowVirtualJoystickCommand>(this);
    }

    public virtual void ExecuteShowVirtualJoystick()
    {
        ShowVirtualJoystick.OnNext(new ShowVirtualJoystickCommand());
    }

    /// <summary>
    /// Deserializes the viewmodel from the stream
    /// </summary>
    public override void Read(ISerializerStream stream)
    {
        base.Read(stream);
    }

    /// <summary>
    /// Serializes the viewmodel to the stream
    /// </summary>
    public override void Write(ISerializerStream stream)
    {
        base.Write(stream);
    }

    protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new uFrame.MVVM.ViewModelCommandInfo("ShowVirtualJoystick", this.ShowVirtualJoystick){ ParameterType = typeof(void)});
    }

    protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
    }
}
