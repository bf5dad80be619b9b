using UnityEngine;

/// <summary>
/// Published by a field object whose trigger box the player entered; the player's trigger box adds target to its list.
/// </summary>
public class AddTargetInTriggerBoxListCommand
{
    private GameObject _target;

    public GameObject target
    {
        get { return _target; }
        set { _target = value; }
    }
}
