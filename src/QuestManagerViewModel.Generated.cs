/*
 * Holds quest manager state as observable properties: the current quest info, the last quest
 * serial, a string-keyed dictionary of quest data, completed and total quest counts, and a boolean
 * computed from the current quest info. Bind must run before anything else, because it creates all
 * six signals and six properties and then wires the computed flag. Each Execute method only wraps
 * an argument in a new command and pushes it through a signal, so the work behind a command
 * happens in its subscribers. Of this state, only the two counts are saved and restored.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.Serialization;

public class QuestManagerViewModelBase : ViewModel {
    
    /// <summary>
    /// Handle from the last ToComputed call; ResetIsOnQuest disposes it before creating a new
    /// binding, so IsOnQuest is never driven twice.
    /// </summary>
    private IDisposable _IsOnQuestDisposable;

    private P<bool> _IsOnQuestProperty;

    private P<OZEventSerial> _LastQuestSerialProperty;

    private P<OZQuestInfo> _CurQuestInfoProperty;

    /// <summary>
    /// Not part of Write or Read, so after a restore it still holds whatever it held before.
    /// </summary>
    private P<System.Collections.Generic.Dictionary<string, GameDataEditor.GDEUser_QuestDataData>> _QuestDataProperty;

    /// <summary>
    /// Saved under the key "CompletedQuestCount"; nothing in this class keeps it at or below
    /// TotalQuestCount, because the two counts are independent values.
    /// </summary>
    private P<int> _CompletedQuestCountProperty;

    private P<int> _TotalQuestCountProperty;

    private Signal<SetupQuestCommand> _SetupQuest;

    private Signal<CompleteQuestCommand> _CompleteQuest;

    private Signal<ResetQuestCommand> _ResetQuest;

    private Signal<RefreshQuestCommand> _RefreshQuest;

    private Signal<LoadQuestDataCommand> _LoadQuestData;

    private Signal<CheckAndUnlockQuestAchievementCommand> _CheckAndUnlockQuestAchievement;
    
    public QuestManagerViewModelBase(IEventAggregator aggregator) : 
            base(aggregator) {
    }
    
    /// <summary>
    /// Swapping this object after Bind leaves the computed binding on the old object until
    /// ResetIsOnQuest runs again.
    /// </summary>
    public virtual P<bool> IsOnQuestProperty {
        get {
            return _IsOnQuestProperty;
        }
        set {
            _IsOnQuestProperty = value;
        }
    }
    
    public virtual P<OZEventSerial> LastQuestSerialProperty {
        get {
            return _LastQuestSerialProperty;
        }
        set {
            _LastQuestSerialProperty = value;
        }
    }
    
    public virtual P<OZQuestInfo> CurQuestInfoProperty {
        get {
            return _CurQuestInfoProperty;
        }
        set {
            _CurQuestInfoProperty = value;
        }
    }
    
    public virtual P<System.Collections.Generic.Dictionary<string, GameDataEditor.GDEUser_QuestDataData>> QuestDataProperty {
        get {
            return _QuestDataProperty;
        }
        set {
            _QuestDataProperty = value;
        }
    }
    
    public virtual P<int> CompletedQuestCountProperty {
        get {
            return _CompletedQuestCountProperty;
        }
        set {
            _CompletedQuestCountProperty = value;
        }
    }
    
    public virtual P<int> TotalQuestCountProperty {
        get {
            return _TotalQuestCountProperty;
        }
        set {
            _TotalQuestCountProperty = value;
        }
    }
    
    /// <summary>
    /// This accessor and the other value accessors below use the property objects made in Bind, so
    /// they throw NullReferenceException if used earlier.
    /// </summary>
    public virtual bool IsOnQuest {
        get {
            return this.IsOnQuestProperty.Value;
        }
        set {
            this.IsOnQuestProperty.Value = value;
        }
    }
    
    public virtual OZEventSerial LastQuestSerial {
        get {
            return this.LastQuestSerialProperty.Value;
        }
        set {
            this.LastQuestSerialProperty.Value = value;
        }
    }
    
    public virtual OZQuestInfo CurQuestInfo {
        get {
            return this.CurQuestInfoProperty.Value;
        }
        set {
            this.CurQuestInfoProperty.Value = value;
        }
    }
    
    public virtual System.Collections.Generic.Dictionary<string, GameDataEditor.GDEUser_QuestDataData> QuestData {
        get {
            return this.QuestDataProperty.Value;
        }
        set {
            this.QuestDataProperty.Value = value;
        }
    }
    
    public virtual int CompletedQuestCount {
        get {
            return this.CompletedQuestCountProperty.Value;
        }
        set {
            this.CompletedQuestCountProperty.Value = value;
        }
    }
    
    public virtual int TotalQuestCount {
        get {
            return this.TotalQuestCountProperty.Value;
        }
        set {
            this.TotalQuestCountProperty.Value = value;
        }
    }
    
    public virtual Signal<SetupQuestCommand> SetupQuest {
        get {
            return _SetupQuest;
        }
        set {
            _SetupQuest = value;
        }
    }
    
    public virtual Signal<CompleteQuestCommand> CompleteQuest {
        get {
            return _CompleteQuest;
        }
        set {
            _CompleteQuest = value;
        }
    }
    
    public virtual Signal<ResetQuestCommand> ResetQuest {
        get {
            return _ResetQuest;
        }
        set {
            _ResetQuest = value;
        }
    }
    
    public virtual Signal<RefreshQuestCommand> RefreshQuest {
        get {
            return _RefreshQuest;
        }
        set {
            _RefreshQuest = value;
        }
    }
    
    public virtual Signal<LoadQuestDataCommand> LoadQuestData {
        get {
            return _LoadQuestData;
        }
        set {
            _LoadQuestData = value;
        }
    }
    
    public virtual Signal<CheckAndUnlockQuestAchievementCommand> CheckAndUnlockQuestAchievement {
        get {
            return _CheckAndUnlockQuestAchievement;
        }
        set {
            _CheckAndUnlockQuestAchievement = value;
        }
    }
    
    public override void Bind() {
        base.Bind();
        this.SetupQuest = new Signal<SetupQuestCommand>(this);
        this.CompleteQuest = new Signal<CompleteQuestCommand>(this);
        this.ResetQuest = new Signal<ResetQuestCommand>(this);
        this.RefreshQuest = new Signal<RefreshQuestCommand>(this);
        this.LoadQuestData = new Signal<LoadQuestDataCommand>(this);
        this.CheckAndUnlockQuestAchievement = new Signal<CheckAndUnlockQuestAchievementCommand>(this);
        // Properties are built after the signals and before ResetIsOnQuest, which uses both
        // _IsOnQuestProperty and CurQuestInfoProperty; moving that call earlier would throw.
        this._IsOnQuestProperty = new P<bool>(this, "IsOnQuest");
        this._LastQuestSerialProperty = new P<OZEventSerial>(this, "LastQuestSerial");
        this._CurQuestInfoProperty = new P<OZQuestInfo>(this, "CurQuestInfo");
        this._QuestDataProperty = new P<System.Collections.Generic.Dictionary<string, GameDataEditor.GDEUser_QuestDataData>>(this, "QuestData");
        this._CompletedQuestCountProperty = new P<int>(this, "CompletedQuestCount");
        this._TotalQuestCountProperty = new P<int>(this, "TotalQuestCount");
        this.ResetIsOnQuest();
    }
    
    /// <summary>
    /// Sends a new command holding the serial to SetupQuest subscribers; this method does not
    /// itself set LastQuestSerial or CurQuestInfo.
    /// </summary>
    public virtual void ExecuteSetupQuest(OZEventSerial argument) {
        var command = new SetupQuestCommand();
        command.Argument = argument;
        this.SetupQuest.OnNext(command);
    }
    
    public virtual void ExecuteCompleteQuest() {
        var command = new CompleteQuestCommand();
        this.CompleteQuest.OnNext(command);
    }
    
    public virtual void ExecuteResetQuest() {
        var command = new ResetQuestCommand();
        this.ResetQuest.OnNext(command);
    }
    
    /// <summary>
    /// Carries a quest info instead of a serial; this method does not itself assign CurQuestInfo.
    /// </summary>
    public virtual void ExecuteRefreshQuest(OZQuestInfo argument) {
        var command = new RefreshQuestCommand();
        command.Argument = argument;
        this.RefreshQuest.OnNext(command);
    }
    
    /// <summary>
    /// Takes no argument, so FillCommands lists it with ParameterType typeof(void).
    /// </summary>
    public virtual void ExecuteLoadQuestData() {
        var command = new LoadQuestDataCommand();
        this.LoadQuestData.OnNext(command);
    }
    
    /// <summary>
    /// The integer goes into the command unchanged, with no range check here.
    /// </summary>
    public virtual void ExecuteCheckAndUnlockQuestAchievement(int argument) {
        var command = new CheckAndUnlockQuestAchievementCommand();
        command.Argument = argument;
        this.CheckAndUnlockQuestAchievement.OnNext(command);
    }
    
    /// <summary>
    /// Restores only the two counts by key, through the setters, so Bind must have run; the quest
    /// info, serial, data and computed flag keep their current values.
    /// </summary>
    public override void Read(ISerializerStream stream) {
        base.Read(stream);
        this.CompletedQuestCount = stream.DeserializeInt("CompletedQuestCount");
        this.TotalQuestCount = stream.DeserializeInt("TotalQuestCount");
    }
    
    /// <summary>
    /// These keys must match the ones in Read exactly, or a restore finds nothing under the
    /// expected name.
    /// </summary>
    public override void Write(ISerializerStream stream) {
        base.Write(stream);
        stream.SerializeInt("CompletedQuestCount", CompletedQuestCount);
        stream.SerializeInt("TotalQuestCount", TotalQuestCount);
    }
    
    /// <summary>
    /// Each ParameterType matches the argument of its Execute method, in order: OZEventSerial,
    /// none, none, OZQuestInfo, none and int.
    /// </summary>
    protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("SetupQuest", this.SetupQuest) {
                ParameterType = typeof(OZEventSerial)});
        list.Add(new ViewModelCommandInfo("CompleteQuest", this.CompleteQuest) {
                ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("ResetQuest", this.ResetQuest) {
                ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("RefreshQuest", this.RefreshQuest) {
                ParameterType = typeof(OZQuestInfo)});
        list.Add(new ViewModelCommandInfo("LoadQuestData", this.LoadQuestData) {
                ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("CheckAndUnlockQuestAchievement", this.CheckAndUnlockQuestAchievement) {
                ParameterType = typeof(int)});
    }
    
    protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        // Only IsOnQuest passes the trailing true flag, because it is the single computed
        // property.
        list.Add(new ViewModelPropertyInfo(this._IsOnQuestProperty, false, false, false, true));
        list.Add(new ViewModelPropertyInfo(this._LastQuestSerialProperty, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._CurQuestInfoProperty, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._QuestDataProperty, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._CompletedQuestCountProperty, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._TotalQuestCountProperty, false, false, false));
    }
    
    /// <summary>
    /// define computed dependents
    /// </summary>
    public virtual IEnumerable<IObservableProperty> GetIsOnQuestDependents() {
        // ResetIsOnQuest turns this into an array when it runs, so a changed dependent list only
        // applies after the next reset.
        yield return this.CurQuestInfoProperty;
    }
    
    public virtual void ResetIsOnQuest() {
        if((this._IsOnQuestDisposable != null )) {
            this._IsOnQuestDisposable.Dispose();
        }
        // The new computed binding is stored for the next reset and also registered with
        // DisposeWith(this).
        this._IsOnQuestDisposable = this._IsOnQuestProperty.ToComputed(this.ComputeIsOnQuest, this.GetIsOnQuestDependents().ToArray()).DisposeWith(this);
    }
    
    /// <summary>
    /// define computed property
    /// </summary>
    public virtual bool ComputeIsOnQuest() {
        // Returns false; QuestManagerViewModel overrides it, so with this base alone IsOnQuest
        // would stay false.
        return default(bool);
    }
}
