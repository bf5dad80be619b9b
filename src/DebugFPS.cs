/*
 * Writes an approximate frame rate to this object's Text each second, as the frames counted since
 * the last update.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DebugFPS : MonoBehaviour {
	
	Text _text;

	void Awake () {
		
		_text = GetComponent<Text> ();
		
	}
	
	void Start () {
		
		StartCoroutine(ShowFPS ());
	}

	IEnumerator ShowFPS () {

		float prevFPS = 0;

		while (true) {
			
			yield return new WaitForSeconds (1);
			
			// The first reading also counts the frames rendered before the coroutine started.
			_text.text = string.Format ("FPS : {0:0.00}", Time.frameCount - prevFPS);
			prevFPS = Time.frameCount;

		}

	}

}
