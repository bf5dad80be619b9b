/*
 * Holds event state (current and last event info), references to the quest, tutorial and direction
 * manager viewmodels, and four event-data commands. Bind creates every property and signal, then
 * wires IsOnEvent as a value computed from CurEventInfo, so Bind must run before any property or
 * Execute method is used. ComputeIsOnEvent here returns false, and EventManagerViewModel overrides
 * it with the real test. Read and Write cover only the three manager references, and only for deep
 * streams.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;

public class EventManagerViewModelBase : uFrame.MVVM.ViewModel
{
    /// <summary>
    /// Computed rather than stored: ResetIsOnEvent binds it to ComputeIsOnEvent, and it is never
    /// serialized.
    /// </summary>
    private P<bool> _IsOnEventProperty;
    
    /// <summary>
    /// Neither Read nor Write handles LastEventInfo, and nothing in this class assigns it.
    /// </summary>
    private P<OZEventInfo> _LastEventInfoProperty;
    
    private P<OZEventInfo> _CurEventInfoProperty;
    
    private P<QuestManagerViewModel> _QuestManagerProperty;
    
    private P<TutorialManagerViewModel> _TutorialManagerProperty;
    
    private P<DirectionManagerViewModel> _DirectionManagerProperty;

    private Signal<SetupEventDataCommand> _SetupEventData;

    private Signal<RefreshAllEventDataCommand> _RefreshAllEventData;

    private Signal<ResetAllEventDataCommand> _ResetAllEventData;

    private Signal<ResetEventDataCommand> _ResetEventData;
	

    /// <summary>
    /// Holds the subscription returned by ToComputed, so that ResetIsOnEvent can drop the old
    /// computation before it creates a new one.
    /// </summary>
    private System.IDisposable _IsOnEventDisposable;

    public EventManagerViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
            base(aggregator)
    {
    }

    public virtual P<System.Boolean> IsOnEventProperty
    {
        get
        {
            return _IsOnEventProperty;
        }
        set
        {
            _IsOnEventProperty = value;
        }
    }

    public virtual P<OZEventInfo> LastEventInfoProperty
    {
        get
        {
            return _LastEventInfoProperty;
        }
        set
        {
            _LastEventInfoProperty = value;
        }
    }

    public virtual P<OZEventInfo> CurEventInfoProperty
    {
        get
        {
            return _CurEventInfoProperty;
        }
        set
        {
            _CurEventInfoProperty = value;
        }
    }

    public virtual P<QuestManagerViewModel> QuestManagerProperty
    {
        get
        {
            return _QuestManagerProperty;
        }
        set
        {
            _QuestManagerProperty = value;
        }
    }

    public virtual P<TutorialManagerViewModel> TutorialManagerProperty
    {
        get
        {
            return _TutorialManagerProperty;
        }
        set
        {
            _TutorialManagerProperty = value;
        }
    }

    public virtual P<DirectionManagerViewModel> DirectionManagerProperty
    {
        get
        {
            return _DirectionManagerProperty;
        }
        set
        {
            _DirectionManagerProperty = value;
        }
    }

    /// <summary>
    /// This accessor and the five wrappers below read and write the Value of their P&lt;T&gt;, so
    /// they throw NullReferenceException until Bind has created the backing properties.
    /// </summary>
    public virtual System.Boolean IsOnEvent
    {
        get
        {
            return IsOnEventProperty.Value;
        }
        set
        {
            IsOnEventProperty.Value = value;
        }
    }

    public virtual OZEventInfo LastEventInfo
    {
        get
        {
            return LastEventInfoProperty.Value;
        }
        set
        {
            LastEventInfoProperty.Value = value;
        }
    }

    public virtual OZEventInfo CurEventInfo
    {
        get
        {
            return CurEventInfoProperty.Value;
        }
        set
        {
            CurEventInfoProperty.Value = value;
        }
    }

    public virtual QuestManagerViewModel QuestManager
    {
        get
        {
            return QuestManagerProperty.Value;
        }
        set
        {
            QuestManagerProperty.Value = value;
        }
    }

    public virtual TutorialManagerViewModel TutorialManager
    {
        get
        {
            return TutorialManagerProperty.Value;
        }
        set
        {
            TutorialManagerProperty.Value = value;
        }
    }

    public virtual DirectionManagerViewModel DirectionManager
    {
        get
        {
            return DirectionManagerProperty.Value;
        }
        set
        {
            DirectionManagerProperty.Value = value;
        }
    }

    /// <summary>
    /// These four signals stay null until Bind; the Execute methods below publish through them.
    /// </summary>
    public virtual uFrame.MVVM.Signal<SetupEventDataCommand> SetupEventData
    {
        get
        {
            return _SetupEventData;
        }
        set
        {
            _SetupEventData = value;
        }
    }

    public virtual uFrame.MVVM.Signal<RefreshAllEventDataCommand> RefreshAllEventData
    {
        get
        {
            return _RefreshAllEventData;
        }
        set
        {
            _RefreshAllEventData = value;
        }
    }

    public virtual uFrame.MVVM.Signal<ResetAllEventDataCommand> ResetAllEventData
    {
        get
        {
            return _ResetAllEventData;
        }
        set
        {
            _ResetAllEventData = value;
        }
    }

    public virtual uFrame.MVVM.Signal<ResetEventDataCommand> ResetEventData
    {
        get
        {
            return _ResetEventData;
        }
        set
        {
            _ResetEventData = value;
        }
    }

    public override void Bind()
    {
        base.Bind();
        this.SetupEventData = new uFrame.MVVM.Signal<SetupEventDataCommand>(this);
        this.RefreshAllEventData = new uFrame.MVVM.Signal<RefreshAllEventDataCommand>(this);
        this.ResetAllEventData = new uFrame.MVVM.Signal<ResetAllEventDataCommand>(this);
        this.ResetEventData = new uFrame.MVVM.Signal<ResetEventDataCommand>(this);
        // Fields are assigned directly, so overridden property setters are not called during
        // binding.
        this._IsOnEventProperty = new uFrame.MVVM.P<System.Boolean>(this, "IsOnEvent");
        this._LastEventInfoProperty = new uFrame.MVVM.P<OZEventInfo>(this, "LastEventInfo");
        this._CurEventInfoProperty = new uFrame.MVVM.P<OZEventInfo>(this, "CurEventInfo");
        this._QuestManagerProperty = new uFrame.MVVM.P<QuestManagerViewModel>(this, "QuestManager");
        this._TutorialManagerProperty = new uFrame.MVVM.P<TutorialManagerViewModel>(this, "TutorialManager");
        this._DirectionManagerProperty = new uFrame.MVVM.P<DirectionManagerViewModel>(this, "DirectionManager");
        // Must come after the properties are created, because it calls ToComputed on
        // _IsOnEventProperty and passes CurEventInfoProperty as the dependent, and both would
        // still be null before this point.
        ResetIsOnEvent();
    }

    /// <summary>
    /// Wraps the given event info in a new command's Argument before publishing it; a null argument
    /// is passed on unchanged.
    /// </summary>
    public virtual void ExecuteSetupEventData(OZEventInfo argument)
    {
        SetupEventData.OnNext(new SetupEventDataCommand(){
                Argument=argument,
        });
    }

    public virtual void ExecuteResetAllEventData()
    {
        ResetAllEventData.OnNext(new ResetAllEventDataCommand());
    }

    public virtual void ExecuteResetEventData()
    {
        ResetEventData.OnNext(new ResetEventDataCommand());
    }

    /// <summary>
    /// Unlike the other Execute methods, this forwards the caller's own command object instead of
    /// building a new one.
    /// </summary>
    public virtual void Execute(RefreshAllEventDataCommand argument)
    {
        RefreshAllEventData.OnNext(argument);
    }

    /// <summary>
    /// Deserializes the viewmodel from the stream
    /// </summary>
    public override void Read(ISerializerStream stream)
    {
        base.Read(stream);
        // Each manager reference is restored only for deep streams; a shallow read keeps whatever
        // references were already set.
        if (stream.DeepSerialize)
        {
            QuestManager = stream.DeserializeObject<QuestManagerViewModel>("QuestManager");
        }
        if (stream.DeepSerialize)
        {
            TutorialManager = stream.DeserializeObject<TutorialManagerViewModel>("TutorialManager");
        }
        if (stream.DeepSerialize)
        {
            DirectionManager = stream.DeserializeObject<DirectionManagerViewModel>("DirectionManager");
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
            // Written under the same keys Read uses, and in the same order; the event info
            // properties and IsOnEvent are never written.
            stream.SerializeObject("QuestManager", QuestManager);
        }
        if (stream.DeepSerialize)
        {
            stream.SerializeObject("TutorialManager", TutorialManager);
        }
        if (stream.DeepSerialize)
        {
            stream.SerializeObject("DirectionManager", DirectionManager);
        }
    }

    protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        // SetupEventData advertises OZEventInfo as its parameter and RefreshAllEventData
        // advertises its own command type, matching their Execute methods; the two reset commands
        // take none.
        list.Add(new uFrame.MVVM.ViewModelCommandInfo("SetupEventData", this.SetupEventData) { ParameterType = typeof(OZEventInfo) });
        list.Add(new uFrame.MVVM.ViewModelCommandInfo("RefreshAllEventData", this.RefreshAllEventData) { ParameterType = typeof(RefreshAllEventDataCommand) });
        list.Add(new uFrame.MVVM.ViewModelCommandInfo("ResetAllEventData", this.ResetAllEventData) { ParameterType = typeof(void) });
        list.Add(new uFrame.MVVM.ViewModelCommandInfo("ResetEventData", this.ResetEventData) { ParameterType = typeof(void) });
    }

    protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        // Only IsOnEvent sets the fourth flag, and it is the one property driven through
        // ToComputed; the three manager viewmodel references set only the first flag.
        list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_IsOnEventProperty, false,false,false,true));
        list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_LastEventInfoProperty, false,false,false,false));
        list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_CurEventInfoProperty, false,false,false,false));
        list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_QuestManagerProperty, true,false,false,false));
        list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_TutorialManagerProperty, true,false,false,false));
        list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_DirectionManagerProperty, true,false,false,false));
    }
    
    /// <summary>
    /// Lists the properties whose changes recompute IsOnEvent. ResetIsOnEvent copies this sequence
    /// into an array when it wires the computation, so an override that adds properties takes
    /// effect only after ResetIsOnEvent is called again.
    /// </summary>
    public virtual System.Collections.Generic.IEnumerable<uFrame.MVVM.IObservableProperty> GetIsOnEventDependents()
    {
        yield return this.CurEventInfoProperty;
    }
    
    public virtual void ResetIsOnEvent()
    {
        // Disposing the previous subscription first keeps repeated calls from stacking several
        // computations on the same property.
        if (this._IsOnEventDisposable != null)
        {
            this._IsOnEventDisposable.Dispose();
        }
        // DisposeWith ties the new subscription to this viewmodel, so it is released along with
        // the viewmodel as well as on the next reset. For example, with the derived rule, setting
        // CurEventInfo from null to an event moves IsOnEvent from false to true.
        this._IsOnEventDisposable = this._IsOnEventProperty.ToComputed(ComputeIsOnEvent, GetIsOnEventDependents().ToArray()).DisposeWith(this);
    }
    
    /// <summary>
    /// The default returns false; EventManagerViewModel overrides it to test CurEventInfo for null.
    /// </summary>
    public virtual System.Boolean ComputeIsOnEvent()
    {
        return default(System.Boolean);
    }
}
