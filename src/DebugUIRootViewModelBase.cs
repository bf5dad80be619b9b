/*
 * Holds a collection of debug-panel viewmodels and five parameterless selection commands for a
 * debug UI root. Bind creates every signal and the collection, so no property or Execute method
 * may be used before Bind runs. Each Execute method pushes a new command object through its
 * signal. FillCommands and FillProperties register those same members with the framework under
 * their string names. Read and Write touch the collection only when the stream asks for deep
 * serialization.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Services;

public class DebugUIRootViewModelBase : uFrame.MVVM.ViewModel
{
    /// <summary>
    /// Null until Bind creates it; Read calls Clear on it, so a deep read before Bind throws
    /// NullReferenceException.
    /// </summary>
    private ModelCollection<BaseDebugUIViewModel> _Collections;
    
    /// <summary>
    /// This and the four signals below are assigned only in Bind, and their Execute methods use
    /// them without a null check.
    /// </summary>
    private Signal<SelectDialogueCommand> _SelectDialogue;

    private Signal<SelectDashBoardCommand> _SelectDashBoard;

    private Signal<SelectDataCommand> _SelectData;

    private Signal<SelectLuaConsoleCommand> _SelectLuaConsole;

    private Signal<SelectLevelSelectionCommand> _SelectLevelSelection;
	
    public DebugUIRootViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
            base(aggregator)
    {
    }
    
    public virtual ModelCollection<BaseDebugUIViewModel> Collections
    {
        get
        {
            return _Collections;
        }
        set
        {
            _Collections = value;
        }
    }
    
    public virtual Signal<SelectDialogueCommand> SelectDialogue
    {
        get
        {
            return _SelectDialogue;
        }
        set
        {
            _SelectDialogue = value;
        }
    }
    
    public virtual Signal<SelectDashBoardCommand> SelectDashBoard
    {
        get
        {
            return _SelectDashBoard;
        }
        set
        {
            _SelectDashBoard = value;
        }
    }
    
    public virtual Signal<SelectDataCommand> SelectData
    {
        get
        {
            return _SelectData;
        }
        set
        {
            _SelectData = value;
        }
    }
    
    public virtual Signal<SelectLuaConsoleCommand> SelectLuaConsole
    {
        get
        {
            return _SelectLuaConsole;
        }
        set
        {
            _SelectLuaConsole = value;
        }
    }
    
    public virtual Signal<SelectLevelSelectionCommand> SelectLevelSelection
    {
        get
        {
            return _SelectLevelSelection;
        }
        set
        {
            _SelectLevelSelection = value;
        }
    }
    
    public override void Bind()
    {
        base.Bind();
        this.SelectDialogue = new uFrame.MVVM.Signal<SelectDialogueCommand>(this);
        this.SelectDashBoard = new uFrame.MVVM.Signal<SelectDashBoardCommand>(this);
        this.SelectData = new uFrame.MVVM.Signal<SelectDataCommand>(this);
        this.SelectLuaConsole = new uFrame.MVVM.Signal<SelectLuaConsoleCommand>(this);
        this.SelectLevelSelection = new uFrame.MVVM.Signal<SelectLevelSelectionCommand>(this);
        // The field is assigned directly rather than through the virtual setter, so an override of
        // Collections does not see this assignment.
        this._Collections = new uFrame.MVVM.ModelCollection<BaseDebugUIViewModel>(this, "Collections");
    }
    
    /// <summary>
    /// Builds a new command on every call, so subscribers never share an instance between calls;
    /// the same pattern holds for the four methods below.
    /// </summary>
    public virtual void ExecuteSelectDialogue()
    {
        SelectDialogue.OnNext(new SelectDialogueCommand());
    }
    
    public virtual void ExecuteSelectDashBoard()
    {
        SelectDashBoard.OnNext(new SelectDashBoardCommand());
    }
    
    public virtual void ExecuteSelectData()
    {
        SelectData.OnNext(new SelectDataCommand());
    }
    
    public virtual void ExecuteSelectLuaConsole()
    {
        SelectLuaConsole.OnNext(new SelectLuaConsoleCommand());
    }
    
    public virtual void ExecuteSelectLevelSelection()
    {
        SelectLevelSelection.OnNext(new SelectLevelSelectionCommand());
    }

    /// <summary>
    /// Deserializes the viewmodel from the stream
    /// </summary>
    public override void Read(ISerializerStream stream)
    {
        base.Read(stream);
        // A shallow stream leaves the collection untouched, so its existing items survive the
        // read.
        if (stream.DeepSerialize)
        {
            // Clearing first makes a deep read replace the contents; without it, reading twice
            // would append a second copy of the items.
            Collections.Clear();
            Collections.AddRange(stream.DeserializeObjectArray<BaseDebugUIViewModel>("Collections"));
        }
    }
    
    /// <summary>
    /// Serializes the viewmodel to the stream
    /// </summary>
    public override void Write(ISerializerStream stream)
    {
        base.Write(stream);
        if (stream.DeepSerialize)
        {
            // Matches the deep-only branch of Read under the same key, so a stream written shallow
            // reads back without touching the collection.
            stream.SerializeArray("Collections", Collections);
        }
    }
    
    protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        // Every command here registers a void parameter type, matching the Execute methods, which
        // take no argument.
        list.Add(new uFrame.MVVM.ViewModelCommandInfo("SelectDialogue", this.SelectDialogue){ ParameterType = typeof(void)});
        list.Add(new uFrame.MVVM.ViewModelCommandInfo("SelectDashBoard", this.SelectDashBoard){ ParameterType = typeof(void)});
        list.Add(new uFrame.MVVM.ViewModelCommandInfo("SelectData", this.SelectData){ ParameterType = typeof(void)});
        list.Add(new uFrame.MVVM.ViewModelCommandInfo("SelectLuaConsole", this.SelectLuaConsole){ ParameterType = typeof(void)});
        list.Add(new uFrame.MVVM.ViewModelCommandInfo("SelectLevelSelection", this.SelectLevelSelection){ ParameterType = typeof(void)});
    }

    protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        // The first two flags are set, the same pattern every viewmodel collection in this code
        // uses; the last two stay false.
        list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_Collections, true, true, false, false));
    }
}
