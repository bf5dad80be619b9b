/*
 * Replays a ParticleSystem on a fixed interval through a single coroutine; Play restarts that
 * coroutine, and Stop halts both the particles and the loop.
 */
using UnityEngine;
using System.Collections;

public class ParticleLooper : MonoBehaviour
{
    public float loopDelay;

    ParticleSystem _particle;
    Coroutine loopCoroutine;

    void Awake()
    {
        _particle = GetComponent<ParticleSystem>();
    }

    public void Play()
    {
        if(_particle != null)
        {
            // Each Play stops any running loop before starting a new one.
            if(loopCoroutine != null)
            {
                StopCoroutine(loopCoroutine);
            }
            loopCoroutine = StartCoroutine(Loop());
        }
        else
        {
            Debug.LogError("no ParticleSystem component");
        }
    }

    IEnumerator Loop()
    {
        _particle.Play();
        // loopDelay at zero or below plays once and ends. It is re-read after each replay, so
        // setting it to zero during a wait ends the loop after one more Play.
        while(loopDelay > 0)
        {
            yield return new WaitForSeconds(loopDelay);
            _particle.Play();
        }
    }

    public void Stop()
    {
        if(_particle != null)
        {
            _particle.Stop();
            if(loopCoroutine != null)
            {
                StopCoroutine(loopCoroutine);
            }
            loopCoroutine = null;
        }
        else
        {
            Debug.LogError("no ParticleSystem component");
        }
    }
}
