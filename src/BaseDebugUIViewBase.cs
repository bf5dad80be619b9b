/// <summary>
/// Common base of the debug panels. It adds nothing to BaseUIView except the view model type.
/// </summary>
public class BaseDebugUIViewBase : BaseUIView {

        /// <summary>
        /// Gets the identification used when automatically creating the view.
        /// </summary>
        public override string DefaultIdentifier {
            get {
		return base.DefaultIdentifier;
    }
        }
        
        /// <summary>
        /// Indicates what viewmodel type the view accepts
        /// </summary>
        public override System.Type ViewModelType {
            get {
		return typeof(BaseDebugUIViewModel);
    }
        }
        
        public BaseDebugUIViewModel BaseDebugUI {
            get {
                return (BaseDebugUIViewModel)this.ViewModelObject;
            }
        }
        
        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model) {
            // There are no fields to copy here. BaseUIView's inspector values still reach the
            // model through base.
            base.InitializeViewModel(model);
        }
        
        /// <summary>
        /// Bind is used to initialize the view.
        /// This is the place where data, property bindings, and command bindings can be established.
        /// </summary>
        public override void Bind() {
            base.Bind();
        }

}
