/*
 * Hides the TutorialArrowTrigger tutorial object when any 2D collider enters this trigger, and
 * removes this component whenever it is disabled.
 */
using UnityEngine;

public class TutorialArrowTriggerControl : MonoBehaviour {

	#region fields & properties
	private GameObject _tutorialArrow;

	#endregion

	#region Main Methods

	void OnDisable() 
	{
		Destroy(this);
	}

	void Awake() 
	{
		_tutorialArrow = MMTools.GetObject(MMObjectType.Tutorial, "TutorialArrowTrigger");
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		_tutorialArrow.SetActive(false);
	}
	#endregion
}
