/// <summary>
/// Quest tracker view. On top of BaseUIView it adds a view collection for quest nodes and three
/// command hooks.
/// </summary>
public class QuestUIViewBase : BaseUIView {

        /// <summary>
        /// Passed to BindToViewCollection as the parent transform for the created node views.
        /// </summary>
        [UnityEngine.SerializeField()]
        [UFGroup("QuestNodeCollection")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_QuestNodeCollectionparent")]
        protected UnityEngine.Transform _QuestNodeCollectionParent ;
        
        /// <summary>
        /// Passed to BindToViewCollection as its view-first flag.
        /// </summary>
        [UnityEngine.SerializeField()]
        [UFGroup("QuestNodeCollection")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_QuestNodeCollectionviewFirst")]
        protected bool _QuestNodeCollectionViewFirst ;
        
        /// <summary>
        /// When false, no node views are created or removed for QuestNodeCollection.
        /// </summary>
        [UFToggleGroup("QuestNodeCollection")]
        [UnityEngine.HideInInspector()]
        public bool _BindQuestNodeCollection = true ;
        
        /// <summary>
        /// When false, CompleteQuestUIExecuted is never called.
        /// </summary>
        [UFToggleGroup("CompleteQuestUI")]
        [UnityEngine.HideInInspector()]
        public bool _BindCompleteQuestUI = true ;
        
        [UFToggleGroup("ResetQuestNode")]
        [UnityEngine.HideInInspector()]
        public bool _BindResetQuestNode = true ;
        
        /// <summary>
        /// When false, SlidingShowExecuted is never called.
        /// </summary>
        [UFToggleGroup("SlidingShow")]
        [UnityEngine.HideInInspector()]
        public bool _BindSlidingShow = true ;
        
        /// <summary>
        /// Gets the identification used when automatically creating the view.
        /// </summary>
        public override string DefaultIdentifier {
            get {
		// Fixed identifier, unlike the sibling views, which inherit the base identifier.
		return "QuestUI";
    }
        }
        
        /// <summary>
        /// Indicates what viewmodel type the view accepts
        /// </summary>
        public override System.Type ViewModelType {
            get {
		return typeof(QuestUIViewModel);
    }
        }
        
        public QuestUIViewModel QuestUI {
            get {
                return (QuestUIViewModel)this.ViewModelObject;
            }
        }
        
        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model) {
            // Only the base copy runs, since this view adds no view-model fields of its own.
            base.InitializeViewModel(model);
        }
        
        /// <summary>
        /// Bind is used to initialize the view.
        /// This is the place where data, property bindings, and command bindings can be established.
        /// </summary>
        public override void Bind() {
            // base.Bind runs first so the IsActive and show/hide bindings are in place before the
            // quest bindings.
            base.Bind();
            if ((this._BindQuestNodeCollection == true)) {
                // Each QuestNodeCollection entry gets a view from QuestNodeCollectionCreateView,
                // and the Added and Removed hooks are called once per view.
                this.BindToViewCollection(QuestUI.QuestNodeCollection, QuestNodeCollectionCreateView, QuestNodeCollectionAdded, QuestNodeCollectionRemoved, this._QuestNodeCollectionParent, this._QuestNodeCollectionViewFirst);
            }
            if ((this._BindCompleteQuestUI == true)) {
                this.BindCommandExecuted(this.QuestUI.CompleteQuestUI, this.CompleteQuestUIExecuted);
            }
            if ((this._BindResetQuestNode == true)) {
                this.BindCommandExecuted(this.QuestUI.ResetQuestNode, this.ResetQuestNodeExecuted);
            }
            if ((this._BindSlidingShow == true)) {
                this.BindCommandExecuted(this.QuestUI.SlidingShow, this.SlidingShowExecuted);
            }
        }
        
        /// <summary>
        /// Called when a new child element is added to QuestNodeCollection<QuestNodeViewModel>()
        /// </summary>
        public virtual uFrame.MVVM.ViewBase QuestNodeCollectionCreateView(uFrame.MVVM.ViewModel viewModel) {
                // Override to choose the view per node. The default calls InstantiateView for the
                // given view model.
                return InstantiateView(viewModel);
        }
        
        /// <summary>
        /// Empty hook, called with each node view placed for a new collection entry.
        /// </summary>
        public virtual void QuestNodeCollectionAdded(uFrame.MVVM.ViewBase view) {
        }
        
        /// <summary>
        /// Empty hook, called with each node view whose entry left the collection.
        /// </summary>
        public virtual void QuestNodeCollectionRemoved(uFrame.MVVM.ViewBase view) {
        }
        
        public virtual void CompleteQuestUIExecuted(CompleteQuestUICommand command) {
        }
        
        public virtual void ResetQuestNodeExecuted(ResetQuestNodeCommand command) {
        }
        
        public virtual void SlidingShowExecuted(SlidingShowCommand command) {
        }
        
        /// <summary>
        /// Executes the 'InitilizeQuestUI' command.
        /// </summary>
        public virtual void ExecuteInitilizeQuestUI() {
            // InitilizeQuestUI, DrawQuestNode and RefreshQuestNode can be raised here, but they
            // have no Bind hook in this class.
            this.QuestUI.InitilizeQuestUI.OnNext(new InitilizeQuestUICommand() {
                    Sender = QuestUI,
                });;
        }
        
        /// <summary>
        /// Executes the 'DrawQuestNode' command.
        /// </summary>
        public virtual void ExecuteDrawQuestNode() {
            this.QuestUI.DrawQuestNode.OnNext(new DrawQuestNodeCommand() {
                    Sender = QuestUI,
                });;
        }
        
        /// <summary>
        /// Executes the 'RefreshQuestNode' command.
        /// </summary>
        public virtual void ExecuteRefreshQuestNode() {
            this.QuestUI.RefreshQuestNode.OnNext(new RefreshQuestNodeCommand() {
                    Sender = QuestUI,
                });;
        }
        
        /// <summary>
        /// Executes the 'ResetQuestNode' command.
        /// </summary>
        public virtual void ExecuteResetQuestNode() {
            this.QuestUI.ResetQuestNode.OnNext(new ResetQuestNodeCommand() {
                    Sender = QuestUI,
                });;
        }
        
        /// <summary>
        /// Executes the 'CompleteQuestUI' command.
        /// </summary>
        public virtual void ExecuteCompleteQuestUI() {
            this.QuestUI.CompleteQuestUI.OnNext(new CompleteQuestUICommand() {
                    Sender = QuestUI,
                });;
        }
        
        /// <summary>
        /// Executes the 'SlidingShow' command.
        /// </summary>
        public virtual void ExecuteSlidingShow() {
            this.QuestUI.SlidingShow.OnNext(new SlidingShowCommand() {
                    Sender = QuestUI,
                });;
        }
        
        /// <summary>
        /// Executes the 'InitilizeQuestUI' command with a specified command
        /// </summary>
        public virtual void ExecuteInitilizeQuestUI(InitilizeQuestUICommand command) {
			// Command's data is assigned from Calling call.
			command.Sender = QuestUI;
			// The caller's Sender is replaced with this view's model. Any other command data is
			// kept.
			QuestUI.InitilizeQuestUI.OnNext(command);;		
        }
        
        /// <summary>
        /// Executes the 'DrawQuestNode' command with a specified command
        /// </summary>
        public virtual void ExecuteDrawQuestNode(DrawQuestNodeCommand command) {
			// Command's data is assigned from Calling call.
			command.Sender = QuestUI;
			QuestUI.DrawQuestNode.OnNext(command);;		
        }
        
        /// <summary>
        /// Executes the 'RefreshQuestNode' command with a specified command
        /// </summary>
        public virtual void ExecuteRefreshQuestNode(RefreshQuestNodeCommand command) {
			// Command's data is assigned from Calling call.
			command.Sender = QuestUI;
			QuestUI.RefreshQuestNode.OnNext(command);;		
        }
        
        /// <summary>
        /// Executes the 'ResetQuestNode' command with a specified command
        /// </summary>
        public virtual void ExecuteResetQuestNode(ResetQuestNodeCommand command) {
			// Command's data is assigned from Calling call.
			command.Sender = QuestUI;
			QuestUI.ResetQuestNode.OnNext(command);;		
        }
        
        /// <summary>
        /// Executes the 'CompleteQuestUI' command with a specified command
        /// </summary>
        public virtual void ExecuteCompleteQuestUI(CompleteQuestUICommand command) {
			// Command's data is assigned from Calling call.
			command.Sender = QuestUI;
			QuestUI.CompleteQuestUI.OnNext(command);;		
        }
        
        /// <summary>
        /// Executes the 'SlidingShow' command with a specified command
        /// </summary>
        public virtual void ExecuteSlidingShow(SlidingShowCommand command) {
			// Command's data is assigned from Calling call.
			command.Sender = QuestUI;
			QuestUI.SlidingShow.OnNext(command);;		
        }

}
