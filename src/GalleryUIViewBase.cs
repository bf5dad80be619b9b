/// <summary>
/// Gallery tab of the status screen; binds the named "GalleryUI" view model (item name, picture, hint, page) and raises its load, save, reload and unlock commands.
/// </summary>
public class GalleryUIViewBase : BasePopupUIView {

        /// <summary>
        /// Starting value for the view model's galleryItemName; InitializeViewModel copies it
        /// across when the view model is initialized.
        /// </summary>
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public string _galleryItemName ;

        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public string _illustFileName ;

        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public string _hintInfo ;

        /// <summary>
        /// Like the three string fields above, this is read by InitializeViewModel, so editing it
        /// after initialization does not reach the view model.
        /// </summary>
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public int _selectedPage ;

        /// <summary>
        /// Passed as the third argument of BindProperty for galleryItemName; the other
        /// OnlyWhenChanged flags below work the same way for their own properties.
        /// </summary>
        [UnityEngine.SerializeField()]
        [UFGroup("galleryItemName")]
        [UnityEngine.HideInInspector()]
        protected bool _galleryItemNameOnlyWhenChanged ;

        /// <summary>
        /// When false, Bind skips the galleryItemName binding, so this view never wires up
        /// galleryItemNameChanged; each _Bind flag below gates its own binding in the same way.
        /// </summary>
        [UFToggleGroup("galleryItemName")]
        [UnityEngine.HideInInspector()]
        public bool _BindgalleryItemName = true ;

        [UnityEngine.SerializeField()]
        [UFGroup("illustFileName")]
        [UnityEngine.HideInInspector()]
        protected bool _illustFileNameOnlyWhenChanged ;

        [UFToggleGroup("illustFileName")]
        [UnityEngine.HideInInspector()]
        public bool _BindillustFileName = true ;

        [UnityEngine.SerializeField()]
        [UFGroup("hintInfo")]
        [UnityEngine.HideInInspector()]
        protected bool _hintInfoOnlyWhenChanged ;

        [UFToggleGroup("hintInfo")]
        [UnityEngine.HideInInspector()]
        public bool _BindhintInfo = true ;

        [UnityEngine.SerializeField()]
        [UFGroup("selectedPage")]
        [UnityEngine.HideInInspector()]
        protected bool _selectedPageOnlyWhenChanged ;

        [UFToggleGroup("selectedPage")]
        [UnityEngine.HideInInspector()]
        public bool _BindselectedPage = true ;

        /// <summary>
        /// Gates only the subscription of LoadGalleryUIExecuted in Bind; it does not stop
        /// ExecuteLoadGalleryUI from sending commands to the view model.
        /// </summary>
        [UFToggleGroup("LoadGalleryUI")]
        [UnityEngine.HideInInspector()]
        public bool _BindLoadGalleryUI = true ;

        [UFToggleGroup("SaveGalleryUI")]
        [UnityEngine.HideInInspector()]
        public bool _BindSaveGalleryUI = true ;

        [UFToggleGroup("ReloadGalleryUI")]
        [UnityEngine.HideInInspector()]
        public bool _BindReloadGalleryUI = true ;

        [UFToggleGroup("UnlockGallery")]
        [UnityEngine.HideInInspector()]
        public bool _BindUnlockGallery = true ;

        /// <summary>
        /// Constant identifier reported to the uFrame base class, the same for every instance of
        /// this view.
        /// </summary>
        public override string DefaultIdentifier {
            get {
                return "GalleryUI";
            }
        }

        /// <summary>
        /// Tells the base which view model type this view works with; it must agree with the casts
        /// in GalleryUI and InitializeViewModel.
        /// </summary>
        public override System.Type ViewModelType {
            get {
                return typeof(GalleryUIViewModel);
            }
        }

