using UnityEngine;

/// <summary>
/// Published by a field object whose trigger box the player left; the player's trigger box drops target from its list.
/// </summary>
public class RemoveTargetInTriggerBoxListCommand
{
    private GameObject _target;

    public GameObject target
    {
        get { return _target; }
        set { _target = value; }
    }
}
