/// <summary>
/// Empty subclass that adds nothing to its generated view base.
/// </summary>
public class GameManagerView : GameManagerViewBase {

}
