/*
 * Holds the main menu's observable state and its one command. Bind creates the signal and both
 * properties, so every accessor and ExecuteRequestMainMenuScreen depends on Bind having run first.
 * Read and Write persist only the login flag, and FillCommands and FillProperties describe the
 * command and the two properties to the framework.
 */
using uFrame.MVVM;

/// <summary>
/// Root of the main menu, one named instance ("MainMenuRoot") for the whole run. CurrentScreenType
/// is the view model type of the screen shown; RequestMainMenuScreen asks for another one.
/// </summary>
public class MainMenuRootViewModelBase : uFrame.MVVM.ViewModel {
    
    private P<System.Type> _CurrentScreenTypeProperty;
    
    private P<bool> _IsFirstMainMenuSinceLoginProperty;
    
    private Signal<RequestMainMenuScreenCommand> _RequestMainMenuScreen;
    
    public MainMenuRootViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
            base(aggregator) {
    }
    
    public virtual P<System.Type> CurrentScreenTypeProperty {
        get {
            return _CurrentScreenTypeProperty;
        }
        set {
            _CurrentScreenTypeProperty = value;
        }
    }
    
    public virtual P<bool> IsFirstMainMenuSinceLoginProperty {
        get {
            return _IsFirstMainMenuSinceLoginProperty;
        }
        set {
            _IsFirstMainMenuSinceLoginProperty = value;
        }
    }
    
    public virtual System.Type CurrentScreenType {
        get {
            // Reads through the P wrapper, so before Bind this throws a NullReferenceException
            // rather than returning null.
            return CurrentScreenTypeProperty.Value;
        }
        set {
            CurrentScreenTypeProperty.Value = value;
        }
    }
    
    public virtual bool IsFirstMainMenuSinceLogin {
        get {
            return IsFirstMainMenuSinceLoginProperty.Value;
        }
        set {
            IsFirstMainMenuSinceLoginProperty.Value = value;
        }
    }
    
    public virtual Signal<RequestMainMenuScreenCommand> RequestMainMenuScreen {
        get {
            return _RequestMainMenuScreen;
        }
        set {
            _RequestMainMenuScreen = value;
        }
    }
    
    public override void Bind() {
        base.Bind();
        this.RequestMainMenuScreen = new uFrame.MVVM.Signal<RequestMainMenuScreenCommand>(this);
        // The properties are recreated on each Bind, so a second Bind replaces them with fresh
        // ones and leaves subscribers attached to objects no longer used.
        this._CurrentScreenTypeProperty = new uFrame.MVVM.P<System.Type>(this, "CurrentScreenType");
        this._IsFirstMainMenuSinceLoginProperty = new uFrame.MVVM.P<bool>(this, "IsFirstMainMenuSinceLogin");
    }
    
    public virtual void ExecuteRequestMainMenuScreen(System.Type argument) {
        // Only Argument is filled in; with typeof(MenuScreenViewModel), for example, the command
        // carries that type to whatever handles the signal.
        this.RequestMainMenuScreen.OnNext(new RequestMainMenuScreenCommand() {
                Argument = argument});
    }
    
    /// <summary>
    /// A type is not serialized, so CurrentScreenType keeps its value across Read and Write.
    /// </summary>
    public override void Read(ISerializerStream stream) {
        base.Read(stream);
        // The key must match the one Write uses, or a saved value would not be found again.
        this.IsFirstMainMenuSinceLogin = stream.DeserializeBool("IsFirstMainMenuSinceLogin");
    }
    
    public override void Write(ISerializerStream stream) {
        base.Write(stream);
        stream.SerializeBool("IsFirstMainMenuSinceLogin", this.IsFirstMainMenuSinceLogin);
    }
    
    protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list) {
        base.FillCommands(list);
        // ParameterType declares that this command takes a System.Type, matching the argument of
        // ExecuteRequestMainMenuScreen.
        list.Add(new uFrame.MVVM.ViewModelCommandInfo("RequestMainMenuScreen", this.RequestMainMenuScreen) { ParameterType = typeof(System.Type) });
    }
    
    protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_CurrentScreenTypeProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_IsFirstMainMenuSinceLoginProperty, false, false, false, false));
    }
}
