/// <summary>
/// Backs the status popup: an observable list of StatusUICharacterViewModel entries, a separately
/// observable currentCharacter, and eight command signals. The signals cover loading, saving and
/// reloading, unlocking a character, changing equipment state, selecting a character with an int
/// argument, and stepping left or right. Bind creates every signal and both observables. Each
/// Execute method packs its input into a new command and publishes it on the matching signal, so
/// the behavior itself lives with subscribers. currentCharacter and characterList are written and
/// read only on deep streams.
/// </summary>
public class StatusUIViewModelBase : BasePopupUIViewModel
{
    
        /// <summary>
        /// Held separately from characterList; nothing in this class keeps it pointing at an entry
        /// of that list.
        /// </summary>
        private uFrame.MVVM.P<StatusUICharacterViewModel> _currentCharacterProperty;
    
        private uFrame.MVVM.ModelCollection<StatusUICharacterViewModel> _characterList;
    
        private uFrame.MVVM.Signal<LoadStatusUICommand> _LoadStatusUI;
    
        private uFrame.MVVM.Signal<SaveStatusUICommand> _SaveStatusUI;
    
        private uFrame.MVVM.Signal<UnlockCharacterCommand> _UnlockCharacter;
    
        private uFrame.MVVM.Signal<ChangeEquipStateCommand> _ChangeEquipState;
    
        private uFrame.MVVM.Signal<SelectCharacterCommand> _SelectCharacter;
    
        private uFrame.MVVM.Signal<SelectLeftCommand> _SelectLeft;
    
        private uFrame.MVVM.Signal<SelectRightCommand> _SelectRight;
    
        private uFrame.MVVM.Signal<ReloadStatusUICommand> _ReloadStatusUI;

