/// <summary>
/// Status screen: binds the shown character and raises the status commands (load, save, reload, unlock, equip state, character selection).
/// </summary>
public class StatusUIViewBase : BasePopupUIView {

        /// <summary>
        /// Passed as the third argument of the BindProperty call in Bind. It is serialized but
        /// hidden from the inspector, so its value comes only from serialized data, and it defaults
        /// to false.
        /// </summary>
        [UnityEngine.SerializeField()]
        [UFGroup("currentCharacter")]
        [UnityEngine.HideInInspector()]
        protected bool _currentCharacterOnlyWhenChanged ;

        /// <summary>
        /// When false, Bind skips the property binding, so currentCharacterChanged is never called
        /// through this view's binding. In this class the flag is read only in Bind, so changing it
        /// after Bind has run has no effect.
        /// </summary>
        [UFToggleGroup("currentCharacter")]
        [UnityEngine.HideInInspector()]
        public bool _BindcurrentCharacter = true ;

        /// <summary>
        /// Each _Bind flag from here down gates one BindCommandExecuted call in Bind. Clearing a
        /// flag before Bind leaves the matching Executed hook unsubscribed, but the Execute methods
        /// still publish that command.
        /// </summary>
        [UFToggleGroup("LoadStatusUI")]
        [UnityEngine.HideInInspector()]
        public bool _BindLoadStatusUI = true ;

        [UFToggleGroup("SaveStatusUI")]
        [UnityEngine.HideInInspector()]
        public bool _BindSaveStatusUI = true ;

        [UFToggleGroup("UnlockCharacter")]
        [UnityEngine.HideInInspector()]
        public bool _BindUnlockCharacter = true ;

        [UFToggleGroup("ChangeEquipState")]
        [UnityEngine.HideInInspector()]
        public bool _BindChangeEquipState = true ;

        [UFToggleGroup("SelectCharacter")]
        [UnityEngine.HideInInspector()]
        public bool _BindSelectCharacter = true ;

        [UFToggleGroup("SelectLeft")]
        [UnityEngine.HideInInspector()]
        public bool _BindSelectLeft = true ;

        [UFToggleGroup("SelectRight")]
        [UnityEngine.HideInInspector()]
        public bool _BindSelectRight = true ;

        [UFToggleGroup("ReloadStatusUI")]
        [UnityEngine.HideInInspector()]
        public bool _BindReloadStatusUI = true ;

