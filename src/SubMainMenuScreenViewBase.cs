/// <summary>
/// Shared base of the main menu, gallery and credit screens. It adds only the view model type to
/// BaseUIView.
/// </summary>
public class SubMainMenuScreenViewBase : BaseUIView {

        public override string DefaultIdentifier {
            get {
		return base.DefaultIdentifier;
    }
        }
        
        public override System.Type ViewModelType {
            get {
		return typeof(SubMainMenuScreenViewModel);
    }
        }
        
        public SubMainMenuScreenViewModel SubMainMenuScreen {
            get {
                return (SubMainMenuScreenViewModel)this.ViewModelObject;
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
        }

}