        public StatusUIViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }

        public virtual uFrame.MVVM.P<StatusUICharacterViewModel> currentCharacterProperty
        {
            get
            {
                return _currentCharacterProperty;
            }
            set
            {
                _currentCharacterProperty = value;
            }
        }

        /// <summary>
        /// Throws NullReferenceException before Bind, because the wrapper field is still null at
        /// that point.
        /// </summary>
        public virtual StatusUICharacterViewModel currentCharacter
        {
            get
            {
                return this.currentCharacterProperty.Value;
            }
            set
            {
                this.currentCharacterProperty.Value = value;
            }
        }

        /// <summary>
        /// Replacing the collection through this setter also changes what Read clears and fills and
        /// what Write stores, since both go through this accessor.
        /// </summary>
        public virtual uFrame.MVVM.ModelCollection<StatusUICharacterViewModel> characterList
        {
            get
            {
                return _characterList;
            }
            set
            {
                _characterList = value;
            }
        }

        public virtual uFrame.MVVM.Signal<LoadStatusUICommand> LoadStatusUI
        {
            get
            {
                return _LoadStatusUI;
            }
            set
            {
                _LoadStatusUI = value;
            }
        }

        public virtual uFrame.MVVM.Signal<SaveStatusUICommand> SaveStatusUI
        {
            get
            {
                return _SaveStatusUI;
            }
            set
            {
                _SaveStatusUI = value;
            }
        }

        public virtual uFrame.MVVM.Signal<UnlockCharacterCommand> UnlockCharacter
        {
            get
            {
                return _UnlockCharacter;
            }
            set
            {
                _UnlockCharacter = value;
            }
        }

        public virtual uFrame.MVVM.Signal<ChangeEquipStateCommand> ChangeEquipState
        {
            get
            {
                return _ChangeEquipState;
            }
            set
            {
                _ChangeEquipState = value;
            }
        }

        public virtual uFrame.MVVM.Signal<SelectCharacterCommand> SelectCharacter
        {
            get
            {
                return _SelectCharacter;
            }
            set
            {
                _SelectCharacter = value;
            }
        }

        public virtual uFrame.MVVM.Signal<SelectLeftCommand> SelectLeft
        {
            get
            {
                return _SelectLeft;
            }
            set
            {
                _SelectLeft = value;
            }
        }

        public virtual uFrame.MVVM.Signal<SelectRightCommand> SelectRight
        {
            get
            {
                return _SelectRight;
            }
            set
            {
                _SelectRight = value;
            }
        }

        public virtual uFrame.MVVM.Signal<ReloadStatusUICommand> ReloadStatusUI
        {
            get
            {
                return _ReloadStatusUI;
            }
            set
            {
                _ReloadStatusUI = value;
            }
        }

        public override void Bind()
        {
            base.Bind();
            // All eight signals must exist before any Execute method runs; calling one earlier
            // dereferences a null field.
            LoadStatusUI = new uFrame.MVVM.Signal<LoadStatusUICommand>(this);
            SaveStatusUI = new uFrame.MVVM.Signal<SaveStatusUICommand>(this);
            UnlockCharacter = new uFrame.MVVM.Signal<UnlockCharacterCommand>(this);
            ChangeEquipState = new uFrame.MVVM.Signal<ChangeEquipStateCommand>(this);
            SelectCharacter = new uFrame.MVVM.Signal<SelectCharacterCommand>(this);
            SelectLeft = new uFrame.MVVM.Signal<SelectLeftCommand>(this);
            SelectRight = new uFrame.MVVM.Signal<SelectRightCommand>(this);
            ReloadStatusUI = new uFrame.MVVM.Signal<ReloadStatusUICommand>(this);
            // The wrapper is named currentCharacter, the same string used as its key in Read and
            // Write.
            _currentCharacterProperty = new uFrame.MVVM.P<StatusUICharacterViewModel>(this, "currentCharacter");
            _characterList = new uFrame.MVVM.ModelCollection<StatusUICharacterViewModel>(this, "characterList");
        }

        public virtual void ExecuteLoadStatusUI()
        {
            LoadStatusUI.OnNext(new LoadStatusUICommand());
        }

        public virtual void ExecuteSaveStatusUI()
        {
            SaveStatusUI.OnNext(new SaveStatusUICommand());
        }

        /// <summary>
        /// Wraps the string in an UnlockCharacterCommand as given, null included; what it must
        /// contain is up to the subscriber.
        /// </summary>
        public virtual void ExecuteUnlockCharacter(string argument)
        {
            UnlockCharacter.OnNext(new UnlockCharacterCommand() {Argument=argument});
        }

        /// <summary>
        /// The string is forwarded unchanged; how it identifies the equipment and the state is
        /// decided by whoever subscribes to ChangeEquipState.
        /// </summary>
        public virtual void ExecuteChangeEquipState(string argument)
        {
            ChangeEquipState.OnNext(new ChangeEquipStateCommand() {Argument=argument});
        }

        /// <summary>
        /// SelectCharacter is the only command here that carries an int; SelectLeft and SelectRight
        /// below carry no argument at all.
        /// </summary>
        public virtual void ExecuteSelectCharacter(int argument)
        {
            SelectCharacter.OnNext(new SelectCharacterCommand() {Argument=argument});
        }

        public virtual void ExecuteSelectLeft()
        {
            SelectLeft.OnNext(new SelectLeftCommand());
        }

        public virtual void ExecuteSelectRight()
        {
            SelectRight.OnNext(new SelectRightCommand());
        }

        public virtual void ExecuteReloadStatusUI()
        {
            ReloadStatusUI.OnNext(new ReloadStatusUICommand());
        }

        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // Both members are guarded by the same DeepSerialize check, so on a shallow stream
            // neither currentCharacter nor characterList changes.
            if (stream.DeepSerialize)
            {
                // Deserialized under its own key and independently of characterList; nothing here
                // makes it the same object as an entry of the list.
                this.currentCharacter = stream.DeserializeObject<StatusUICharacterViewModel>("currentCharacter");
            }

            if (stream.DeepSerialize)
            {
                // Clearing first makes the read replace the list; without it, each deep read would
                // append another copy of every character.
                this.characterList.Clear();
                this.characterList.AddRange(stream.DeserializeObjectArray<StatusUICharacterViewModel>("characterList"));
            }
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            // Written under its own key, apart from the list, so a deep stream holds the selected
            // character in addition to characterList.
            if (stream.DeepSerialize)
            {
                stream.SerializeObject("currentCharacter", this.currentCharacter);
            }

            if (stream.DeepSerialize)
            {
                stream.SerializeArray<StatusUICharacterViewModel>("characterList", this.characterList);
            }
        }

        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // Each ParameterType matches its Execute method: void for the five parameterless
            // commands, string for UnlockCharacter and ChangeEquipState, and int for
            // SelectCharacter.
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("LoadStatusUI", LoadStatusUI) {ParameterType=typeof(void)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("SaveStatusUI", SaveStatusUI) {ParameterType=typeof(void)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("UnlockCharacter", UnlockCharacter) {ParameterType=typeof(string)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("ChangeEquipState", ChangeEquipState) {ParameterType=typeof(string)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("SelectCharacter", SelectCharacter) {ParameterType=typeof(int)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("SelectLeft", SelectLeft) {ParameterType=typeof(void)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("SelectRight", SelectRight) {ParameterType=typeof(void)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("ReloadStatusUI", ReloadStatusUI) {ParameterType=typeof(void)});
        }

        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // currentCharacter is registered with only the first flag true, and characterList with
            // the first two true, the same pattern as the view-model collections in the other view
            // models.
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_currentCharacterProperty, true, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_characterList, true, true, false, false));
        }
    }
/// <summary>
/// Adds nothing of its own; it only passes the aggregator to the base.
/// </summary>
public class StatusUIViewModel : StatusUIViewModelBase
{
    public StatusUIViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
            base(aggregator)
    {
    }
}
