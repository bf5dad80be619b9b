/*
 * Makes UI raycasts hit this element only where the pointer lies inside its 2D collider, not
 * anywhere in its rectangle.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(RectTransform))]
[RequireComponent(typeof(Collider2D))]
public class Collider2DRaycastFilter : MonoBehaviour, ICanvasRaycastFilter{

	private Collider2D myCollider;
	private RectTransform rectTransform;

	void Awake()
	{
		myCollider = GetComponent<Collider2D>();
		rectTransform = GetComponent<RectTransform>();
	}

	public bool IsRaycastLocationValid(Vector2 screenPos, Camera eventCamera)
	{
		Vector3 worldPoint = Vector3.zero;
		var isInside = RectTransformUtility.ScreenPointToWorldPointInRectangle(
			rectTransform,
			screenPos,
			eventCamera,
			out worldPoint);
		if(isInside)
		{
			// Only tested when the screen point projected onto the rectangle's plane.
			isInside = myCollider.OverlapPoint(worldPoint);
		}
		return isInside;
	}
}
