using System;
using UnityEngine;

/// <summary>
/// Trigger icon position for one ObjectStatus: the icon moves to (offSetX, offSetY) when the object is in objStatus.
/// </summary>
[Serializable]
public class TriggerIconOffsetInfo
{
    public ObjectStatus objStatus;
    public float offSetX;
    public float offSetY;
}
