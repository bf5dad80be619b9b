/*
 * While enabled, keeps the message and stack trace of the latest logged error or exception in
 * public fields; other log types are ignored.
 */
using UnityEngine;

public class GSExceptionHandler : MonoBehaviour
{

	public string con;
	public string stack;

	void OnEnable()
	{
		print("Enable");
		Application.logMessageReceived += HandleProcess;
	}

	void OnDisable()
	{
		print("Disable");
		Application.logMessageReceived -= HandleProcess;
	}

	void HandleProcess(string condition, string stackTrace, LogType type)
	{
		print("HandleProcess");
		switch (type)
		{
		case LogType.Error:
		case LogType.Exception:
			con = condition;
			stack = stackTrace;
			break;
		}
	}
}
