/// <summary>
/// Root view for the menus and panels. Subclasses override the empty hooks below and call the
/// Execute methods to raise commands on the BaseUIViewModel.
/// </summary>
public class BaseUIViewBase : uFrame.MVVM.ViewBase {
        
        /// <summary>
        /// The inspector value is read only in InitializeViewModel, as the starting value for the
        /// view model.
        /// </summary>
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public bool _IsActive ;
        
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public bool _IsUFrameBindingFinished ;
        
        /// <summary>
        /// FormerlySerializedAs keeps values saved under the old lower-case name. Removing it would
        /// reset existing scenes and prefabs to false.
        /// </summary>
        [UnityEngine.SerializeField()]
        [UFGroup("IsActive")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_IsActiveonlyWhenChanged")]
        protected bool _IsActiveOnlyWhenChanged ;
        
        /// <summary>
        /// Each _Bind flag gates one binding in Bind. When it is false, the matching hook is never
        /// called.
        /// </summary>
        [UFToggleGroup("IsActive")]
        [UnityEngine.HideInInspector()]
        public bool _BindIsActive = true ;
        
        [UFToggleGroup("Show")]
        [UnityEngine.HideInInspector()]
        public bool _BindShow = true ;
        
        [UFToggleGroup("Hide")]
        [UnityEngine.HideInInspector()]
        public bool _BindHide = true ;
        
        [UFToggleGroup("Hidden")]
        [UnityEngine.HideInInspector()]
        public bool _BindHidden = true ;
        
        public override string DefaultIdentifier {
            get {
		return base.DefaultIdentifier;
    }
        }
        
        public override System.Type ViewModelType {
            get {
		return typeof(BaseUIViewModel);
    }
        }
        
        /// <summary>
        /// The cast throws if ViewModelObject is not a BaseUIViewModel. A null view model gives
        /// null.
        /// </summary>
        public BaseUIViewModel BaseUI {
            get {
                return (BaseUIViewModel)this.ViewModelObject;
            }
        }
        
        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model) {
            base.InitializeViewModel(model);
            // The inspector values go in before Bind runs, so the view model starts from them.
            var t = ((BaseUIViewModel)(model));
            t.IsActive = this._IsActive;
            t.IsUFrameBindingFinished = this._IsUFrameBindingFinished;
        }
        
        /// <summary>
        /// Bind is used to initialize the view.
        /// This is the place where data, property bindings, and command bindings can be established.
        /// </summary>
        public override void Bind() {
            // base.Bind runs before these subscriptions, so the framework's own bindings are
            // already in place.
            base.Bind();
            if ((this._BindIsActive == true)) {
                // The third argument passes the inspector's only-when-changed choice for IsActive.
                this.BindProperty(this.BaseUI.IsActiveProperty, this.IsActiveChanged, this._IsActiveOnlyWhenChanged);
            }
            if ((this._BindShow == true)) {
                this.BindCommandExecuted(this.BaseUI.Show, this.ShowExecuted);
            }
            if ((this._BindHide == true)) {
                this.BindCommandExecuted(this.BaseUI.Hide, this.HideExecuted);
            }
            if ((this._BindHidden == true)) {
                this.BindCommandExecuted(this.BaseUI.Hidden, this.HiddenExecuted);
            }
        }
        
        public virtual void IsActiveChanged(bool arg1) {
        }
        
        public virtual void ShowExecuted(ShowCommand command) {
        }
        
        public virtual void HideExecuted(HideCommand command) {
        }
        
        public virtual void HiddenExecuted(HiddenCommand command) {
        }
        
        /// <summary>
        /// Executes the 'Show' command.
        /// </summary>
        public virtual void ExecuteShow() {
            // Sender is set to this view's model so handlers can tell which model raised the
            // command.
            this.BaseUI.Show.OnNext(new ShowCommand() {
                    Sender = BaseUI,
                });;
        }
        
        /// <summary>
        /// Executes the 'Hide' command.
        /// </summary>
        public virtual void ExecuteHide() {
            this.BaseUI.Hide.OnNext(new HideCommand() {
                    Sender = BaseUI,
                });;
        }
        
        /// <summary>
        /// Executes the 'Hidden' command.
        /// </summary>
        public virtual void ExecuteHidden() {
            this.BaseUI.Hidden.OnNext(new HiddenCommand() {
                    Sender = BaseUI,
                });;
        }
        
        /// <summary>
        /// Executes the 'Close' command.
        /// </summary>
        public virtual void ExecuteClose() {
            // Close can be raised here, but this class has no Bind flag or hook for it.
            this.BaseUI.Close.OnNext(new CloseCommand() {
                    Sender = BaseUI,
                });;
        }
        
        /// <summary>
        /// Executes the 'Show' command with a specified command
        /// </summary>
        public virtual void ExecuteShow(ShowCommand command) {
			// Command's data is assigned from Calling call.
			command.Sender = BaseUI;
			// Any Sender set by the caller is overwritten with this view's model. Other command
			// data passes through as given.
			BaseUI.Show.OnNext(command);;		
        }
        
        /// <summary>
        /// Executes the 'Hide' command with a specified command
        /// </summary>
        public virtual void ExecuteHide(HideCommand command) {
			// Command's data is assigned from Calling call.
			command.Sender = BaseUI;
			BaseUI.Hide.OnNext(command);;		
        }
        
        /// <summary>
        /// Executes the 'Hidden' command with a specified command
        /// </summary>
        public virtual void ExecuteHidden(HiddenCommand command) {
			// Command's data is assigned from Calling call.
			command.Sender = BaseUI;
			BaseUI.Hidden.OnNext(command);;		
        }
        
        /// <summary>
        /// Executes the 'Close' command with a specified command
        /// </summary>
        public virtual void ExecuteClose(CloseCommand command) {
			// Command's data is assigned from Calling call.
			command.Sender = BaseUI;
			BaseUI.Close.OnNext(command);;		
        }
}
