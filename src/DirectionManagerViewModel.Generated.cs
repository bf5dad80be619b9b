/*
 * Holds a direction manager's state as observable properties: an optional current direction info
 * and a boolean computed from it instead of stored. Bind must run first, because it creates every
 * signal and property object that the accessors, Execute methods and Fill methods use, and it
 * wires the computed boolean last. Each Execute method wraps its argument in a new command and
 * pushes it through the matching signal, so the real work happens in the subscribers. Neither
 * property is saved by Write or restored by Read.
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

public class DirectionManagerViewModelBase : ViewModel {
    
    /// <summary>
    /// Handle from the last ToComputed call; ResetIsOnDirection disposes it before wiring a new
    /// binding, so the property is never driven by two computations at once.
    /// </summary>
    private IDisposable _IsOnDirectionDisposable;

    private P<bool> _IsOnDirectionProperty;

    private P<OZDirectionInfo> _CurDirectionInfoProperty;

    private Signal<SetupDirectionCommand> _SetupDirection;

    private Signal<CompleteDirectionCommand> _CompleteDirection;

    private Signal<ResetDirectionCommand> _ResetDirection;

    private Signal<RefreshDirectionCommand> _RefreshDirection;
    
    public DirectionManagerViewModelBase(IEventAggregator aggregator) : 
            base(aggregator) {
    }
    
    /// <summary>
    /// Replacing this object after Bind leaves the computed binding on the old object until
    /// ResetIsOnDirection runs again.
    /// </summary>
    public virtual P<bool> IsOnDirectionProperty {
        get {
            return _IsOnDirectionProperty;
        }
        set {
            _IsOnDirectionProperty = value;
        }
    }
    
    public virtual P<OZDirectionInfo> CurDirectionInfoProperty {
        get {
            return _CurDirectionInfoProperty;
        }
        set {
            _CurDirectionInfoProperty = value;
        }
    }
    
    /// <summary>
    /// Goes through the property object made in Bind, so reading or writing before Bind throws
    /// NullReferenceException.
    /// </summary>
    public virtual bool IsOnDirection {
        get {
            return this.IsOnDirectionProperty.Value;
        }
        set {
            this.IsOnDirectionProperty.Value = value;
        }
    }
    
    public virtual OZDirectionInfo CurDirectionInfo {
        get {
            return this.CurDirectionInfoProperty.Value;
        }
        set {
            this.CurDirectionInfoProperty.Value = value;
        }
    }
    
    public virtual Signal<SetupDirectionCommand> SetupDirection {
        get {
            return _SetupDirection;
        }
        set {
            _SetupDirection = value;
        }
    }
    
    public virtual Signal<CompleteDirectionCommand> CompleteDirection {
        get {
            return _CompleteDirection;
        }
        set {
            _CompleteDirection = value;
        }
    }
    
    public virtual Signal<ResetDirectionCommand> ResetDirection {
        get {
            return _ResetDirection;
        }
        set {
            _ResetDirection = value;
        }
    }
    
    public virtual Signal<RefreshDirectionCommand> RefreshDirection {
        get {
            return _RefreshDirection;
        }
        set {
            _RefreshDirection = value;
        }
    }
    
    public override void Bind() {
        base.Bind();
        this.SetupDirection = new Signal<SetupDirectionCommand>(this);
        this.CompleteDirection = new Signal<CompleteDirectionCommand>(this);
        this.ResetDirection = new Signal<ResetDirectionCommand>(this);
        this.RefreshDirection = new Signal<RefreshDirectionCommand>(this);
        // Properties are created before ResetIsOnDirection, which uses both the target property
        // and its dependent; calling it earlier would throw.
        this._IsOnDirectionProperty = new P<bool>(this, "IsOnDirection");
        this._CurDirectionInfoProperty = new P<OZDirectionInfo>(this, "CurDirectionInfo");
        this.ResetIsOnDirection();
    }
    
    /// <summary>
    /// Each call sends a new command holding the serial to SetupDirection subscribers; this method
    /// stores nothing on the view model.
    /// </summary>
    public virtual void ExecuteSetupDirection(OZEventSerial argument) {
        var command = new SetupDirectionCommand();
        command.Argument = argument;
        this.SetupDirection.OnNext(command);
    }
    
    public virtual void ExecuteCompleteDirection() {
        var command = new CompleteDirectionCommand();
        this.CompleteDirection.OnNext(command);
    }
    
    public virtual void ExecuteResetDirection() {
        var command = new ResetDirectionCommand();
        this.ResetDirection.OnNext(command);
    }
    
    public virtual void ExecuteRefreshDirection(OZDirectionInfo argument) {
        var command = new RefreshDirectionCommand();
        command.Argument = argument;
        this.RefreshDirection.OnNext(command);
    }
    
    /// <summary>
    /// Only base state is read; IsOnDirection and CurDirectionInfo keep whatever values they held
    /// before the read.
    /// </summary>
    public override void Read(ISerializerStream stream) {
        base.Read(stream);
    }
    
    public override void Write(ISerializerStream stream) {
        base.Write(stream);
    }
    
    /// <summary>
    /// ParameterType mirrors each Execute method; typeof(void) marks the two commands whose Execute
    /// takes no argument.
    /// </summary>
    protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("SetupDirection", this.SetupDirection) {
                ParameterType = typeof(OZEventSerial)});
        list.Add(new ViewModelCommandInfo("CompleteDirection", this.CompleteDirection) {
                ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("ResetDirection", this.ResetDirection) {
                ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("RefreshDirection", this.RefreshDirection) {
                ParameterType = typeof(OZDirectionInfo)});
    }
    
    protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        // Only this entry passes the trailing true flag, which matches IsOnDirection being the one
        // computed property here.
        list.Add(new ViewModelPropertyInfo(this._IsOnDirectionProperty, false, false, false, true));
        list.Add(new ViewModelPropertyInfo(this._CurDirectionInfoProperty, false, false, false));
    }
    
    /// <summary>
    /// define computed dependents
    /// </summary>
    public virtual IEnumerable<IObservableProperty> GetIsOnDirectionDependents() {
        // ResetIsOnDirection copies this into an array when it runs, so a changed dependent list
        // only takes effect after the next reset.
        yield return this.CurDirectionInfoProperty;
    }
    
    public virtual void ResetIsOnDirection() {
        if((this._IsOnDirectionDisposable != null )) {
            this._IsOnDirectionDisposable.Dispose();
        }
        // ToComputed receives ComputeIsOnDirection and the dependent array; the returned binding
        // is kept for the next reset and also registered with DisposeWith(this).
        this._IsOnDirectionDisposable = this._IsOnDirectionProperty.ToComputed(this.ComputeIsOnDirection, this.GetIsOnDirectionDependents().ToArray()).DisposeWith(this);
    }
    
    /// <summary>
    /// define computed property
    /// </summary>
    public virtual bool ComputeIsOnDirection() {
        // The base result is false; DirectionManagerViewModel overrides this to derive the flag
        // from CurDirectionInfo.
        return default(bool);
    }
}
