using UnityEngine;

/// <summary>
/// Scrolls a texture on one material by adding to its UV offset each frame.
/// </summary>
public class ScrollBehaviour : MonoBehaviour
{
    /// <summary>
    /// the material index in material list of the renderer component, often 0
    /// </summary>
    public int materialIndex;

    /// <summary>
    /// the speed of the scrolling
    /// </summary>
    public Vector2 uvAnimationRate = new Vector2(1.0f, 0.0f);

    /// <summary>
    ///  name of property like _MainTex
    /// </summary>
    public string textureName = "_MainTex";

    Vector2 uvOffset = Vector2.zero;

    void LateUpdate()
    {
        // Offset keeps growing while the renderer is hidden, so scrolling resumes where time alone
        // would place it.
        uvOffset += (uvAnimationRate * Time.deltaTime);
        if (GetComponent<Renderer>().enabled)
        {
            // The materials getter gives per-renderer material instances, leaving the shared
            // material unchanged.
            GetComponent<Renderer>().materials[materialIndex].SetTextureOffset(textureName, uvOffset);
        }
    }
}
