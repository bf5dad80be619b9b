/// <summary>
/// Connects a quest node view model to its view. Three serialized values, the active and gained
/// flags and the binding-finished flag, are copied into the model during initialization. Bind then
/// subscribes the two flags to the overridable IsActiveChanged and IsGainedChanged handlers. Each
/// subscription can be switched off per instance and set to fire only on changes.
/// </summary>
public class QuestNodeViewBase : uFrame.MVVM.ViewBase {

        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public bool _IsActive ;
        
        [UFGroup("View Model Properties")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        public bool _IsGained ;
        
        /// <summary>
        /// Only copied into the model at initialization; Bind never observes this flag.
        /// </summary>
        [UFGroup("View Model Properties")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        public bool _IsUFrameBindingFinished ;
        
        /// <summary>
        /// Passed as the third argument to BindProperty for IsActiveProperty, which selects whether
        /// the handler runs only when the value changes. FormerlySerializedAs keeps values saved
        /// under the older name.
        /// </summary>
        [UnityEngine.SerializeField()]
        [UFGroup("IsActive")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_IsActiveonlyWhenChanged")]
        protected bool _IsActiveOnlyWhenChanged ;
        
        [UnityEngine.SerializeField()]
        [UFGroup("IsGained")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_IsGainedonlyWhenChanged")]
        protected bool _IsGainedOnlyWhenChanged ;
        
        /// <summary>
        /// If this is false, IsActiveChanged is never bound; _BindIsGained does the same for
        /// IsGainedChanged.
        /// </summary>
        [UFToggleGroup("IsActive")]
        [UnityEngine.HideInInspector()]
        public bool _BindIsActive = true ;
        
        [UFToggleGroup("IsGained")]
        [UnityEngine.HideInInspector()]
        public bool _BindIsGained = true ;
        
        public override string DefaultIdentifier {
            get {
		return base.DefaultIdentifier;
    }
        }
        
        public override System.Type ViewModelType {
            get {
		return typeof(QuestNodeViewModel);
    }
        }
        
        public QuestNodeViewModel QuestNode {
            get {
                return (QuestNodeViewModel)this.ViewModelObject;
            }
        }
        
        /// <summary>
        /// The base initialization runs first, and then the inspector values overwrite the model's
        /// flags.
        /// </summary>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model) {
            base.InitializeViewModel(model);
            // The cast throws if the model is not a QuestNodeViewModel.
            var t = ((QuestNodeViewModel)(model));
            t.IsActive = this._IsActive;
            t.IsGained = this._IsGained;
            t.IsUFrameBindingFinished = this._IsUFrameBindingFinished;
        }
        
        /// <summary>
        /// Bind is used to initialize the view.
        /// This is the place where data, property bindings, and command bindings can be established.
        /// </summary>
        public override void Bind() {
            base.Bind();
            if ((this._BindIsActive == true)) {
                this.BindProperty(this.QuestNode.IsActiveProperty, this.IsActiveChanged, this._IsActiveOnlyWhenChanged);
            }
            // The two property bindings are independent, so disabling one leaves the other in
            // place.
            if ((this._BindIsGained == true)) {
                this.BindProperty(this.QuestNode.IsGainedProperty, this.IsGainedChanged, this._IsGainedOnlyWhenChanged);
            }
        }
        
        /// <summary>
        /// Empty by default; subclasses override it to react to the bound IsActive value.
        /// </summary>
        public virtual void IsActiveChanged(bool arg1) {
        }
        
        /// <summary>
        /// Empty by default; subclasses override it to react to the bound IsGained value.
        /// </summary>
        public virtual void IsGainedChanged(bool arg1) {
        }

}
