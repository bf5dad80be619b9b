/// <summary>
/// Ties an action tile view model to its view and gives cached access to an
/// OZActionTileTriggerBoxVC component on the same game object. It declares no inspector values or
/// bindings of its own and leaves initialization and binding to BaseObjectView.
/// </summary>
public class OZActionTileViewBase : BaseObjectView {

        /// <summary>
        /// This is private but serialized, so a component can be assigned in the editor. When it is
        /// empty, the property below fills it.
        /// </summary>
        [UnityEngine.SerializeField()]
        private OZActionTileTriggerBoxVC _OZActionTileTriggerBoxVC ;
        
        public override string DefaultIdentifier {
            get {
		return base.DefaultIdentifier;
    }
        }
        
        public override System.Type ViewModelType {
            get {
		return typeof(OZActionTileViewModel);
    }
        }
        
        public OZActionTileViewModel OZActionTile {
            get {
                return (OZActionTileViewModel)this.ViewModelObject;
            }
        }
        
        public virtual OZActionTileTriggerBoxVC OZActionTileTriggerBoxVC {
            get {
				// Returns the cached field when it is set; otherwise it asks
				// ViewBindings.EnsureComponent for the component on this game object and stores
				// the result, so later reads skip the lookup. Unity's null comparison treats a
				// destroyed component as null, which leads to a fresh lookup.
				return this._OZActionTileTriggerBoxVC != null ? this._OZActionTileTriggerBoxVC : (this._OZActionTileTriggerBoxVC = uFrame.MVVM.Bindings.ViewBindings.EnsureComponent<OZActionTileTriggerBoxVC>(this.gameObject));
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
