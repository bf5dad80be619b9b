/*
 * Hides the TutorialArrowSignKansasGrayPrairie tutorial object, fetched once in Awake through
 * MMTools, when any 2D collider enters this trigger.
 */
using UnityEngine;


public class TutorialArrowSignKansasGrayPrairieControl : MonoBehaviour {

	#region fields & properties
	private GameObject _tutorialArrow;

	#endregion

	#region Main Methods
	void Awake() 
	{
		_tutorialArrow = MMTools.GetObject(MMObjectType.Tutorial, "TutorialArrowSignKansasGrayPrairie");
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		_tutorialArrow.SetActive(false);
	}
	#endregion
}
