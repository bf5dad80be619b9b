/*
 * Blocks player input by setting OZPlayer.ForceBlockControl and also stops current movement, so a
 * player already walking halts; EnablePlayerContol clears the flag again.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

[TaskCategory("Dorvivex/OZ")]
public class DisablePlayerContol : Action {

	public DisablePlayerContol()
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
        OZTools.Player.OZPlayer.ForceBlockControl = true;
        OZTools.Player.StopMove();
        return TaskStatus.Success;
    }
}
