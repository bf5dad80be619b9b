/// <summary>
/// Binds the Lua console debug panel's view model to its view. It links a serialized close button
/// to the model's Close command after BaseDebugUIView's bindings are made, unless the binding is
/// switched off.
/// </summary>
public class LuaConsoleDebugUIViewBase : BaseDebugUIView {

        [UnityEngine.SerializeField()]
        [UFGroup("Close")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_Closebutton")]
        protected UnityEngine.UI.Button _CloseButton ;
        
        /// <summary>
        /// This defaults to true, so new instances bind the close button unless the flag is
        /// cleared.
        /// </summary>
        [UFToggleGroup("Close")]
        [UnityEngine.HideInInspector()]
        public bool _BindClose = true ;
        
        public override string DefaultIdentifier {
            get {
		return base.DefaultIdentifier;
    }
        }
        
        /// <summary>
        /// Reports LuaConsoleDebugUIViewModel as the accepted type, matching the cast in the
        /// LuaConsoleDebugUI accessor.
        /// </summary>
        public override System.Type ViewModelType {
            get {
		return typeof(LuaConsoleDebugUIViewModel);
    }
        }
        
        public LuaConsoleDebugUIViewModel LuaConsoleDebugUI {
            get {
                return (LuaConsoleDebugUIViewModel)this.ViewModelObject;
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
            // Keep this call first so the inherited bindings are not skipped or reordered.
            base.Bind();
            if ((this._BindClose == true)) {
                this.BindButtonToCommand(this._CloseButton, this.LuaConsoleDebugUI.Close);
            }
        }
}
