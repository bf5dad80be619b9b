/*
 * Destroys the GameObject running this task and reports success in the same update.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

[TaskCategory("Dorvivex/OZ")]
public class DestroySelf : Action {

	public DestroySelf()
	{
	}

    public override TaskStatus OnUpdate()
    {
        GameObject.Destroy(gameObject);
        return TaskStatus.Success;
    }
}
