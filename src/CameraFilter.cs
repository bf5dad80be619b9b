using uFrame.Kernel;
using UniRx;
using UnityEngine;

/// <summary>
/// Screen filters of the field camera, as plain state driven by the frame loop: a full-screen
/// colour (gray is neutral, black hides the field), a corner (vignette) colour, and a focus
/// size (the radius of a focus fade). Each change moves its value over its duration in Update and
/// then sets its end flag; a zero duration applies at once. A CameraFilterCommand (the fade of a
/// scene change) sets the screen colour.
/// </summary>
public class CameraFilter : MonoBehaviour
{
    public Color filterColor = Color.gray;
    public Color cornerColor = Color.clear;
    public float focusSize;

    public bool filterEnd = true;
    public bool cornerEnd = true;
    public bool fadeEnd = true;

    private Color _filterFrom, _filterTo, _cornerFrom, _cornerTo;
    private float _focusFrom, _focusTo;
    private float _filterDuration, _filterTime, _cornerDuration, _cornerTime, _focusDuration, _focusTime;

    private void Start()
    {
        uFrameKernel.EventAggregator.GetEvent<CameraFilterCommand>().Subscribe(c => SetFilter(c.Color, c.Duration));
    }

    /// <summary>Sets the screen colour at once.</summary>
    public void SetFilter(Color color)
    {
        SetFilter(color, 0f);
    }

    /// <summary>Moves the screen colour to color over duration seconds; filterEnd is false until then.</summary>
    public void SetFilter(Color color, float duration)
    {
        Debug.Log("[camera] filter " + color + " over " + duration + "s");
        _filterFrom = filterColor;
        _filterTo = color;
        _filterDuration = duration;
        _filterTime = 0f;
        filterEnd = false;
        if (duration <= 0f)
        {
            filterColor = color;
            filterEnd = true;
        }
    }

    /// <summary>Moves the corner colour to color over duration seconds; cornerEnd is false until then.</summary>
    public void SetCorner(Color color, float duration)
    {
        _cornerFrom = cornerColor;
        _cornerTo = color;
        _cornerDuration = duration;
        _cornerTime = 0f;
        cornerEnd = false;
        if (duration <= 0f)
        {
            cornerColor = color;
            cornerEnd = true;
        }
    }

    /// <summary>Moves the focus size to size over duration seconds; fadeEnd is false until then.</summary>
    public void FocusFade(float size, float duration)
    {
        _focusFrom = focusSize;
        _focusTo = size;
        _focusDuration = duration;
        _focusTime = 0f;
        fadeEnd = false;
        if (duration <= 0f)
        {
            focusSize = size;
            fadeEnd = true;
        }
    }

    private void Update()
    {
        float dt = Time.deltaTime;
        if (!filterEnd)
        {
            _filterTime += dt;
            float t = Mathf.Clamp01(_filterTime / _filterDuration);
            filterColor = Color.Lerp(_filterFrom, _filterTo, t);
            if (t >= 1f) filterEnd = true;
        }
        if (!cornerEnd)
        {
            _cornerTime += dt;
            float t = Mathf.Clamp01(_cornerTime / _cornerDuration);
            cornerColor = Color.Lerp(_cornerFrom, _cornerTo, t);
            if (t >= 1f) cornerEnd = true;
        }
        if (!fadeEnd)
        {
            _focusTime += dt;
            float t = Mathf.Clamp01(_focusTime / _focusDuration);
            focusSize = Mathf.Lerp(_focusFrom, _focusTo, t);
            if (t >= 1f) fadeEnd = true;
        }
    }
}
