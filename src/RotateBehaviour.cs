using UnityEngine;

/// <summary>
/// Spins by RotationAmount degrees per second around the local axes.
/// </summary>
public class RotateBehaviour : MonoBehaviour
{
    public Vector3 RotationAmount;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(RotationAmount * Time.deltaTime);
    }
}
