using UnityEngine;

/// <summary>
/// Camera moves of the field camera for directions, as plain state driven by the frame loop. Each
/// move runs over its time in Update and then sets its end flag:
/// - CameraFocusMove: moves ratio of the way (0..1, 1 = onto the point) from the camera to the
///   point and holds the camera fixed there; CameraFixRelease moves it back to where the fix began.
/// - CameraOneWayMove: moves onto the point and stays (no way back).
/// - CameraShaking: shakes around the current position with the x and y strengths.
/// - CameraZoom: moves the camera's orthographic size.
/// While no move runs and the camera is not fixed, it follows the player.
/// The camera keeps its own depth (z).
/// </summary>
public class CameraMoveController : MonoBehaviour
{
    public bool focusMoveEnd = true;
    public bool oneWayMoveEnd = true;
    public bool shakeEnd = true;
    public bool zoomEnd = true;
    /// <summary>True from a focus move until CameraFixRelease.</summary>
    public bool isFixed;

    private Camera _camera;
    private bool _moving;
    private Vector2 _moveFrom, _moveTo;
    private float _moveTime, _moveDuration;
    private Vector2 _fixOrigin;
    private float _fixDuration;

    private Vector2 _shakePower;
    private float _shakeTime, _shakeDuration, _shakeRepeat;
    private Vector3 _shakeOffset;

    private float _zoomFrom, _zoomTo, _zoomTime, _zoomDuration;

    private Camera Cam { get { return _camera != null ? _camera : (_camera = GetComponent<Camera>()); } }

    public void CameraFocusMove(float x, float y, float timeSec, float ratio)
    {
        Vector2 cur = transform.position;
        if (!isFixed)
            _fixOrigin = cur;
        isFixed = true;
        _fixDuration = timeSec;
        focusMoveEnd = false;
        StartMove(cur, Lerp2(cur, new Vector2(x, y), Mathf.Clamp01(ratio)), timeSec);
    }

    public void CameraOneWayMove(float x, float y, float timeSec)
    {
        oneWayMoveEnd = false;
        StartMove(transform.position, new Vector2(x, y), timeSec);
    }

    /// <summary>Ends the fix of a focus move: the camera goes back to where the fix began.</summary>
    public void CameraFixRelease()
    {
        if (!isFixed)
            return;
        isFixed = false;
        StartMove(transform.position, _fixOrigin, _fixDuration);
    }

    /// <summary>
    /// Shakes for duration seconds, swinging repeat times back and forth (at least once), with
    /// the x and y strengths; the camera ends where it was.
    /// </summary>
    public void CameraShaking(float powerX, float powerY, float duration, float repeat)
    {
        RemoveShakeOffset();
        _shakePower = new Vector2(powerX, powerY);
        _shakeDuration = duration;
        _shakeRepeat = Mathf.Max(1f, repeat);
        _shakeTime = 0f;
        shakeEnd = duration <= 0f;
    }

    public void CameraZoom(float size, float timeSec)
    {
        if (Cam == null)
        {
            zoomEnd = true;
            return;
        }
        _zoomFrom = Cam.orthographicSize;
        _zoomTo = size;
        _zoomDuration = timeSec;
        _zoomTime = 0f;
        zoomEnd = false;
        if (timeSec <= 0f)
        {
            Cam.orthographicSize = size;
            zoomEnd = true;
        }
    }

    private void StartMove(Vector2 from, Vector2 to, float duration)
    {
        _moveFrom = from;
        _moveTo = to;
        _moveDuration = duration;
        _moveTime = 0f;
        _moving = true;
        if (duration <= 0f)
            FinishMove();
    }

    private void FinishMove()
    {
        SetXY(_moveTo);
        _moving = false;
        focusMoveEnd = true;
        oneWayMoveEnd = true;
    }

    private static Vector2 Lerp2(Vector2 a, Vector2 b, float t)
    {
        return new Vector2(Mathf.Lerp(a.x, b.x, t), Mathf.Lerp(a.y, b.y, t));
    }

    private void SetXY(Vector2 xy)
    {
        transform.position = new Vector3(xy.x, xy.y, transform.position.z);
    }

    private void RemoveShakeOffset()
    {
        transform.position -= _shakeOffset;
        _shakeOffset = Vector3.zero;
    }

    private void Update()
    {
        float dt = Time.deltaTime;
        RemoveShakeOffset();
        if (_moving)
        {
            _moveTime += dt;
            float t = Mathf.Clamp01(_moveTime / _moveDuration);
            if (t >= 1f)
                FinishMove();
            else
                SetXY(Lerp2(_moveFrom, _moveTo, t));
        }
        else if (!isFixed)
        {
            GameObject player = GameObject.FindWithTag("Player");
            if (player != null)
                SetXY(player.transform.position);
        }
        if (!zoomEnd && Cam != null)
        {
            _zoomTime += dt;
            float t = Mathf.Clamp01(_zoomTime / _zoomDuration);
            Cam.orthographicSize = Mathf.Lerp(_zoomFrom, _zoomTo, t);
            if (t >= 1f) zoomEnd = true;
        }
        if (!shakeEnd)
        {
            _shakeTime += dt;
            float t = Mathf.Clamp01(_shakeTime / _shakeDuration);
            if (t >= 1f)
            {
                shakeEnd = true;
            }
            else
            {
                // Fades out towards the end so the camera settles where it was.
                float swing = Mathf.Sin(t * _shakeRepeat * 2f * Mathf.PI) * (1f - t);
                _shakeOffset = new Vector3(_shakePower.x * swing, _shakePower.y * swing, 0f);
                transform.position += _shakeOffset;
            }
        }
    }
}
