/// <summary>
/// Story review popup. Adds only the view model type to BasePopupUIView.
/// </summary>
public class StoryReviewUIViewBase : BasePopupUIView {

        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }

        public override System.Type ViewModelType {
            get {
                return typeof(StoryReviewUIViewModel);
            }
        }

        public StoryReviewUIViewModel StoryReviewUI {
            get {
                return (StoryReviewUIViewModel)this.ViewModelObject;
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
