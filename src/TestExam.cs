/*
 * At Start, logs the layout values of this object's Image RectTransform (pivot, anchors, offsets,
 * rect bounds, size, position and scales), then moves it with SetPositionOfPivot.
 */
using UnityEngine;
using UnityEngine.UI;

public class TestExam : MonoBehaviour
{
    public Image img;


	void Awake()
	{
		img = GetComponent<Image>();
	}

	void Start ()
    {
		Debug.Log("pivot : " + img.rectTransform.pivot);
		Debug.Log("anchoredPosition : " + img.rectTransform.anchoredPosition);
		Debug.Log("anchoredPosition3D : " + img.rectTransform.anchoredPosition3D);
		Debug.Log("anchorMin : " + img.rectTransform.anchorMin);
		Debug.Log("anchorMax : " + img.rectTransform.anchorMax);
		Debug.Log("offsetMin : " + img.rectTransform.offsetMin);
		Debug.Log("offsetMax : " + img.rectTransform.offsetMax);

		// rect values are in the RectTransform's local space relative to its pivot, so
		// rect.position equals rect.min and differs from anchoredPosition.
		Debug.Log("rect.position : " + img.rectTransform.rect.position);
		Debug.Log("rect.center : " + img.rectTransform.rect.center);
		Debug.Log("rect.width : " + img.rectTransform.rect.width);
		Debug.Log("rect.height : " + img.rectTransform.rect.height);
		Debug.Log("rect.size : " + img.rectTransform.rect.size);
		// Reads sizeDelta from the RectTransform itself, which is the rect size minus the size of
		// the span between the anchors.
		Debug.Log("rect.sizeDelta : " + img.rectTransform.sizeDelta);
		Debug.Log("rect.x : " + img.rectTransform.rect.x);
		Debug.Log("rect.y : " + img.rectTransform.rect.y);
		Debug.Log("rect.min : " + img.rectTransform.rect.min);
		Debug.Log("rect.max : " + img.rectTransform.rect.max);
		Debug.Log("rect.xMin : " + img.rectTransform.rect.xMin);
		Debug.Log("rect.xMax : " + img.rectTransform.rect.xMax);
		Debug.Log("rect.yMin : " + img.rectTransform.rect.yMin);
		Debug.Log("rect.yMax : " + img.rectTransform.rect.yMax);


		Debug.Log("Position : " + img.rectTransform.localPosition);
		Debug.Log("localScale : " + img.rectTransform.localScale);
		Debug.Log("lossyScale : " + img.rectTransform.lossyScale);

		// Runs after all the logs, so the logged values describe the layout before this move.
		transform.rectTransform().SetPositionOfPivot(new Vector2(100, 50));
	}
}
