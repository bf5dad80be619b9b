/*
 * Adds no state or commands to BasePopupUIViewModel; each override only forwards to the base, so
 * binding, serialization and the reported lists all come from the popup base.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.Serialization;

public class PauseUIViewModelBase : BasePopupUIViewModel {
    
    public PauseUIViewModelBase(IEventAggregator aggregator) : 
            base(aggregator) {
    }
    
    public override void Bind() {
        base.Bind();
    }
    
    /// <summary>
    /// No fields are serialized at this level.
    /// </summary>
    public override void Read(ISerializerStream stream) {
        base.Read(stream);
    }
    
    public override void Write(ISerializerStream stream) {
        base.Write(stream);
    }
    
    protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
    }
    
    protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
    }
}
