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

    /// <summary>
    /// Places the box by the entry matching the status; false (the box unchanged) when no entry
    /// matches or there are none.
    /// </summary>
    public static bool Apply(BoxCollider2D box, TriggerBoxOffsetInfo[] infos, ObjectStatus status)
    {
        if (box == null || infos == null)
            return false;
        for (int i = 0; i < infos.Length; i++)
        {
            if (infos[i].objStatus != status)
                continue;
            box.offset = infos[i].offset;
            box.size = infos[i].size;
            box.transform.rotation = Quaternion.Euler(infos[i].rotation);
            return true;
        }
        return false;
    }
}
