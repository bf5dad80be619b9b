/*
 * Holds one entry of the illustration list as five reactive properties: P<string> for the id,
 * picture key, caption key and move sequence, and P<bool> for unlocked. Bind creates the P
 * instances, and each plain accessor reads or writes the Value of its P. Read and Write move the
 * same five values through a serializer stream under their names, and FillProperties reports them.
 * IllustUIController.LoadIllustUI fills these values from the records, and SaveIllustUI copies
 * unlocked back.
 */
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Serialization;

/// <summary>
/// One illustration of the cut-in list (a Game_IllustData record): its id (the record key), the
/// picture and caption keys, the move sequence whose first digit picks the start point, and
/// whether it is unlocked.
/// </summary>
public class IllustUIIllustViewModelBase : uFrame.MVVM.ViewModel
{
    /// <summary>
    /// These fields stay null until Bind or the matching property setter assigns them.
    /// </summary>
    private P<string> _illustIdProperty;

    private P<string> _imageFileNameKeyProperty;

    private P<string> _captionKeyProperty;

    private P<string> _moveSequenceProperty;

    private P<bool> _unlockedProperty;

    public IllustUIIllustViewModelBase(IEventAggregator aggregator) : base(aggregator)
    {
    }

    public virtual P<string> illustIdProperty
    {
        get { return _illustIdProperty; }
        set { _illustIdProperty = value; }
    }

    /// <summary>
    /// Dereferences illustIdProperty, so Bind must already have run; LoadIllustUI sets it right
    /// after creating the view model. IllustUIController matches entries to records, and to
    /// UnlockIllust's argument, by this value.
    /// </summary>
    public virtual string illustId
    {
        get { return illustIdProperty.Value; }
        set { illustIdProperty.Value = value; }
    }

    public virtual P<string> imageFileNameKeyProperty
    {
        get { return _imageFileNameKeyProperty; }
        set { _imageFileNameKeyProperty = value; }
    }

    public virtual string imageFileNameKey
    {
        get { return imageFileNameKeyProperty.Value; }
        set { imageFileNameKeyProperty.Value = value; }
    }

    public virtual P<string> captionKeyProperty
    {
        get { return _captionKeyProperty; }
        set { _captionKeyProperty = value; }
    }

    public virtual string captionKey
    {
        get { return captionKeyProperty.Value; }
        set { captionKeyProperty.Value = value; }
    }

    public virtual P<string> moveSequenceProperty
    {
        get { return _moveSequenceProperty; }
        set { _moveSequenceProperty = value; }
    }

    /// <summary>
    /// LoadIllustUI stores "0" here when the record's sequence is null or empty, so after a load
    /// this is never empty.
    /// </summary>
    public virtual string moveSequence
    {
        get { return moveSequenceProperty.Value; }
        set { moveSequenceProperty.Value = value; }
    }

    public virtual P<bool> unlockedProperty
    {
        get { return _unlockedProperty; }
        set { _unlockedProperty = value; }
    }

    /// <summary>
    /// Set to true by UnlockIllust and copied back to the record by SaveIllustUI.
    /// </summary>
    public virtual bool unlocked
    {
        get { return unlockedProperty.Value; }
        set { unlockedProperty.Value = value; }
    }

    public override void Bind()
    {
        base.Bind();
        // Each name passed here matches the accessor's name, which is also the key that Read and
        // Write use in the stream.
        _illustIdProperty = new P<string>(this, "illustId");
        _imageFileNameKeyProperty = new P<string>(this, "imageFileNameKey");
        _captionKeyProperty = new P<string>(this, "captionKey");
        _moveSequenceProperty = new P<string>(this, "moveSequence");
        _unlockedProperty = new P<bool>(this, "unlocked");
    }

    public override void Read(ISerializerStream stream)
    {
        base.Read(stream);
        this.illustId = stream.DeserializeString("illustId");
        this.imageFileNameKey = stream.DeserializeString("imageFileNameKey");
        this.captionKey = stream.DeserializeString("captionKey");
        this.moveSequence = stream.DeserializeString("moveSequence");
        // Read and Write use the same five keys, so a renamed key must be changed in both.
        this.unlocked = stream.DeserializeBool("unlocked");
    }

    public override void Write(ISerializerStream stream)
    {
        base.Write(stream);
        stream.SerializeString("illustId", this.illustId);
        stream.SerializeString("imageFileNameKey", this.imageFileNameKey);
        stream.SerializeString("captionKey", this.captionKey);
        stream.SerializeString("moveSequence", this.moveSequence);
        stream.SerializeBool("unlocked", this.unlocked);
    }

    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
    }

    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        // All five properties are listed in the order Bind creates them; FillCommands adds
        // nothing, because this view model has no commands.
        list.Add(new ViewModelPropertyInfo(_illustIdProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_imageFileNameKeyProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_captionKeyProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_moveSequenceProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_unlockedProperty, false, false, false, false));
    }
}

public partial class IllustUIIllustViewModel : IllustUIIllustViewModelBase
{
    public IllustUIIllustViewModel(IEventAggregator aggregator) : base(aggregator)
    {
    }
}
