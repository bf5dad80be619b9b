/*
 * Hides every object in targetList, either through CharacterAutoAction when useBoneAnim is set or
 * by lowering each SpriteRenderer's alpha over duration seconds.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

[TaskCategory("Dorvivex/OZ")]
public class FadeOutAll : Action {
    public SharedGameObjectList targetList;
    public float duration;
    public bool useBoneAnim;

    Color _color;
    float _elapsedTime;

	public FadeOutAll()
	{
	}

    public override void OnStart()
    {
        _elapsedTime = 0;
    }

    public override TaskStatus OnUpdate()
    {
        if (useBoneAnim)
        {
            for (int i = 0; i < targetList.Value.Count; i++)
            {
                var target = targetList.Value[i].GetComponent<CharacterAutoAction>();
                // Near-zero duration hides it instantly; otherwise FadeOut(1.5f) is called
                // directly, with a fixed length, and the task succeeds at once.
                if (duration < float.Epsilon)
                {
                    target.SetInvisible();
                    Debug.Log("invisible");
                }
                else
                {
                    target.FadeOut(1.5f);
                }
            }
            return TaskStatus.Success;
        }
        while (_elapsedTime < duration)
        {
            _elapsedTime += Time.deltaTime;
            for (int i = 0; i < targetList.Value.Count; i++)
            {
                var sr = targetList.Value[i].GetComponent<SpriteRenderer>();
                _color = sr.color;
                // Lerp clamps its factor, so alpha stops at 0; duration 2 and elapsed 1.5 give
                // alpha 0.25. Zero duration skips this and leaves alpha unchanged.
                _color.a = Mathf.Lerp(1, 0, _elapsedTime / duration);
                sr.color = _color;
            }
            return TaskStatus.Running;
        }
        return TaskStatus.Success;
    }
}
