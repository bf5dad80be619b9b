/// <summary>
/// Binds the dashboard debug panel's view model, typed as DashBoardDebugUIViewModel, to its view.
/// It links a close button to the model's Close command once the bindings of BaseDebugUIView are in
/// place.
/// </summary>
public class DashBoardDebugUIViewBase : BaseDebugUIView {

        [UFGroup("Close")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_Closebutton")]
        protected UnityEngine.UI.Button _CloseButton ;
        
        /// <summary>
        /// Defaults to true; if it is cleared in the inspector, Bind leaves the close button
        /// unlinked.
        /// </summary>
        [UFToggleGroup("Close")]
        [UnityEngine.HideInInspector()]
        public bool _BindClose = true ;
        
        public override string DefaultIdentifier {
            get {
		return base.DefaultIdentifier;
    }
        }
        
        public override System.Type ViewModelType {
            get {
		return typeof(DashBoardDebugUIViewModel);
    }
        }
        
        public DashBoardDebugUIViewModel DashBoardDebugUI {
            get {
                return (DashBoardDebugUIViewModel)this.ViewModelObject;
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
            // This runs first, so the inherited bindings exist before this class adds its button
            // link.
            base.Bind();
            if ((this._BindClose == true)) {
                // A null _CloseButton reaches BindButtonToCommand as is, because no check is made
                // here.
                this.BindButtonToCommand(this._CloseButton, this.DashBoardDebugUI.Close);
            }
        }

}
