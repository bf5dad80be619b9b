/*
 * Logs this object's name whenever a 3D collider enters or exits its trigger.
 */
using UnityEngine;

public class TestExam2 : MonoBehaviour {

	void OnTriggerEnter(Collider col)
	{
		Debug.Log("OnTriggerEnter - " + name);
	}

	void OnTriggerExit(Collider col)
	{
		Debug.Log("OnTriggerExit - " + name);
	}
}