        /// <summary>
        /// Typed access to the base's ViewModelObject; the explicit cast throws
        /// InvalidCastException if a view model of another type is bound and yields null while none
        /// is.
        /// </summary>
        public GalleryUIViewModel GalleryUI {
            get {
                return (GalleryUIViewModel)this.ViewModelObject;
            }
        }

        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model) {
            // Base initialization runs first, then the four serialized values overwrite the view
            // model's matching properties.
            base.InitializeViewModel(model);
            var t = ((GalleryUIViewModel)(model));
            t.galleryItemName = this._galleryItemName;
            t.illustFileName = this._illustFileName;
            t.hintInfo = this._hintInfo;
            t.selectedPage = this._selectedPage;
        }

        /// <summary>
        /// Bind is used to initialize the view.
        /// This is the place where data, property bindings, and command bindings can be established.
        /// </summary>
        public override void Bind() {
            base.Bind();
            // With a flag false the matching callback below is never bound, which lets a scene
            // turn off one binding without a subclass.
            if ((this._BindgalleryItemName == true)) {
                this.BindProperty(this.GalleryUI.galleryItemNameProperty, this.galleryItemNameChanged, this._galleryItemNameOnlyWhenChanged);
            }
            if ((this._BindillustFileName == true)) {
                this.BindProperty(this.GalleryUI.illustFileNameProperty, this.illustFileNameChanged, this._illustFileNameOnlyWhenChanged);
            }
            if ((this._BindhintInfo == true)) {
                this.BindProperty(this.GalleryUI.hintInfoProperty, this.hintInfoChanged, this._hintInfoOnlyWhenChanged);
            }
            if ((this._BindselectedPage == true)) {
                this.BindProperty(this.GalleryUI.selectedPageProperty, this.selectedPageChanged, this._selectedPageOnlyWhenChanged);
            }
            // The Executed handler runs each time the view model's command emits, whether the
            // command came from this view's Execute methods or from other code.
            if ((this._BindLoadGalleryUI == true)) {
                this.BindCommandExecuted(this.GalleryUI.LoadGalleryUI, this.LoadGalleryUIExecuted);
            }
            if ((this._BindSaveGalleryUI == true)) {
                this.BindCommandExecuted(this.GalleryUI.SaveGalleryUI, this.SaveGalleryUIExecuted);
            }
            if ((this._BindReloadGalleryUI == true)) {
                this.BindCommandExecuted(this.GalleryUI.ReloadGalleryUI, this.ReloadGalleryUIExecuted);
            }
            if ((this._BindUnlockGallery == true)) {
                this.BindCommandExecuted(this.GalleryUI.UnlockGallery, this.UnlockGalleryExecuted);
            }
        }

        /// <summary>
        /// Empty hooks: a subclass overrides them to update the UI, because in this class binding
        /// alone has no visible effect.
        /// </summary>
        public virtual void galleryItemNameChanged(string arg1) {
        }

        public virtual void illustFileNameChanged(string arg1) {
        }

        public virtual void hintInfoChanged(string arg1) {
        }

        public virtual void selectedPageChanged(int arg1) {
        }

        /// <summary>
        /// Command handlers receive the command object pushed through the view model; like the
        /// property hooks, they do nothing here.
        /// </summary>
        public virtual void LoadGalleryUIExecuted(LoadGalleryUICommand command) {
        }

        public virtual void SaveGalleryUIExecuted(SaveGalleryUICommand command) {
        }

        public virtual void ReloadGalleryUIExecuted(ReloadGalleryUICommand command) {
        }

        public virtual void UnlockGalleryExecuted(UnlockGalleryCommand command) {
        }

        /// <summary>
        /// Builds a fresh command with Sender set to this view's view model and pushes it into the
        /// matching command stream, reaching LoadGalleryUIExecuted if it is bound.
        /// </summary>
        public virtual void ExecuteLoadGalleryUI() {
            this.GalleryUI.LoadGalleryUI.OnNext(new LoadGalleryUICommand() {
                    Sender = GalleryUI,
                });
        }

        public virtual void ExecuteSaveGalleryUI() {
            this.GalleryUI.SaveGalleryUI.OnNext(new SaveGalleryUICommand() {
                    Sender = GalleryUI,
                });
        }

        public virtual void ExecuteReloadGalleryUI() {
            this.GalleryUI.ReloadGalleryUI.OnNext(new ReloadGalleryUICommand() {
                    Sender = GalleryUI,
                });
        }

        /// <summary>
        /// Overloads that take a command keep the caller's other data but always overwrite Sender
        /// with this view's view model before pushing the command.
        /// </summary>
        public virtual void ExecuteLoadGalleryUI(LoadGalleryUICommand command) {
            // Command's data is assigned from Calling call.
            command.Sender = GalleryUI;
            this.GalleryUI.LoadGalleryUI.OnNext(command);
        }

        public virtual void ExecuteSaveGalleryUI(SaveGalleryUICommand command) {
            // Command's data is assigned from Calling call.
            command.Sender = GalleryUI;
            this.GalleryUI.SaveGalleryUI.OnNext(command);
        }

        public virtual void ExecuteReloadGalleryUI(ReloadGalleryUICommand command) {
            // Command's data is assigned from Calling call.
            command.Sender = GalleryUI;
            this.GalleryUI.ReloadGalleryUI.OnNext(command);
        }

        /// <summary>
        /// UnlockGallery has only this overload, so callers must construct the UnlockGalleryCommand
        /// themselves.
        /// </summary>
        public virtual void ExecuteUnlockGallery(UnlockGalleryCommand command) {
            // Command's data is assigned from Calling call.
            command.Sender = GalleryUI;
            this.GalleryUI.UnlockGallery.OnNext(command);
        }

}
