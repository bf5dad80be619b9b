/// <summary>
/// Concrete command whose only payload is the inherited MessageInfo property.
/// </summary>
public class EnqueueGameMessageCommand : EnqueueGameMessageCommandBase
{
}
