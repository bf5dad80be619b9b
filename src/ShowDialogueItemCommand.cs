/// <summary>
/// Published by the ShowDialogueItem sequencer command: shows the dialogue item named dialogueItemName.
/// </summary>
public class ShowDialogueItemCommand
{
    private string _dialogueItemName;

    public string dialogueItemName
    {
        get { return _dialogueItemName; }
        set { _dialogueItemName = value; }
    }
}
