/*
 * Plays a full-screen illustration reveal. A ShowIllustCommand unlocks the illustration, finds the
 * matching IllustUI.illustList entry for its sprite and caption, and starts PlaySequence.
 * PlaySequence places the image at one of nine precomputed offsets, fades in the backdrop and
 * image together, then the caption text and background, waits a second and shows the close button.
 * Closing stops the reveal and fades everything out; after the fade it hides the panels, calls
 * OnSequenceEnd on the issuing command and clears IllustUI.IsActive. A UI depth entry is pushed
 * when a reveal starts and popped on close.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.Collections;
using uFrame.MVVM;

public class IllustUIView : IllustUIViewBase
{
	#region Variable declaration

	/// <summary>
	/// About 0.59, so the caption background fades in only to partial opacity.
	/// </summary>
	private const float _captionImageAlpha = 150f / 255f;

	private Canvas 			_canvas;

	private Button			_closeButton;

	private RectTransform 	_illustPanel;
	private RectTransform 	_imagePanel;
	private Image			_illustImage;
	private RectTransform  	_captionPanel;
	private Image			_captionImage;
	private TextMeshProUGUI _captionText;
	private RectTransform  	_backPanel;
	private Image			_backImage;

	/// <summary>
	/// Holds nine anchored positions: the centre plus eight edge and corner shifts, each half the
	/// size difference between image and canvas. For example, a 1600-wide image on a 1280-wide
	/// canvas gives shifts of ±160 on x. The sizes are read once in Awake.
	/// </summary>
	private Vector2[]		_points;

	private float			_screenWidth;
	private float			_screenHeight;
	private float			_imageWidth;
	private float			_imageHeight;

	private Coroutine		_animCoroutine;
	/// <summary>
	/// Holds the latest command; CloseSequence compares against it to tell whether a newer reveal
	/// has started during its fade-out.
	/// </summary>
	private ShowIllustCommand 	_commandSender;

	#endregion

	#region Unity Lifecycles

	public override void Bind()
	{
        base.Bind();

		this.BindButtonToHandler (_closeButton,OnCloseButtonClicked);
    }

	protected override void Awake()
	{
		base.Awake();

		// Get components
		_illustPanel = transform.Find ("IllustPanel").rectTransform();

		_imagePanel  = _illustPanel.FindChild("ImagePanel").rectTransform();
		_illustImage = _imagePanel.GetComponent<Image>();
		// Starts fully transparent so the image cannot appear before its fade-in.
		_illustImage.color = new Color (1,1,1,0);

		_canvas = _illustImage.canvas;

		_captionPanel = _illustPanel.FindChild("CaptionPanel").rectTransform();
		_captionImage = _captionPanel.GetComponent<Image>();
		_captionText  = _captionPanel.FindChild("TextBoundary/Text").GetComponent<TextMeshProUGUI>();

		_captionPanel.gameObject.SetActive(false);

		_backPanel 	 = _illustPanel.FindChild("BackPanel").rectTransform();
		_backImage	 = _backPanel.GetComponent<Image>();

		_backPanel.gameObject.SetActive(false);

		_closeButton = _illustPanel.FindChild("CloseButton").GetComponent<Button>();

		_closeButton.gameObject.SetActive(false);
		_imagePanel.gameObject.SetActive(false);

		_imageWidth  = _imagePanel.rectTransform().GetWidth();
		_imageHeight = _imagePanel.rectTransform().GetHeight();

		_screenWidth  = _canvas.rectTransform().GetWidth();
		_screenHeight = _canvas.rectTransform().GetHeight();

		// Make offset points
		float offsetX = (_imageWidth - _screenWidth) / 2f;
		float offsetY = -(_imageHeight - _screenHeight) / 2f;

		_points = new Vector2[9];
		// Middle
		_points[0]  = new Vector2(0f , 0f);
		// Top
		_points[1]  = new Vector2(0f , -offsetY);
		// Right
		_points[2]  = new Vector2(offsetX , -offsetY);
		// Right Middle
		_points[3]  = new Vector2(offsetX , 0f);
		// Right Bottom
		_points[4]  = new Vector2(offsetX , offsetY);
		// Bottom
		_points[5]  = new Vector2(0f , offsetY);
		// Left Bottom
		_points[6]  = new Vector2(-offsetX , offsetY);
		// Left Middle
		_points[7]  = new Vector2(-offsetX , 0f);
		// Left Top
		_points[8]  = new Vector2(-offsetX , -offsetY);

		_animCoroutine = null;

	}

	protected 	override void Initialize()
	{
		base.Initialize ();

		LocalizeUI ();
	}

	#endregion

	#region Written by user

	private void LocalizeUI()
	{
		AutoSingletonManager<ResourceManager>.Instance.SetTextStyleFromLocalization (_captionText, GameDataEditor.GDEItemKeys.Game_LocalizedTextStyle_LocalStyle_Illust_Caption);
	}

	public override void IsActiveChanged(bool active) 
	{
        base.IsActiveChanged(active);

        if (!IllustUI.IsUFrameBindingFinished)
            return;

        if(uiContainer != null)
            uiContainer.SetActive(active);
	}

	protected override void SubscribeEvent()
	{
		base.SubscribeEvent();

        this.OnEvent<LoadGDEDataCommand>().Subscribe(_ =>
        {
            ExecuteLoadIllustUI();
        }).DisposeWith(this);
        this.OnEvent<SaveGDEDataCommand>().Subscribe(_ =>
        {
            ExecuteSaveIllustUI();
        }).DisposeWith(this);
        this.OnEvent<ReloadGDEDataCommand>().Subscribe(_ =>
        {
            ExecuteReloadIllustUI();
        }).DisposeWith(this);

		this.OnEvent<ShowIllustCommand>().Subscribe (a=>
		{
			this.PlayIllustFx (a);
		}).DisposeWith(this);

		this.OnEvent<LanguageChangedEvent>().Subscribe(_ =>
		{
			LocalizeUI();
		}).DisposeWith(this);
	
	}

	/// <summary>
	/// The unlock happens before the lookup, so it runs even when no entry matches; _commandSender
	/// is also replaced either way. If a reveal is already running, only the sprite and caption are
	/// swapped and the running sequence continues with its own start position.
	/// </summary>
	public 	void PlayIllustFx(ShowIllustCommand command)
	{
		this.ExecuteUnlockIllust (command.illustId);
		
		_commandSender = command;

		string id = _commandSender.illustId;
		// Get typed illust data
		for(int i = 0; i < IllustUI.illustList.Count; ++i)
		{
			if(IllustUI.illustList[i].illustId == id)
			{				
				Sprite illustSprite = AutoSingletonManager<ResourceManager>.Instance.GetSpriteByGDEKey (IllustUI.illustList[i].imageFileNameKey, ResourceManager.CacheLifeTime.None);
				// Set image
				_illustImage.sprite = illustSprite;
				// Set caption
				_captionText.text = AutoSingletonManager<ResourceManager>.Instance.GetLocalizedText (IllustUI.illustList[i].captionKey);
				// Start animation
				if(null == _animCoroutine)
				{
					_animCoroutine = StartCoroutine (this.PlaySequence(IllustUI.illustList[i].moveSequence));
				}


				break;
			}
		}

 
	}

	/// <summary>
	/// Restores the start state for a reveal: transparent image, unit scale, centred position and a
	/// fully clear backdrop.
	/// </summary>
	public void SetToDefault()
	{
		_illustImage.color 						= new Color (1, 1, 1, 0);
		_imagePanel.transform.localScale 		= Vector3.one;
		_imagePanel.anchoredPosition 			= Vector2.zero;
		_backImage.color						= Color.clear;
	}
	
	private IEnumerator PlaySequence(string moveSequence)
	{
		var evt = new UIDepthChangeEvent (UIDepthChangeType.Push,OnCloseButtonClicked);
		//publish depth
		this.Publish (evt);
		
		SetToDefault ();

		IllustUI.IsActive = true;
		
		_backPanel.gameObject.SetActive (true);
		_imagePanel.gameObject.SetActive (true);

		// Subtracting 48 turns the first character '0' through '8' into an index, so "3" selects
		// _points[3], the right-middle offset. Any other first character, or an empty string,
		// falls outside the array and throws.
		_imagePanel.anchoredPosition = _points[moveSequence[0]-48];

		StartCoroutine (Fade (_backImage, true));
		// The backdrop fade runs alongside and is not awaited; both last one second, so they
		// finish together.
		yield return StartCoroutine (Fade (_illustImage, true));

		_captionPanel.gameObject.SetActive (true);

		StartCoroutine (Fade (_captionText, true));
		yield return StartCoroutine (Fade (_captionImage, true, _captionImageAlpha));

		yield return new WaitForSeconds (1f);

		_closeButton.gameObject.SetActive (true);

		_animCoroutine = null;
	}

	/// <summary>
	/// Changes only alpha, keeping the graphic's RGB, linearly over one second of scaled time.
	/// Alpha is written after each deltaTime is added, so with 0.25 s frames a full fade-in writes
	/// 0.25, 0.5, 0.75 and then 1. The final write is clamped to exactly the target. Progress
	/// pauses while Time.timeScale is zero.
	/// </summary>
	private IEnumerator Fade(Image img, bool fadeIn, float value = 1f)
	{
		const float DURATION = 1f;
		float elapsed = 0f;
		
		float from, to;
		if(fadeIn)
		{
			from = 0f;
			to = value;
		}
		else
		{
			from = value;
			to = 0f;
		}
		
		Color color = img.color;
		color.a = from;
		
		while(elapsed < DURATION)
		{
			elapsed += Time.deltaTime;
			float step = Mathf.Clamp(elapsed / DURATION, 0f, 1f);
			color.a = Mathf.Lerp(from, to, step);
			img.color = color;
			
			yield return null;
		}
	}
	
	/// <summary>
	/// Same timing and alpha rules as the Image overload, applied to TextMeshPro text colour.
	/// </summary>
	private IEnumerator Fade(TextMeshProUGUI text, bool fadeIn, float value = 1f)
	{
		const float DURATION = 1f;
		float elapsed = 0f;
		
		float from, to;
		if(fadeIn)
		{
			from = 0f;
			to = value;
		}
		else
		{
			from = value;
			to = 0f;
		}
		
		Color color = text.color;
		color.a = from;
		
		while(elapsed < DURATION)
		{
			elapsed += Time.deltaTime;
			float step = Mathf.Clamp(elapsed / DURATION, 0f, 1f);
			color.a = Mathf.Lerp(from, to, step);
			text.color = color;
			
			yield return null;
		}
	}
	
	/// <summary>
	/// The depth pop and hiding the close button happen immediately, before the fade-out ends, so
	/// the button cannot be pressed twice during the close.
	/// </summary>
	private void	OnCloseButtonClicked()
	{
		if(null != _animCoroutine)
		{
			StopCoroutine (_animCoroutine);
		}

		StartCoroutine (CloseSequence ());

		this.Publish (new UIDepthChangeEvent (UIDepthChangeType.Pop));

		_closeButton.gameObject.SetActive (false);

		_animCoroutine = null;
	}

	private IEnumerator CloseSequence()
	{
		// The command is captured now because a ShowIllustCommand arriving during the fade-out
		// replaces _commandSender.
		ShowIllustCommand sender = _commandSender;

		StartCoroutine (Fade (_backImage, false));
		StartCoroutine (Fade (_captionImage, false, _captionImageAlpha));
		StartCoroutine (Fade (_captionText, false));

		yield return StartCoroutine (Fade (_illustImage, false));

		// A newer command has taken over the panels; only end the command this close belonged to.
		if(null != _commandSender && sender != _commandSender)
		{
			// If the close came from a reveal without a command, there is nothing to end.
			if(null != sender)
			{
				sender.command.OnSequenceEnd ();
			}
			yield break;
		}

		_imagePanel.gameObject.SetActive (false);
		_captionPanel.gameObject.SetActive (false);
		_backPanel.gameObject.SetActive (false);

		// Clearing the reference after OnSequenceEnd keeps a later close from ending the same
		// command twice.
		if(null != _commandSender)
		{
			_commandSender.command.OnSequenceEnd ();	

			_commandSender = null;
		}
	
		// This is the only place the flag that PlaySequence set is cleared.
		IllustUI.IsActive = false;
	}


	#endregion
}
