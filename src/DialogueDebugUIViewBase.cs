/// <summary>
/// Binds the dialogue debug panel's view model, typed as DialogueDebugUIViewModel, to its view. It
/// wires a close button to the model's Close command once BaseDebugUIView has made its own
/// bindings.
/// </summary>
public class DialogueDebugUIViewBase : BaseDebugUIView {

        /// <summary>
        /// The FormerlySerializedAs name lets existing scenes keep their button reference after the
        /// field rename.
        /// </summary>
        [UFGroup("Close")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_Closebutton")]
        protected UnityEngine.UI.Button _CloseButton ;
        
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
		return typeof(DialogueDebugUIViewModel);
    }
        }
        
        /// <summary>
        /// The cast throws if a different view model is attached, and it yields null before any
        /// model is set.
        /// </summary>
        public DialogueDebugUIViewModel DialogueDebugUI {
            get {
                return (DialogueDebugUIViewModel)this.ViewModelObject;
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
            if ((this._BindClose == true)) {
                this.BindButtonToCommand(this._CloseButton, this.DialogueDebugUI.Close);
            }
        }

}
