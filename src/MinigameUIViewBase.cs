/// <summary>
/// Minigame overlay. Adds only the view model type to BaseUIView.
/// </summary>
public class MinigameUIViewBase : BaseUIView {

        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }

        public override System.Type ViewModelType {
            get {
                return typeof(MinigameUIViewModel);
            }
        }

        public MinigameUIViewModel MinigameUI {
            get {
                return (MinigameUIViewModel)this.ViewModelObject;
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
