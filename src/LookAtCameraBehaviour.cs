using UnityEngine;

/// <summary>
/// Turns to face the current camera around the vertical axis only, since its own height is used.
/// </summary>
public class LookAtCameraBehaviour : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        // Camera.current is null outside rendering callbacks, so in Update this often returns
        // early.
        if (Camera.current == null) return;

        transform.LookAt(new Vector3(Camera.current.transform.position.x, transform.position.y, Camera.current.transform.position.z));
    }
}
