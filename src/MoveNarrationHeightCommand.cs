/// <summary>
/// Published by the MoveNarrationHeight sequencer command: moves the narration panel to height.
/// </summary>
public class MoveNarrationHeightCommand
{
    private float _height;

    public float height
    {
        get { return _height; }
        set { _height = value; }
    }
}
