/// <summary>
/// HUD debug panel. It has no close button and no bindings beyond BaseDebugUIView.
/// </summary>
public class HudDebugUIViewBase : BaseDebugUIView {
        
        public override string DefaultIdentifier {
            get {
		return base.DefaultIdentifier;
    }
        }
        
        public override System.Type ViewModelType {
            get {
		return typeof(HudDebugUIViewModel);
    }
        }
        
        public HudDebugUIViewModel HudDebugUI {
            get {
                return (HudDebugUIViewModel)this.ViewModelObject;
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
            // Only the inherited bindings are set up, so any HUD-specific binding belongs in a
            // subclass.
            base.Bind();
        }
}
