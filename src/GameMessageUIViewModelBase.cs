/*
 * Adds one observable collection of message-piece viewmodels to BaseUIViewModel, and no commands.
 * Bind creates the collection, so Read must come after Bind. Serialization covers the collection
 * only for deep streams.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Services;

public class GameMessageUIViewModelBase : BaseUIViewModel
{
    /// <summary>
    /// Null until Bind; the property setter can replace it, but Bind assigns the field directly.
    /// </summary>
    private ModelCollection<GameMessagePieceViewModel> _GameMessagePieceCollection;
    
    public GameMessageUIViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
            base(aggregator)
    {
    }
    
    public virtual ModelCollection<GameMessagePieceViewModel> GameMessagePieceCollection
    {
        get
        {
            return _GameMessagePieceCollection;
        }
        set
        {
            _GameMessagePieceCollection = value;
        }
    }
    
    public override void Bind()
    {
        base.Bind();
        this._GameMessagePieceCollection = new uFrame.MVVM.ModelCollection<GameMessagePieceViewModel>(this, "GameMessagePieceCollection");
    }

    /// <summary>
    /// Deserializes the viewmodel from the stream
    /// </summary>
    public override void Read(ISerializerStream stream)
    {
        base.Read(stream);
        if (stream.DeepSerialize)
        {
            // Clearing before AddRange makes a deep read replace the pieces instead of appending a
            // second copy.
            GameMessagePieceCollection.Clear();
            GameMessagePieceCollection.AddRange(stream.DeserializeObjectArray<GameMessagePieceViewModel>("GameMessagePieceCollection"));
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
            // Shallow writes skip the pieces entirely, matching the deep-only branch in Read.
            stream.SerializeArray("GameMessagePieceCollection", GameMessagePieceCollection);
        }
    }
    
    protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
    }
    
    protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        // Flagged as an element collection with the same first two flags that the other viewmodel
        // collections here use.
        list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_GameMessagePieceCollection, true, true, false, false));
    }
}
