/*
 * Neither this class nor its base declares members; instances hold no state.
 */
using UnityEngine;

public class OpenPauseUICommand : OpenPauseUICommandBase
{
}
