/*
 * Extends BaseUIViewModel with one observable float, Duration, which Bind creates, which is saved
 * and restored under the key "Duration", and which is added to the reported properties.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.Serialization;

public class SystemMessageUIViewModelBase : BaseUIViewModel {
    
    private P<float> _DurationProperty;
    
    public SystemMessageUIViewModelBase(IEventAggregator aggregator) : 
            base(aggregator) {
    }
    
    public virtual P<float> DurationProperty {
        get {
            return _DurationProperty;
        }
        set {
            _DurationProperty = value;
        }
    }
    
    /// <summary>
    /// Uses the property made in Bind, so any read or write before Bind throws
    /// NullReferenceException; no range is enforced, so zero or negative values pass through.
    /// </summary>
    public virtual float Duration {
        get {
            return this.DurationProperty.Value;
        }
        set {
            this.DurationProperty.Value = value;
        }
    }
    
    public override void Bind() {
        base.Bind();
        this._DurationProperty = new P<float>(this, "Duration");
    }
    
    public override void Read(ISerializerStream stream) {
        base.Read(stream);
        // Goes through the Duration setter, so Bind must already have run; the key must match the
        // one in Write.
        this.Duration = stream.DeserializeFloat("Duration");
    }
    
    public override void Write(ISerializerStream stream) {
        base.Write(stream);
        stream.SerializeFloat("Duration", Duration);
    }
    
    protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
    }
    
    protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(this._DurationProperty, false, false, false));
    }
}
