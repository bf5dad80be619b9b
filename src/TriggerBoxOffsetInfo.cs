using System;
using UnityEngine;

/// <summary>
/// Trigger box shape for one ObjectStatus: the box collider takes offset, size and rotation when the object is in objStatus.
/// </summary>
[Serializable]
public class TriggerBoxOffsetInfo
{
    public ObjectStatus objStatus;
    public Vector2 offset;
    public Vector2 size;
    public Vector3 rotation;
}
