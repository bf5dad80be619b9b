/*
 * Destroys the parent GameObject of this task's object, which takes this object with it, then
 * succeeds.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

[TaskCategory("Dorvivex/OZ")]
public class DestroyParent : Action
{
	public DestroyParent()
	{
	}

    public override TaskStatus OnUpdate()
    {
        GameObject.Destroy(transform.parent.gameObject);
        return TaskStatus.Success;
    }
}
