/*
 * On Awake, switches the Image to Filled and makes a button click destroy this GameObject
 * immediately.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class StretchedImageHandleScript : MonoBehaviour {

	public void Awake()
	{
		GetComponent<Image>().type = Image.Type.Filled;
		GetComponent<Button>().onClick.AddListener(ButtonPressed);
	}

	void ButtonPressed()
	{
		DestroyImmediate(gameObject);
	}
}
