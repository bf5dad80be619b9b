/// <summary>
/// Main menu. Gallery and credit are wired to buttons, while new game and continue are raised only
/// through the Execute methods.
/// </summary>
public class MenuScreenViewBase : SubMainMenuScreenView {

        /// <summary>
        /// FormerlySerializedAs keeps references saved under the old lower-case name.
        /// </summary>
        [UFGroup("SelectIllustGallery")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_SelectIllustGallerybutton")]
        protected UnityEngine.UI.Button _SelectIllustGalleryButton ;
        
        /// <summary>
        /// FormerlySerializedAs keeps references saved under "_SelectCreditbutton".
        /// </summary>
        [UnityEngine.SerializeField()]
        [UFGroup("SelectCredit")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_SelectCreditbutton")]
        protected UnityEngine.UI.Button _SelectCreditButton ;
        
        [UFToggleGroup("SelectIllustGallery")]
        [UnityEngine.HideInInspector()]
        public bool _BindSelectIllustGallery = true ;
        
        [UFToggleGroup("SelectCredit")]
        [UnityEngine.HideInInspector()]
        public bool _BindSelectCredit = true ;
        
        public override string DefaultIdentifier {
            get {
		return base.DefaultIdentifier;
    }
        }
        
        public override System.Type ViewModelType {
            get {
		return typeof(MenuScreenViewModel);
    }
        }
        
        public MenuScreenViewModel MenuScreen {
            get {
                return (MenuScreenViewModel)this.ViewModelObject;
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
            if ((this._BindSelectIllustGallery == true)) {
                // A click raises SelectIllustGallery. When _BindSelectIllustGallery is false, the
                // button is left unwired.
                this.BindButtonToCommand(this._SelectIllustGalleryButton, this.MenuScreen.SelectIllustGallery);
            }
            if ((this._BindSelectCredit == true)) {
                // A click raises SelectCredit. When _BindSelectCredit is false, the button is left
                // unwired.
                this.BindButtonToCommand(this._SelectCreditButton, this.MenuScreen.SelectCredit);
            }
        }
        
        /// <summary>
        /// Executes the 'SelectNewGame' command.
        /// </summary>
        public virtual void ExecuteSelectNewGame() {
            // No button raises SelectNewGame, so a caller has to invoke this method. Sender is
            // this view's model.
            this.MenuScreen.SelectNewGame.OnNext(new SelectNewGameCommand() {
                    Sender = MenuScreen,
                });;
        }
        
        /// <summary>
        /// Executes the 'SelectContinue' command.
        /// </summary>
        public virtual void ExecuteSelectContinue() {
            // No button raises SelectContinue either. Sender is this view's model.
            this.MenuScreen.SelectContinue.OnNext(new SelectContinueCommand() {
                    Sender = MenuScreen,
                });;
        }
        
        /// <summary>
        /// Executes the 'SelectIllustGallery' command.
        /// </summary>
        public virtual void ExecuteSelectIllustGallery() {
            this.MenuScreen.SelectIllustGallery.OnNext(new SelectIllustGalleryCommand() {
                    Sender = MenuScreen,
                });;
        }
        
        /// <summary>
        /// Executes the 'SelectCredit' command.
        /// </summary>
        public virtual void ExecuteSelectCredit() {
            this.MenuScreen.SelectCredit.OnNext(new SelectCreditCommand() {
                    Sender = MenuScreen,
                });;
        }
        
        /// <summary>
        /// Executes the 'SelectNewGame' command with a specified command
        /// </summary>
        public virtual void ExecuteSelectNewGame(SelectNewGameCommand command) {
			// Command's data is assigned from Calling call.
			command.Sender = MenuScreen;
			// The caller's Sender is replaced with this view's model. Other command data passes
			// through.
			MenuScreen.SelectNewGame.OnNext(command);;		
        }
        
        /// <summary>
        /// Executes the 'SelectContinue' command with a specified command
        /// </summary>
        public virtual void ExecuteSelectContinue(SelectContinueCommand command) {
			// Command's data is assigned from Calling call.
			command.Sender = MenuScreen;
			MenuScreen.SelectContinue.OnNext(command);;		
        }
        
        /// <summary>
        /// Executes the 'SelectIllustGallery' command with a specified command
        /// </summary>
        public virtual void ExecuteSelectIllustGallery(SelectIllustGalleryCommand command) {
			// Command's data is assigned from Calling call.
			command.Sender = MenuScreen;
			MenuScreen.SelectIllustGallery.OnNext(command);;		
        }
        
        /// <summary>
        /// Executes the 'SelectCredit' command with a specified command
        /// </summary>
        public virtual void ExecuteSelectCredit(SelectCreditCommand command) {
			// Command's data is assigned from Calling call.
			command.Sender = MenuScreen;
			MenuScreen.SelectCredit.OnNext(command);;		
        }
}
