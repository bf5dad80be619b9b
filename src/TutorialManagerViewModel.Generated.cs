/*
 * Holds the current tutorial info as an observable property, plus three command signals for
 * setting up, completing and resetting a tutorial. Bind creates all of them and must run before
 * any accessor or Execute method, which would otherwise dereference null. Each Execute method
 * builds a new command and pushes it through its signal, so the handling happens in the
 * subscribers. No computed flag is derived from the current info, and Write saves nothing at this
 * level.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.Serialization;

public class TutorialManagerViewModelBase : ViewModel {

    private P<OZTutorialInfo> _CurTutorialInfoProperty;

    private Signal<SetupTutorialCommand> _SetupTutorial;

    private Signal<CompleteTutorialCommand> _CompleteTutorial;

    private Signal<ResetTutorialCommand> _ResetTutorial;
    
    public TutorialManagerViewModelBase(IEventAggregator aggregator) : 
            base(aggregator) {
    }
    
    public virtual P<OZTutorialInfo> CurTutorialInfoProperty {
        get {
            return _CurTutorialInfoProperty;
        }
        set {
            _CurTutorialInfoProperty = value;
        }
    }
    
    /// <summary>
    /// Throws NullReferenceException if used before Bind, because it goes through the property
    /// object.
    /// </summary>
    public virtual OZTutorialInfo CurTutorialInfo {
        get {
            return this.CurTutorialInfoProperty.Value;
        }
        set {
            this.CurTutorialInfoProperty.Value = value;
        }
    }
    
    public virtual Signal<SetupTutorialCommand> SetupTutorial {
        get {
            return _SetupTutorial;
        }
        set {
            _SetupTutorial = value;
        }
    }
    
    public virtual Signal<CompleteTutorialCommand> CompleteTutorial {
        get {
            return _CompleteTutorial;
        }
        set {
            _CompleteTutorial = value;
        }
    }
    
    public virtual Signal<ResetTutorialCommand> ResetTutorial {
        get {
            return _ResetTutorial;
        }
        set {
            _ResetTutorial = value;
        }
    }
    
    public override void Bind() {
        base.Bind();
        this.SetupTutorial = new Signal<SetupTutorialCommand>(this);
        this.CompleteTutorial = new Signal<CompleteTutorialCommand>(this);
        this.ResetTutorial = new Signal<ResetTutorialCommand>(this);
        this._CurTutorialInfoProperty = new P<OZTutorialInfo>(this, "CurTutorialInfo");
    }
    
    /// <summary>
    /// Takes a serial, not a tutorial info; this method does not itself assign CurTutorialInfo.
    /// </summary>
    public virtual void ExecuteSetupTutorial(OZEventSerial argument) {
        var command = new SetupTutorialCommand();
        command.Argument = argument;
        this.SetupTutorial.OnNext(command);
    }
    
    public virtual void ExecuteCompleteTutorial() {
        var command = new CompleteTutorialCommand();
        this.CompleteTutorial.OnNext(command);
    }
    
    public virtual void ExecuteResetTutorial() {
        var command = new ResetTutorialCommand();
        this.ResetTutorial.OnNext(command);
    }
    
    /// <summary>
    /// Only base state is restored; CurTutorialInfo keeps its value across a read.
    /// </summary>
    public override void Read(ISerializerStream stream) {
        base.Read(stream);
    }
    
    public override void Write(ISerializerStream stream) {
        base.Write(stream);
    }
    
    protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        // Names and ParameterType match the Execute methods: SetupTutorial takes an OZEventSerial,
        // and the other two take nothing.
        list.Add(new ViewModelCommandInfo("SetupTutorial", this.SetupTutorial) {
                ParameterType = typeof(OZEventSerial)});
        list.Add(new ViewModelCommandInfo("CompleteTutorial", this.CompleteTutorial) {
                ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("ResetTutorial", this.ResetTutorial) {
                ParameterType = typeof(void)});
    }
    
    protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(this._CurTutorialInfoProperty, false, false, false));
    }
}
