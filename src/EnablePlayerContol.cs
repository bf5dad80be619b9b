/*
 * Clears OZPlayer.ForceBlockControl to give control back after DisablePlayerContol; it does not
 * restart any movement stopped there, and succeeds at once.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

[TaskCategory("Dorvivex/OZ")]
public class EnablePlayerContol : Action {

	public EnablePlayerContol()
	{
	}
    public override void OnAwake()
    {
        base.OnAwake();
    }
    public override void OnStart()
    {
        base.OnStart();
    }
    public override TaskStatus OnUpdate()
    {
        OZTools.Player.OZPlayer.ForceBlockControl = false;
        return TaskStatus.Success;
    }
}
