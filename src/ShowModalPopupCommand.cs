/*
 * A partial command describing a modal popup: a header sprite key, header and description text,
 * and up to three buttons (yes, a second yes, and no), each with its own label and UnityAction
 * callback. The yes button can also take a sprite key. Any callback or string left unset is null.
 */
using UnityEngine;
using uFrame.MVVM;
using ozlib;
using uFrame.Kernel;
using UniRx;

//@Command
public partial class ShowModalPopupCommand : ShowModalPopupCommandBase
{
}

public class ShowModalPopupCommandBase
{
	private string _headerImgSpriteKey;
	
	public string headerImgSpriteKey
	{
		get { return _headerImgSpriteKey; }
		set { _headerImgSpriteKey = value; }
	}
	
	private string _header;
	
	public string header
	{
		get { return _header; }
		set { _header = value; }
	}
	
	private string _description;
	
	public string description
	{
		get { return _description; }
		set { _description = value; }
	}
	
	private UnityEngine.Events.UnityAction _yesCallback;
	
	public UnityEngine.Events.UnityAction yesCallback
	{
		get { return _yesCallback; }
		set { _yesCallback = value; }
	}
	
	/// <summary>
	/// A second affirmative callback, paired with yes2Description rather than yesDescription.
	/// </summary>
	private UnityEngine.Events.UnityAction _yes2Callback;
	
	public UnityEngine.Events.UnityAction yes2Callback
	{
		get { return _yes2Callback; }
		set { _yes2Callback = value; }
	}
	
	private UnityEngine.Events.UnityAction _noCallback;
	
	public UnityEngine.Events.UnityAction noCallback
	{
		get { return _noCallback; }
		set { _noCallback = value; }
	}
	
	private string _yesDescription;
	
	public string yesDescription
	{
		get { return _yesDescription; }
		set { _yesDescription = value; }
	}
	
	private string _yes2Description;
	
	public string yes2Description
	{
		get { return _yes2Description; }
		set { _yes2Description = value; }
	}
	
	private string _noDescription;
	
	public string noDescription
	{
		get { return _noDescription; }
		set { _noDescription = value; }
	}
	
	private string _yesBtnImgSpriteKey;
	
	public string yesBtnImgSpriteKey
	{
		get { return _yesBtnImgSpriteKey; }
		set { _yesBtnImgSpriteKey = value; }
	}
	
	/// <summary>
	/// Defaults to false; what it changes is decided by whatever handles the popup.
	/// </summary>
	private bool _forceYes;
	
	public bool forceYes
	{
		get { return _forceYes; }
		set { _forceYes = value; }
	}
}
