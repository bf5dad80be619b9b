/*
 * Awake only assigns two local variables and has no other effect.
 */
using UnityEngine;

public class ExampleClass : MonoBehaviour
{

	private void Awake()
	{
		var go1 = gameObject;

		GameObject go2 = null;
	}
}
