/*
 * Exposes four parameterless commands as signals built in Bind; each Execute method raises its
 * signal with a new empty command, and whoever set that signal's Action, such as the menu screen
 * controller, receives it. Read and Write add nothing, so this screen has no state of its own to
 * save.
 */
using uFrame.MVVM;

/// <summary>
/// Main menu screen: one signal for each menu choice (new game, continue, illustration gallery,
/// credit). The signals exist only after Bind, so no Execute method may run before it.
/// </summary>
public class MenuScreenViewModelBase : SubMainMenuScreenViewModel {
    
    private Signal<SelectNewGameCommand> _SelectNewGame;
    
    private Signal<SelectContinueCommand> _SelectContinue;
    
    private Signal<SelectIllustGalleryCommand> _SelectIllustGallery;
    
    private Signal<SelectCreditCommand> _SelectCredit;
    
    public MenuScreenViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
            base(aggregator) {
    }
    
    /// <summary>
    /// Settable so the signal can be replaced, but Bind overwrites whatever was set before it.
    /// </summary>
    public virtual Signal<SelectNewGameCommand> SelectNewGame {
        get {
            return _SelectNewGame;
        }
        set {
            _SelectNewGame = value;
        }
    }
    
    public virtual Signal<SelectContinueCommand> SelectContinue {
        get {
            return _SelectContinue;
        }
        set {
            _SelectContinue = value;
        }
    }
    
    public virtual Signal<SelectIllustGalleryCommand> SelectIllustGallery {
        get {
            return _SelectIllustGallery;
        }
        set {
            _SelectIllustGallery = value;
        }
    }
    
    public virtual Signal<SelectCreditCommand> SelectCredit {
        get {
            return _SelectCredit;
        }
        set {
            _SelectCredit = value;
        }
    }
    
    public override void Bind() {
        // Each Bind makes new signals, so an Action assigned to the old ones is lost and must be
        // set again.
        base.Bind();
        this.SelectNewGame = new uFrame.MVVM.Signal<SelectNewGameCommand>(this);
        this.SelectContinue = new uFrame.MVVM.Signal<SelectContinueCommand>(this);
        this.SelectIllustGallery = new uFrame.MVVM.Signal<SelectIllustGalleryCommand>(this);
        this.SelectCredit = new uFrame.MVVM.Signal<SelectCreditCommand>(this);
    }
    
    public virtual void ExecuteSelectNewGame() {
        // A fresh command object is made on every call rather than reused.
        this.SelectNewGame.OnNext(new SelectNewGameCommand());
    }
    
    public virtual void ExecuteSelectContinue() {
        this.SelectContinue.OnNext(new SelectContinueCommand());
    }
    
    public virtual void ExecuteSelectIllustGallery() {
        this.SelectIllustGallery.OnNext(new SelectIllustGalleryCommand());
    }
    
    public virtual void ExecuteSelectCredit() {
        this.SelectCredit.OnNext(new SelectCreditCommand());
    }
    
    public override void Read(ISerializerStream stream) {
        // Nothing to restore beyond the base's state, since this screen holds only commands.
        base.Read(stream);
    }
    
    public override void Write(ISerializerStream stream) {
        base.Write(stream);
    }
    
    protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list) {
        base.FillCommands(list);
        // typeof(void) marks these as commands taking no argument, unlike the main menu root's
        // request, which takes a System.Type.
        list.Add(new uFrame.MVVM.ViewModelCommandInfo("SelectNewGame", this.SelectNewGame) { ParameterType = typeof(void) });
        list.Add(new uFrame.MVVM.ViewModelCommandInfo("SelectContinue", this.SelectContinue) { ParameterType = typeof(void) });
        list.Add(new uFrame.MVVM.ViewModelCommandInfo("SelectIllustGallery", this.SelectIllustGallery) { ParameterType = typeof(void) });
        list.Add(new uFrame.MVVM.ViewModelCommandInfo("SelectCredit", this.SelectCredit) { ParameterType = typeof(void) });
    }
    
    protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list) {
        // No properties are added; the list holds only what the base contributes.
        base.FillProperties(list);
    }
}
