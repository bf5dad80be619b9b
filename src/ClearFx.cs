/*
 * Stops every ParticleSystem found on this object and its children, logging how many were found,
 * and succeeds in the same update.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

[TaskCategory("Dorvivex/OZ")]
public class ClearFx : Action {

	public ClearFx()
	{
	}

    public override TaskStatus OnUpdate()
    {

        var particles = transform.GetComponentsInChildren<ParticleSystem>();
        Debug.Log(particles.Length.ToString());
        for (int i = 0; i < particles.Length; i++)
            particles[i].Stop();

        return TaskStatus.Success;
    }
}
