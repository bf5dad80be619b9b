/*
 * Coroutine helpers that move an IsoObject in a straight line or along a hop toward a target at a
 * given speed. Awake publishes the last created instance through a static field so that other code
 * can start these coroutines on it.
 */
using System.Collections;
using UnityEngine;

public class GOAnim : MonoBehaviour
{
    public static GOAnim instance;

    public void Awake()
    {
        instance = this;
    }

    public IEnumerator MoveTo(IsoObject obj, Vector3 to, float speed)
    {
        Vector3 from = obj.Position;
        float distance = Vector3.Distance(from, to);
        float time = distance / speed;

        while (distance > float.Epsilon)
        {
            // from never changes, so each frame moves (to - from) * deltaTime / time, which is a
            // constant speed. For example, a distance of 4 at speed 2 takes about 2 seconds. The
            // loop stops when the accumulated travel has used up the distance.
            float step = Time.deltaTime / time;

            var distanceToGo = Vector3.Lerp(from, to, step) - from;

            obj.Position += distanceToGo;

            distance -= distanceToGo.magnitude;
            yield return null;
        }
    }
    
    public IEnumerator Jump(IsoObject obj, Vector3 to, float jumpHeight, float speed)
    {
        Vector3 from = obj.Position;
        float distance = Vector3.Distance(from, to);
        float time = distance / speed;
        float step = 0f;

        while (1f - step > float.Epsilon)
        {            
            step += Time.deltaTime / time;
            if (step > 1f)
                step = 1f;

            var pos = Vector3.Lerp(from, to, step);
            // Height offset is jumpHeight * (1 - 4 * (step - 0.5)^2). It is 0 at the start and at
            // the end, and peaks at jumpHeight when step is 0.5; with jumpHeight 2 and step 0.25
            // the offset is 1.5.
            pos.z += -Mathf.Pow(step - 0.5f, 2) * 4 * jumpHeight + jumpHeight;
            obj.Position = pos;
            Debug.Log(step);
            yield return null;
        }

        // Snaps to the exact target so any rounding from the last step does not remain.
        obj.Position = to;
    }
}
