/*
 * Holds three observable boolean flags for one quest node, with no commands. Bind creates the
 * three properties, after which the plain bool accessors read and write their values. Read and
 * Write move all three flags on every stream, under keys equal to their names, so a node's state
 * round-trips even without deep serialization.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Services;

public class QuestNodeViewModelBase : uFrame.MVVM.ViewModel
{
    private P<bool> _IsActiveProperty;

    private P<bool> _IsGainedProperty;

    /// <summary>
    /// Handled like the other two flags; nothing in this class sets it, so it holds whatever a
    /// caller or Read assigns.
    /// </summary>
    private P<bool> _IsUFrameBindingFinishedProperty;
    
    public QuestNodeViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
            base(aggregator)
    {
    }
    
    public virtual P<bool> IsActiveProperty
    {
        get
        {
            return _IsActiveProperty;
        }
        set
        {
            _IsActiveProperty = value;
        }
    }
    
    public virtual P<bool> IsGainedProperty
    {
        get
        {
            return _IsGainedProperty;
        }
        set
        {
            _IsGainedProperty = value;
        }
    }
    
    public virtual P<bool> IsUFrameBindingFinishedProperty
    {
        get
        {
            return _IsUFrameBindingFinishedProperty;
        }
        set
        {
            _IsUFrameBindingFinishedProperty = value;
        }
    }
    
    /// <summary>
    /// Until Bind runs, the backing property is null and this accessor throws; the same holds for
    /// IsGained and IsUFrameBindingFinished.
    /// </summary>
    public virtual bool IsActive
    {
        get
        {
            return IsActiveProperty.Value;
        }
        set
        {
            IsActiveProperty.Value = value;
        }
    }
    
    public virtual bool IsGained
    {
        get
        {
            return IsGainedProperty.Value;
        }
        set
        {
            IsGainedProperty.Value = value;
        }
    }
    
    public virtual bool IsUFrameBindingFinished
    {
        get
        {
            return IsUFrameBindingFinishedProperty.Value;
        }
        set
        {
            IsUFrameBindingFinishedProperty.Value = value;
        }
    }
    
    public override void Bind()
    {
        base.Bind();
        // The names passed here match the keys used in Read and Write, although each side writes
        // out its own string literal.
        this._IsActiveProperty = new uFrame.MVVM.P<bool>(this, "IsActive");
        this._IsGainedProperty = new uFrame.MVVM.P<bool>(this, "IsGained");
        this._IsUFrameBindingFinishedProperty = new uFrame.MVVM.P<bool>(this, "IsUFrameBindingFinished");
    }

    /// <summary>
    /// Deserializes the viewmodel from the stream
    /// </summary>
    public override void Read(ISerializerStream stream)
    {
        base.Read(stream);
        // Restored in the same order Write stores them, regardless of DeepSerialize.
        this.IsActive = stream.DeserializeBool("IsActive");
        this.IsGained = stream.DeserializeBool("IsGained");
        this.IsUFrameBindingFinished = stream.DeserializeBool("IsUFrameBindingFinished");
    }
    
    /// <summary>
    /// Serializes the viewmodel to the stream
    /// </summary>
    public override void Write(ISerializerStream stream)
    {
        base.Write(stream);
        // Booleans are plain value data, so unlike collections they are written even on shallow
        // streams.
        stream.SerializeBool("IsActive", this.IsActive);
        stream.SerializeBool("IsGained", this.IsGained);
        stream.SerializeBool("IsUFrameBindingFinished", this.IsUFrameBindingFinished);
    }
    
    protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list)
    {
        // No commands are added, so the command list is exactly what the base supplies.
        base.FillCommands(list);
    }
    
    protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        // All three are plain values, with every flag false.
        list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_IsActiveProperty, false,false,false,false));
        list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_IsGainedProperty, false,false,false,false));
        list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_IsUFrameBindingFinishedProperty, false,false,false,false));
    }
}
