using System;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Turns this object to face Target each frame; does nothing while Target is null.
/// </summary>
public class LookAtBehaviour : MonoBehaviour
{
    public Transform Target;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (Target != null)
        {
            transform.LookAt(Target);
        }
    }
}
