/// <summary>
/// Illustration cut-in popup; raises the unlock, load, save and reload commands of IllustUIViewModel.
/// </summary>
public class IllustUIViewBase : BasePopupUIView {

        /// <summary>
        /// When false, Bind skips subscribing UnlockIllustExecuted; like the three flags below, it
        /// is hidden in the inspector and defaults to true.
        /// </summary>
        [UFToggleGroup("UnlockIllust")]
        [UnityEngine.HideInInspector()]
        public bool _BindUnlockIllust = true ;

        [UFToggleGroup("LoadIllustUI")]
        [UnityEngine.HideInInspector()]
        public bool _BindLoadIllustUI = true ;

        [UFToggleGroup("SaveIllustUI")]
        [UnityEngine.HideInInspector()]
        public bool _BindSaveIllustUI = true ;

        [UFToggleGroup("ReloadIllustUI")]
        [UnityEngine.HideInInspector()]
        public bool _BindReloadIllustUI = true ;

        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }

        /// <summary>
        /// Tells the base view which view model type to use; IllustUI casts ViewModelObject to this
        /// same type.
        /// </summary>
        public override System.Type ViewModelType {
            get {
                return typeof(IllustUIViewModel);
            }
        }

        public IllustUIViewModel IllustUI {
            get {
                // The cast throws InvalidCastException if the bound view model has another type,
                // and every Execute method goes through this property.
                return (IllustUIViewModel)this.ViewModelObject;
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
            base.Bind();
            // Each command gets its Executed hook only when its flag is set; the four hooks are
            // empty here, so a subclass overrides them to react to the command.
            if ((this._BindUnlockIllust == true)) {
                this.BindCommandExecuted(this.IllustUI.UnlockIllust, this.UnlockIllustExecuted);
            }
            if ((this._BindLoadIllustUI == true)) {
                this.BindCommandExecuted(this.IllustUI.LoadIllustUI, this.LoadIllustUIExecuted);
            }
            if ((this._BindSaveIllustUI == true)) {
                this.BindCommandExecuted(this.IllustUI.SaveIllustUI, this.SaveIllustUIExecuted);
            }
            if ((this._BindReloadIllustUI == true)) {
                this.BindCommandExecuted(this.IllustUI.ReloadIllustUI, this.ReloadIllustUIExecuted);
            }
        }

        public virtual void UnlockIllustExecuted(UnlockIllustCommand command) {
        }

        public virtual void LoadIllustUIExecuted(LoadIllustUICommand command) {
        }

        public virtual void SaveIllustUIExecuted(SaveIllustUICommand command) {
        }

        public virtual void ReloadIllustUIExecuted(ReloadIllustUICommand command) {
        }

        /// <summary>
        /// Sends the command with this view's view model as Sender. IllustUIController.UnlockIllust
        /// ignores a null or empty arg, and for an id with no list entry it changes only the
        /// record, if one exists.
        /// </summary>
        public virtual void ExecuteUnlockIllust(string arg) {
            this.IllustUI.UnlockIllust.OnNext(new UnlockIllustCommand() {
                    Sender = IllustUI,
                    Argument = arg,
                });
        }

        /// <summary>
        /// LoadIllustUIHandler passes Sender to LoadIllustUI, which in IllustUIController clears
        /// illustList and rebuilds it from the records.
        /// </summary>
        public virtual void ExecuteLoadIllustUI() {
            this.IllustUI.LoadIllustUI.OnNext(new LoadIllustUICommand() {
                    Sender = IllustUI,
                });
        }

        /// <summary>
        /// Through IllustUIController.SaveIllustUI, this copies every entry's unlocked flag back to
        /// its record; it neither adds nor removes records.
        /// </summary>
        public virtual void ExecuteSaveIllustUI() {
            this.IllustUI.SaveIllustUI.OnNext(new SaveIllustUICommand() {
                    Sender = IllustUI,
                });
        }

        /// <summary>
        /// In IllustUIController a reload runs LoadIllustUI again, so any entry whose unlocked flag
        /// differs from its record gets the record's value back.
        /// </summary>
        public virtual void ExecuteReloadIllustUI() {
            this.IllustUI.ReloadIllustUI.OnNext(new ReloadIllustUICommand() {
                    Sender = IllustUI,
                });
        }

        /// <summary>
        /// These overloads overwrite any Sender the caller set, so the command always reaches the
        /// controller carrying this view's view model.
        /// </summary>
        public virtual void ExecuteUnlockIllust(UnlockIllustCommand command) {
            // Command's data is assigned from Calling call.
            command.Sender = IllustUI;
            this.IllustUI.UnlockIllust.OnNext(command);
        }

        public virtual void ExecuteLoadIllustUI(LoadIllustUICommand command) {
            // Command's data is assigned from Calling call.
            command.Sender = IllustUI;
            this.IllustUI.LoadIllustUI.OnNext(command);
        }

        public virtual void ExecuteSaveIllustUI(SaveIllustUICommand command) {
            // Command's data is assigned from Calling call.
            command.Sender = IllustUI;
            this.IllustUI.SaveIllustUI.OnNext(command);
        }

        public virtual void ExecuteReloadIllustUI(ReloadIllustUICommand command) {
            // Command's data is assigned from Calling call.
            command.Sender = IllustUI;
            this.IllustUI.ReloadIllustUI.OnNext(command);
        }

}
