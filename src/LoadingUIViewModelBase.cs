/*
 * Exposes loading progress as a float and a level-loaded flag as observable properties, with no
 * commands. Bind creates both properties, so the plain Progress and IsLevelLoaded accessors throw
 * until it runs. Unlike the collections elsewhere, both values are serialized on every stream,
 * whether deep or not.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Services;

public class LoadingUIViewModelBase : uFrame.MVVM.ViewModel
{
    /// <summary>
    /// Holds whatever float is assigned; nothing here clamps it to a range.
    /// </summary>
    private P<float> _ProgressProperty;

    private P<bool> _IsLevelLoadedProperty;
    
    public LoadingUIViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
            base(aggregator)
    {
    }
    
    public virtual P<float> ProgressProperty
    {
        get
        {
            return _ProgressProperty;
        }
        set
        {
            _ProgressProperty = value;
        }
    }
    
    public virtual P<bool> IsLevelLoadedProperty
    {
        get
        {
            return _IsLevelLoadedProperty;
        }
        set
        {
            _IsLevelLoadedProperty = value;
        }
    }
    
    /// <summary>
    /// Setting this writes the observable property's Value rather than a field of its own.
    /// </summary>
    public virtual float Progress
    {
        get
        {
            return ProgressProperty.Value;
        }
        set
        {
            ProgressProperty.Value = value;
        }
    }
    
    public virtual bool IsLevelLoaded
    {
        get
        {
            return IsLevelLoadedProperty.Value;
        }
        set
        {
            IsLevelLoadedProperty.Value = value;
        }
    }
    
    public override void Bind()
    {
        base.Bind();
        this._ProgressProperty = new uFrame.MVVM.P<float>(this, "Progress");
        // Created after base binding; any access to Progress or IsLevelLoaded before this point
        // throws NullReferenceException.
        this._IsLevelLoadedProperty = new uFrame.MVVM.P<bool>(this, "IsLevelLoaded");
    }

    /// <summary>
    /// Deserializes the viewmodel from the stream
    /// </summary>
    public override void Read(ISerializerStream stream)
    {
        base.Read(stream);
        // Both values are read unconditionally, under the same keys Write uses.
        this.Progress = stream.DeserializeFloat("Progress");
        this.IsLevelLoaded = stream.DeserializeBool("IsLevelLoaded");
    }
    
    /// <summary>
    /// Serializes the viewmodel to the stream
    /// </summary>
    public override void Write(ISerializerStream stream)
    {
        base.Write(stream);
        // Written on every stream, deep or shallow, which keeps this pair symmetric with Read.
        stream.SerializeFloat("Progress", this.Progress);
        stream.SerializeBool("IsLevelLoaded", this.IsLevelLoaded);
    }
    
    protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
    }
    
    protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        // Plain value properties: none of the four flags is set.
        list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_ProgressProperty, false,false,false,false));
        list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_IsLevelLoadedProperty, false,false,false,false));
    }
}
