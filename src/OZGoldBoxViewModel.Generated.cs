/*
 * Extends BaseItemViewModel with one observable integer gold amount, which Bind creates and which
 * is saved and restored under the key "Gold".
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.Serialization;

public class OZGoldBoxViewModelBase : BaseItemViewModel {

    private P<int> _GoldProperty;
    
    public OZGoldBoxViewModelBase(IEventAggregator aggregator) : 
            base(aggregator) {
    }
    
    public virtual P<int> GoldProperty {
        get {
            return _GoldProperty;
        }
        set {
            _GoldProperty = value;
        }
    }
    
    /// <summary>
    /// Goes through the property object made in Bind, so reading or writing before Bind throws
    /// NullReferenceException.
    /// </summary>
    public virtual int Gold {
        get {
            return this.GoldProperty.Value;
        }
        set {
            this.GoldProperty.Value = value;
        }
    }
    
    public override void Bind() {
        base.Bind();
        this._GoldProperty = new P<int>(this, "Gold");
    }
    
    public override void Read(ISerializerStream stream) {
        base.Read(stream);
        // Assigns through the Gold setter, so Bind must already have run; the key must stay the
        // same as the one Write uses, or the saved amount is not found.
        this.Gold = stream.DeserializeInt("Gold");
    }
    
    public override void Write(ISerializerStream stream) {
        base.Write(stream);
        stream.SerializeInt("Gold", Gold);
    }
    
    protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
    }
    
    protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(this._GoldProperty, false, false, false));
    }
}
