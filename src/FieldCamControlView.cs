/*
 * Drives the main camera for field scenes. Once the base Start coroutine finishes, it subscribes
 * to game events. On level start it picks a skybox material from field data, moves the camera to
 * the player and runs a black-then-gray filter sequence; on level end it sets a black filter.
 * Several events switch rendering off by setting the far clip plane to 0, and others restore it to
 * 1000. Rain is a prefab parented under this object whose emission rate is eased toward a target
 * by a coroutine.
 */
using System.Collections;
using UniRx;
using UnityEngine;

public class FieldCamControlView : FieldCamControlViewBase
{
	/// <summary>
	/// Seconds FieldOpenSequence keeps the black filter before switching it to gray.
	/// </summary>
	public const float timeWaitingFadeInAtFieldLoaded = 2.5f;

	private CameraFilter _cameraFilter;

	private Camera _camera;

	private Skybox _skybox;

	private Vector3 _camPosMin;

	private Vector3 _camPosMax;

	private Vector3 _backPosMin;

	private Vector3 _backPosMax;

	private Vector2 _step = default(Vector2);

	private GameObject _rainFx;

	private ParticleSystem _rainParticle;

	private ParticleSystem.EmissionModule _rainParticleEmitModule;

	/// <summary>
	/// Looked up lazily from the camera captured in Awake, so reading it before Awake throws on the
	/// null camera.
	/// </summary>
	public CameraFilter CameraFilter
	{
		get
		{
			if (_cameraFilter == null)
			{
				_cameraFilter = _camera.GetComponent<CameraFilter>();
			}
			return _cameraFilter;
		}
	}

	private void Awake()
	{
		_camera = Camera.main;
		_skybox = _camera.GetComponent<Skybox>();
		// Cleared so no background shows until SetupSkyBox assigns one for the loaded field.
		_skybox.material = null;
	}

	protected override IEnumerator Start()
	{
		// Events raised before the base Start coroutine completes are not handled, because the
		// subscriptions below only exist after it.
		yield return StartCoroutine(base.Start());
		this.OnEvent<LevelStartReadyEvent>().Where((LevelStartReadyEvent a) => a.State == LevelStartReadyEventState.Start).Subscribe(delegate(LevelStartReadyEvent e)
		{
			OnFieldLoaded(e);
		}).DisposeWith(this);
		this.OnEvent<LevelEndReadyEvent>().Where((LevelEndReadyEvent a) => a.State == LevelEndReadyEventState.End).Subscribe(delegate
		{
			OnFieldUnloaded();
		}).DisposeWith(this);
		// Opening the status or basket UI stops world rendering; the plane returns to 1000 when a
		// NewScreen popup closes or the main menu is reached.
		this.OnEvent<OpenStatusUICommand>().Subscribe(delegate
		{
			_camera.farClipPlane = 0f;
		}).DisposeWith(this);
		this.OnEvent<OpenBasketUICommand>().Subscribe(delegate
		{
			_camera.farClipPlane = 0f;
		}).DisposeWith(this);
		this.OnEvent<GameStatusChangedEvent>().Where((GameStatusChangedEvent a) => a.PrevStatus == GameStatus.Popup && a.PrevPopupType == OZPopupType.NewScreen).Subscribe(delegate
		{
			_camera.farClipPlane = 1000f;
		}).DisposeWith(this);
		this.OnEvent<GameStatusChangedEvent>().Where((GameStatusChangedEvent a) => a.Status == GameStatus.GameToMainMenu).Subscribe(delegate
		{
			_camera.farClipPlane = 0f;
			_skybox.enabled = false;
		}).DisposeWith(this);
		this.OnEvent<GameStatusChangedEvent>().Where((GameStatusChangedEvent a) => a.Status == GameStatus.MainMenu).Subscribe(delegate
		{
			_camera.farClipPlane = 1000f;
		}).DisposeWith(this);
	}

	private void OnFieldLoaded(LevelStartReadyEvent e)
	{
		string levelName = e.LevelScene.levelName;
		SetupSkyBox(levelName);
		GameObject player = MMTools.GetObject(MMObjectType.Character, "Player");
		if ((bool)player)
		{
			Vector3 vector = default(Vector3);
			Vector3 position = player.transform.position;
			// Only x and y follow the player, and the camera keeps its own z. If no player object
			// is found, the camera stays where it was.
			vector = new Vector3(position.x, player.transform.position.y, _camera.transform.position.z);
			_camera.transform.position = vector;
		}
		StartCoroutine(FieldOpenSequence());
		// StartCoroutine runs FieldOpenSequence synchronously up to its first yield, so the black
		// filter is already set when this forced render happens.
		Canvas.ForceUpdateCanvases();
		Camera.main.Render();
	}

