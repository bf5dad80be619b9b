/// <summary>
/// Base of the popups. The inspector picks the OZPopupType that is copied into the model.
/// </summary>
public class BasePopupUIViewBase : BaseUIView {
        
        [UFGroup("View Model Properties")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        public OZPopupType _PopupType ;
        
        public override string DefaultIdentifier {
            get {
		return base.DefaultIdentifier;
    }
        }
        
        public override System.Type ViewModelType {
            get {
		return typeof(BasePopupUIViewModel);
    }
        }
        
        public BasePopupUIViewModel BasePopupUI {
            get {
                return (BasePopupUIViewModel)this.ViewModelObject;
            }
        }
        
        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model) {
            base.InitializeViewModel(model);
            var t = ((BasePopupUIViewModel)(model));
            // Set after the base copy, so the BaseUI fields and PopupType are both in the model
            // before Bind.
            t.PopupType = this._PopupType;
        }
        
        /// <summary>
        /// Bind is used to initialize the view.
        /// This is the place where data, property bindings, and command bindings can be established.
        /// </summary>
        public override void Bind() {
            base.Bind();
        }
}
