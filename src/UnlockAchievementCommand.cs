/*
 * A partial command pairing an achievement id string with a float percentage; no range is enforced
 * here, so the scale is set by the sender.
 */
using UnityEngine;
using uFrame.MVVM;
using ozlib;
using uFrame.Kernel;
using UniRx;
using UnityEngine.Events;

//@Command
public partial class UnlockAchievementCommand : UnlockAchievementCommandBase
{

}

public class UnlockAchievementCommandBase
{
	private string _AchievementID;
	
	public string AchievementID
	{
		get { return _AchievementID; }
		set { _AchievementID = value; }
	}
	
	private float _Percentage;
	
	public float Percentage
	{
		get { return _Percentage; }
		set { _Percentage = value; }
	}
}