	private void SetupSkyBox(string fieldName)
	{
		GDEHelper instance = AutoSingletonManager<GDEHelper>.Instance;
		System.Collections.Generic.List<string> keyList = null;
		// Every Game_FieldInfo entry is scanned. If several share the field name, the last one
		// wins. A background name matching none of the keywords leaves the skybox with no
		// material.
		GameDataEditor.GDEDataManager.GetAllDataKeysBySchema("Game_FieldInfo", out keyList);
		for (int i = 0; i < keyList.Count; i++)
		{
			GameDataEditor.GDEGame_FieldInfoData data = instance.GetData<GameDataEditor.GDEGame_FieldInfoData>(keyList[i]);
			if (data != null && data.fieldName == fieldName)
			{
				if (data.backgroundImage.Contains("Rock"))
				{
					_skybox.material = Resources.Load<Material>("OZ/SpriteSheet/Background/Background_Rock");
				}
				else if (data.backgroundImage.Contains("Kansas"))
				{
					_skybox.material = Resources.Load<Material>("OZ/SpriteSheet/Background/Background_Kansas");
				}
				else if (data.backgroundImage.Contains("Glassland"))
				{
					_skybox.material = Resources.Load<Material>("OZ/SpriteSheet/Background/Background_Grassland");
				}
				else if (data.backgroundImage.Contains("Forest"))
				{
					_skybox.material = Resources.Load<Material>("OZ/SpriteSheet/Background/Background_Forest");
				}
				else if (data.backgroundImage.Contains("Desert"))
				{
					_skybox.material = Resources.Load<Material>("OZ/SpriteSheet/Background/Background_Desert");
				}
				else if (data.backgroundImage.Contains("City"))
				{
					_skybox.material = Resources.Load<Material>("OZ/SpriteSheet/Background/Background_City");
				}
				else
				{
					_skybox.material = null;
				}
			}
		}
		// Enabled even when no entry matched, in which case the material stays as it was.
		_skybox.enabled = true;
	}

	private IEnumerator FieldOpenSequence()
	{
		CameraFilter.SetFilter(Color.black);
		yield return new WaitForSeconds(timeWaitingFadeInAtFieldLoaded);
		CameraFilter.SetFilter(Color.gray, 1f);
	}

	private void OnFieldUnloaded()
	{
		CameraFilter.SetFilter(Color.black, 0.5f);
	}

	private Vector2 InverseLerp(Vector3 min, Vector3 max, Vector3 value)
	{
		Vector2 result = default(Vector2);
		result.x = Mathf.InverseLerp(min.x, max.x, value.x);
		result.y = Mathf.InverseLerp(min.y, max.y, value.y);
		return result;
	}

	public void SetRainFxToCamera()
	{
		// Rebuilds if either reference is missing. Emission starts at 0, so rain only appears
		// through RainControl. If the prefab fails to load, nothing is created.
		if (!(_rainFx != null) || !(_rainParticle != null))
		{
			GameObject gameObject = Resources.Load<GameObject>("DirectionFx/FieldFx_Rain_TinStory");
			if (!(gameObject == null))
			{
				_rainFx = Object.Instantiate(gameObject);
				_rainFx.transform.SetParent(base.transform);
				_rainFx.transform.localPosition = Vector3.zero;
				_rainParticle = _rainFx.transform.Find("Rain").GetComponent<ParticleSystem>();
				_rainParticleEmitModule = _rainParticle.emission;
				_rainParticleEmitModule.rate = new ParticleSystem.MinMaxCurve(0f);
			}
		}
	}

	public void ClearRainFx()
	{
		// Nulling the particle makes the next RainControl call instantiate a fresh prefab.
		_rainParticle = null;
		Object.Destroy(_rainFx);
	}

	public void RainControl(int emitCount, float duration)
	{
		if (_rainParticle == null)
		{
			SetRainFxToCamera();
		}
		if (!(_rainParticle == null))
		{
			// The current constant rate is truncated to an int as the start value. Overlapping
			// calls run separate coroutines that all write the same emission module.
			int constant = (int)_rainParticleEmitModule.rate.constant;
			StartCoroutine(RainEmitControl(constant, emitCount, duration));
		}
	}

	private IEnumerator RainEmitControl(int from, int to, float duration)
	{
		float elapsedTime = 0f;
		// A zero duration becomes float.Epsilon so the division stays defined, and the first frame
		// then jumps straight to the target. Example: from 0 to 100 over 2 seconds gives a rate of
		// 25 after 0.5 seconds.
		if (duration == 0f)
		{
			duration = float.Epsilon;
		}
		while (elapsedTime < duration)
		{
			elapsedTime += Time.deltaTime;
			_rainParticleEmitModule.rate = new ParticleSystem.MinMaxCurve(Mathf.Lerp(from, to, Mathf.Clamp01(elapsedTime / duration)));
			yield return null;
		}
		_rainParticleEmitModule.rate = new ParticleSystem.MinMaxCurve(to);
	}
}
