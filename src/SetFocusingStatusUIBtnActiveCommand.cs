/*
 * Concrete command whose only payload is the inherited Active flag.
 */
using UnityEngine;

public class SetFocusingStatusUIBtnActiveCommand : SetFocusingStatusUIBtnActiveCommandBase
{
}
