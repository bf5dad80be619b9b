/// <summary>
/// Field camera control on the main camera. Adds only the view model type to ViewBase.
/// </summary>
public class FieldCamControlViewBase : uFrame.MVVM.ViewBase {

        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }

        public override System.Type ViewModelType {
            get {
                return typeof(FieldCamControlViewModel);
            }
        }

        public FieldCamControlViewModel FieldCamControl {
            get {
                return (FieldCamControlViewModel)this.ViewModelObject;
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
