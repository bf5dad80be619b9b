/// <summary>
/// Binds the illustration gallery screen's view model to its view. The class sits under
/// SubMainMenuScreenView like the credits screen, and it links one serialized close button to the
/// model's Close command after the inherited bindings.
/// </summary>
public class IllustGalleryScreenViewBase : SubMainMenuScreenView {

        [UFGroup("Close")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_Closebutton")]
        protected UnityEngine.UI.Button _CloseButton ;
        
        /// <summary>
        /// Setting this to false in the inspector makes Bind skip the button link entirely.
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
        /// The IllustGalleryScreen accessor casts to this same type, so changing one without the
        /// other breaks the cast at runtime.
        /// </summary>
        public override System.Type ViewModelType {
            get {
		return typeof(IllustGalleryScreenViewModel);
    }
        }
        
        public IllustGalleryScreenViewModel IllustGalleryScreen {
            get {
                return (IllustGalleryScreenViewModel)this.ViewModelObject;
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
            // The base bindings are made before the close button is linked.
            base.Bind();
            if ((this._BindClose == true)) {
                this.BindButtonToCommand(this._CloseButton, this.IllustGalleryScreen.Close);
            }
        }

}
