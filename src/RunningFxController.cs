/*
 * Drives this object's movement effects. On each sampled LateUpdate tick it measures how far the
 * object moved; past a threshold it aims and plays a running particle trail opposite the motion,
 * and otherwise it stops the trail. RunningFxOn and RunningFxOff gate that tracking, FxOn and
 * FxOff toggle a sprite overlay, and ActivateSoundAndFx plays a one-shot buff particle with its
 * sound. Awake looks up the RunningFx and BuffFx children and starts everything hidden.
 */
using UnityEngine;
using System.Collections;

public class RunningFxController : MonoBehaviour {
    /// <summary>
    /// The minimum distance per sample, measured in x and y only, that counts as moving.
    /// </summary>
    const float _activateThreshold = 0.04f;
    /// <summary>
    /// Sampling period in seconds. A frame longer than this still runs only one sample, and the
    /// leftover time carries over into later frames.
    /// </summary>
    const float updatePeriod = 0.01f;

    ParticleSystem _fx;
    ParticleSystem _buffActivateFx;
    AudioSource _buffActivateAudio;
    
    SpriteRenderer _fxOnRenderer;
    private Vector3 _prevPosition;
    float internalTimer;
    bool fxEnabled;
    bool runningFxEnabled;

    void Awake()
    {
        _fx = transform.FindChild("RunningFx").GetComponent<ParticleSystem>();
        if(_fx == null)
        {
            Destroy(gameObject);
        }

        _buffActivateFx = transform.FindChild("BuffFx").GetComponent<ParticleSystem>();
        _fxOnRenderer = GetComponent<SpriteRenderer>();
        _fxOnRenderer.enabled = false;

        _buffActivateAudio = _buffActivateFx.GetComponent<AudioSource>();
        internalTimer = 0;
        runningFxEnabled = false;
        _fx.gameObject.SetActive(false);
        _buffActivateFx.gameObject.SetActive(false);
    }

    void LateUpdate()
    {
        if(runningFxEnabled == false)
        {
            return;
        }

        internalTimer += Time.deltaTime;
        if(internalTimer > updatePeriod)
        {
            internalTimer -= updatePeriod;

            float distance = Vector2.Distance(transform.position, _prevPosition);
            if(distance > _activateThreshold)
            {
                Vector2 dirVec = _prevPosition - transform.position;
                // Vector2.Angle is unsigned (0–180), so when the backward vector points right (the
                // object moved left) the angle is mirrored; a pure leftward move gives 90, which
                // becomes 270.
                float angle = Vector2.Angle(Vector2.up, dirVec);
                if(_prevPosition.x > transform.position.x)
                {
                    angle = 360 - angle;
                }

                _fx.transform.eulerAngles = new Vector3(60, 0, angle);// 반대 방향으로 튀어나가는 효과
                if(_fx.isStopped)
                {
                    _fx.Play();
                }
            }
            else
            {
                if(_fx.isPlaying)
                {
                    _fx.Stop();
                }
            }

            // Updated only on sampled ticks, so each distance covers the movement since the
            // previous sample.
            _prevPosition = transform.position;
        }
    }

    public void ActivateSoundAndFx()
    {
        StartCoroutine(BuffActivateSequence());
    }

    IEnumerator BuffActivateSequence()
    {
        _buffActivateFx.gameObject.SetActive(true);
        _buffActivateFx.Play();
        _buffActivateAudio.Play();

        yield return new WaitForSeconds(_buffActivateFx.duration);
        _buffActivateFx.gameObject.SetActive(false);
    }

	public void FxOn()
    {
        if(_fxOnRenderer.enabled == false)
        {
            _fxOnRenderer.enabled = true;
        }
    }

    public void FxOff()
    {
        if(_fxOnRenderer.enabled == true)
        {
            _fxOnRenderer.enabled = false;
        }
    }
    
    public void RunningFxOn()
    {
        if(runningFxEnabled == false)
        {
            _fx.gameObject.SetActive(true);
            runningFxEnabled = true;
        }
    }

    public void RunningFxOff()
    {
        if(runningFxEnabled == true)
        {
            runningFxEnabled = false;
            _fx.Stop();
            _fx.gameObject.SetActive(false);
        }
    }

    void OnDisable()
    {
        if(_fx != null)
        {
            _fx.Stop();
        }
    }
}