        /// <summary>
        /// Returns the base identifier unchanged, so this view resolves its view model exactly as
        /// BasePopupUIView does.
        /// </summary>
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }

        /// <summary>
        /// Gives the base view the view model type to work with. StatusUI then casts
        /// ViewModelObject to this same type.
        /// </summary>
        public override System.Type ViewModelType {
            get {
                return typeof(StatusUIViewModel);
            }
        }

        /// <summary>
        /// This is a direct cast, so a view model of another type throws InvalidCastException.
        /// Every Execute method dereferences this property, so none of them may run before a
        /// StatusUIViewModel is bound.
        /// </summary>
        public StatusUIViewModel StatusUI {
            get {
                return (StatusUIViewModel)this.ViewModelObject;
            }
        }

        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model) {
            base.InitializeViewModel(model);
        }

        /// <summary>
        /// Bind is used to initialize the view.
        /// This is the place where data, property bindings, and command bindings can be established.
        /// </summary>
        public override void Bind() {
            // Runs the base popup bindings before the status-specific ones are added below.
            base.Bind();
            if ((this._BindcurrentCharacter == true)) {
                // Calls currentCharacterChanged with each new StatusUICharacterViewModel put in
                // currentCharacterProperty.
                this.BindProperty(this.StatusUI.currentCharacterProperty, this.currentCharacterChanged, this._currentCharacterOnlyWhenChanged);
            }
            if ((this._BindLoadStatusUI == true)) {
                // Binding a command makes each execution of it call the matching Executed hook
                // with the command object. Every block below follows this same pattern.
                this.BindCommandExecuted(this.StatusUI.LoadStatusUI, this.LoadStatusUIExecuted);
            }
            if ((this._BindSaveStatusUI == true)) {
                this.BindCommandExecuted(this.StatusUI.SaveStatusUI, this.SaveStatusUIExecuted);
            }
            if ((this._BindUnlockCharacter == true)) {
                this.BindCommandExecuted(this.StatusUI.UnlockCharacter, this.UnlockCharacterExecuted);
            }
            if ((this._BindChangeEquipState == true)) {
                this.BindCommandExecuted(this.StatusUI.ChangeEquipState, this.ChangeEquipStateExecuted);
            }
            if ((this._BindSelectCharacter == true)) {
                this.BindCommandExecuted(this.StatusUI.SelectCharacter, this.SelectCharacterExecuted);
            }
            if ((this._BindSelectLeft == true)) {
                this.BindCommandExecuted(this.StatusUI.SelectLeft, this.SelectLeftExecuted);
            }
            if ((this._BindSelectRight == true)) {
                this.BindCommandExecuted(this.StatusUI.SelectRight, this.SelectRightExecuted);
            }
            if ((this._BindReloadStatusUI == true)) {
                this.BindCommandExecuted(this.StatusUI.ReloadStatusUI, this.ReloadStatusUIExecuted);
            }
        }

        /// <summary>
        /// Every hook from here to ReloadStatusUIExecuted is an empty virtual method. A subclass
        /// overrides the ones it needs, and a hook runs only if its _Bind flag was true when Bind
        /// ran.
        /// </summary>
        public virtual void currentCharacterChanged(StatusUICharacterViewModel arg1) {
        }

        public virtual void LoadStatusUIExecuted(LoadStatusUICommand command) {
        }

        public virtual void SaveStatusUIExecuted(SaveStatusUICommand command) {
        }

        public virtual void UnlockCharacterExecuted(UnlockCharacterCommand command) {
        }

        public virtual void ChangeEquipStateExecuted(ChangeEquipStateCommand command) {
        }

        public virtual void SelectCharacterExecuted(SelectCharacterCommand command) {
        }

        public virtual void SelectLeftExecuted(SelectLeftCommand command) {
        }

        public virtual void SelectRightExecuted(SelectRightCommand command) {
        }

        public virtual void ReloadStatusUIExecuted(ReloadStatusUICommand command) {
        }

        /// <summary>
        /// These parameterless Execute methods each build a new command whose Sender is the bound
        /// view model. OnNext publishes it to the command's subscribers, including the hook bound
        /// in Bind.
        /// </summary>
        public virtual void ExecuteLoadStatusUI() {
            this.StatusUI.LoadStatusUI.OnNext(new LoadStatusUICommand() {
                    Sender = StatusUI,
                });
        }

        public virtual void ExecuteSaveStatusUI() {
            this.StatusUI.SaveStatusUI.OnNext(new SaveStatusUICommand() {
                    Sender = StatusUI,
                });
        }

        /// <summary>
        /// The string is copied into Argument unchanged; no check on null or empty is made here.
        /// </summary>
        public virtual void ExecuteUnlockCharacter(string arg) {
            this.StatusUI.UnlockCharacter.OnNext(new UnlockCharacterCommand() {
                    Sender = StatusUI,
                    Argument = arg,
                });
        }

        public virtual void ExecuteChangeEquipState(string arg) {
            this.StatusUI.ChangeEquipState.OnNext(new ChangeEquipStateCommand() {
                    Sender = StatusUI,
                    Argument = arg,
                });
        }

        /// <summary>
        /// The int is passed through as Argument with no range check in this class.
        /// </summary>
        public virtual void ExecuteSelectCharacter(int arg) {
            this.StatusUI.SelectCharacter.OnNext(new SelectCharacterCommand() {
                    Sender = StatusUI,
                    Argument = arg,
                });
        }

        public virtual void ExecuteSelectLeft() {
            this.StatusUI.SelectLeft.OnNext(new SelectLeftCommand() {
                    Sender = StatusUI,
                });
        }

        public virtual void ExecuteSelectRight() {
            this.StatusUI.SelectRight.OnNext(new SelectRightCommand() {
                    Sender = StatusUI,
                });
        }

        public virtual void ExecuteReloadStatusUI() {
            this.StatusUI.ReloadStatusUI.OnNext(new ReloadStatusUICommand() {
                    Sender = StatusUI,
                });
        }

        /// <summary>
        /// These overloads take a command the caller has already filled. Only Sender is
        /// overwritten, with the bound view model, even if the caller set another one; every other
        /// field is published as given.
        /// </summary>
        public virtual void ExecuteLoadStatusUI(LoadStatusUICommand command) {
            // Command's data is assigned from Calling call.
            command.Sender = StatusUI;
            // This is the same publish path as the parameterless overload, so subscribers cannot
            // tell the two apart.
            this.StatusUI.LoadStatusUI.OnNext(command);
        }

        public virtual void ExecuteSaveStatusUI(SaveStatusUICommand command) {
            // Command's data is assigned from Calling call.
            command.Sender = StatusUI;
            this.StatusUI.SaveStatusUI.OnNext(command);
        }

        public virtual void ExecuteUnlockCharacter(UnlockCharacterCommand command) {
            // Command's data is assigned from Calling call.
            command.Sender = StatusUI;
            this.StatusUI.UnlockCharacter.OnNext(command);
        }

        public virtual void ExecuteChangeEquipState(ChangeEquipStateCommand command) {
            // Command's data is assigned from Calling call.
            command.Sender = StatusUI;
            this.StatusUI.ChangeEquipState.OnNext(command);
        }

        public virtual void ExecuteSelectCharacter(SelectCharacterCommand command) {
            // Command's data is assigned from Calling call.
            command.Sender = StatusUI;
            this.StatusUI.SelectCharacter.OnNext(command);
        }

        public virtual void ExecuteSelectLeft(SelectLeftCommand command) {
            // Command's data is assigned from Calling call.
            command.Sender = StatusUI;
            this.StatusUI.SelectLeft.OnNext(command);
        }

        public virtual void ExecuteSelectRight(SelectRightCommand command) {
            // Command's data is assigned from Calling call.
            command.Sender = StatusUI;
            this.StatusUI.SelectRight.OnNext(command);
        }

        public virtual void ExecuteReloadStatusUI(ReloadStatusUICommand command) {
            // Command's data is assigned from Calling call.
            command.Sender = StatusUI;
            this.StatusUI.ReloadStatusUI.OnNext(command);
        }

}
