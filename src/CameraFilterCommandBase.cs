using UnityEngine;

public class CameraFilterCommandBase
{
    #region 필드
    /// <summary>
    /// Flashing 할 컬러
    /// </summary>
    private Color	_Color;

    /// <summary>
    /// Flashing Duration
    /// </summary>
    private float	_Duration;
    #endregion // 필드

    #region 프로퍼티
    /// <summary>
    /// Flashing 할 컬러
    /// </summary>
    public Color Color
    {
        // The color used for the flash.
        get { return _Color; }
        set { _Color = value; }
    }

    /// <summary>
    /// Flashing Duration
    /// </summary>
    public float Duration
    {
        // Flash length, kept as a plain float with no range check.
        get { return _Duration; }
        set { _Duration = value; }
    }
    #endregion // 프로퍼티
}
