/// <summary>
/// Backs a popup that lists illustrations: an observable collection of IllustUIIllustViewModel
/// items plus four command signals, one to unlock an illustration and three to load, save and
/// reload the popup. Bind creates the signals and the collection. Each Execute method wraps its
/// input in a new command object and pushes it out through the matching signal, so the actual work
/// is left to whatever subscribes. FillCommands registers each signal with its parameter type so
/// the framework can call it by name. The collection is written and read only when the stream asks
/// for deep serialization.
/// </summary>
public class IllustUIViewModelBase : BasePopupUIViewModel
{
    
        private uFrame.MVVM.ModelCollection<IllustUIIllustViewModel> _illustList;
    
        private uFrame.MVVM.Signal<UnlockIllustCommand> _UnlockIllust;
    
        private uFrame.MVVM.Signal<LoadIllustUICommand> _LoadIllustUI;
    
        private uFrame.MVVM.Signal<SaveIllustUICommand> _SaveIllustUI;
    
        private uFrame.MVVM.Signal<ReloadIllustUICommand> _ReloadIllustUI;

        public IllustUIViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }

        public virtual uFrame.MVVM.ModelCollection<IllustUIIllustViewModel> illustList
        {
            get
            {
                return _illustList;
            }
            set
            {
                _illustList = value;
            }
        }

        public virtual uFrame.MVVM.Signal<UnlockIllustCommand> UnlockIllust
        {
            get
            {
                return _UnlockIllust;
            }
            set
            {
                _UnlockIllust = value;
            }
        }

        public virtual uFrame.MVVM.Signal<LoadIllustUICommand> LoadIllustUI
        {
            get
            {
                return _LoadIllustUI;
            }
            set
            {
                _LoadIllustUI = value;
            }
        }

        public virtual uFrame.MVVM.Signal<SaveIllustUICommand> SaveIllustUI
        {
            get
            {
                return _SaveIllustUI;
            }
            set
            {
                _SaveIllustUI = value;
            }
        }

        public virtual uFrame.MVVM.Signal<ReloadIllustUICommand> ReloadIllustUI
        {
            get
            {
                return _ReloadIllustUI;
            }
            set
            {
                _ReloadIllustUI = value;
            }
        }

        public override void Bind()
        {
            base.Bind();
            // The signals are created here and not in the constructor, so any Execute call before
            // Bind dereferences a null signal.
            UnlockIllust = new uFrame.MVVM.Signal<UnlockIllustCommand>(this);
            LoadIllustUI = new uFrame.MVVM.Signal<LoadIllustUICommand>(this);
            SaveIllustUI = new uFrame.MVVM.Signal<SaveIllustUICommand>(this);
            ReloadIllustUI = new uFrame.MVVM.Signal<ReloadIllustUICommand>(this);
            _illustList = new uFrame.MVVM.ModelCollection<IllustUIIllustViewModel>(this, "illustList");
        }

        /// <summary>
        /// Wraps the string in an UnlockIllustCommand and publishes it; the argument is passed on
        /// as given, null included.
        /// </summary>
        public virtual void ExecuteUnlockIllust(string argument)
        {
            UnlockIllust.OnNext(new UnlockIllustCommand() {Argument=argument});
        }

        public virtual void ExecuteLoadIllustUI()
        {
            LoadIllustUI.OnNext(new LoadIllustUICommand());
        }

        public virtual void ExecuteSaveIllustUI()
        {
            SaveIllustUI.OnNext(new SaveIllustUICommand());
        }

        public virtual void ExecuteReloadIllustUI()
        {
            ReloadIllustUI.OnNext(new ReloadIllustUICommand());
        }

        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // On a shallow stream the list is left as it is, which matches Write, since Write
            // stores nothing for it in that case.
            if (stream.DeepSerialize)
            {
                // Clearing first makes the read replace the list rather than append to it, so
                // reading the same stream twice leaves one copy of each item, not two.
                this.illustList.Clear();
                this.illustList.AddRange(stream.DeserializeObjectArray<IllustUIIllustViewModel>("illustList"));
            }
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            if (stream.DeepSerialize)
            {
                stream.SerializeArray<IllustUIIllustViewModel>("illustList", this.illustList);
            }
        }

        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("UnlockIllust", UnlockIllust) {ParameterType=typeof(string)});
            // typeof(void) marks a command that takes no argument and matches the parameterless
            // Execute methods; UnlockIllust is the only one here registered with string.
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("LoadIllustUI", LoadIllustUI) {ParameterType=typeof(void)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("SaveIllustUI", SaveIllustUI) {ParameterType=typeof(void)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("ReloadIllustUI", ReloadIllustUI) {ParameterType=typeof(void)});
        }

        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // The collection is registered with its first two flags set to true, whereas scalar
            // properties in these view models pass false for all four.
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_illustList, true, true, false, false));
        }
    }
public class IllustUIViewModel : IllustUIViewModelBase
{
    public IllustUIViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
            base(aggregator)
    {
    }
}
