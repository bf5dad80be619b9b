/// <summary>
/// Connects a loading screen view model to its view. It declares LoadingUIViewModel as the accepted
/// type and, when the model is initialized, seeds its progress value and level-loaded flag from two
/// inspector-stored fields. It derives directly from ViewBase and adds no bindings of its own.
/// </summary>
public class LoadingUIViewBase : uFrame.MVVM.ViewBase {

        [UFGroup("View Model Properties")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        public float _Progress ;
        
        [UFGroup("View Model Properties")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        public bool _IsLevelLoaded ;
        
        public override string DefaultIdentifier {
            get {
		return base.DefaultIdentifier;
    }
        }
        
        public override System.Type ViewModelType {
            get {
		return typeof(LoadingUIViewModel);
    }
        }
        
        public LoadingUIViewModel LoadingUI {
            get {
                return (LoadingUIViewModel)this.ViewModelObject;
            }
        }
        
        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model) {
            base.InitializeViewModel(model);
            // The cast throws if the model passed in is not a LoadingUIViewModel.
            var t = ((LoadingUIViewModel)(model));
            // These assignments come after the base step, so the inspector values are what the
            // model holds when this method returns.
            t.Progress = this._Progress;
            t.IsLevelLoaded = this._IsLevelLoaded;
        }
        
        /// <summary>
        /// Bind is used to initialize the view.
        /// This is the place where data, property bindings, and command bindings can be established.
        /// </summary>
        public override void Bind() {
            base.Bind();
        }

}
