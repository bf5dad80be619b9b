/*
 * Runs start-up once from Setup, in a fixed order: stored user version check, core managers and
 * tweening, SDKs and ads, log level and frame rate, object pools, then the debug canvas. The pools
 * load prefabs through ResourceManager, so its initialization must come before CreateObjectPool.
 */
using PixelCrushers.DialogueSystem;
using Facebook.Unity;
using GameDataEditor;
using UberLogger;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class InitializationService : InitializationServiceBase
{
    public LogSeverity DebugLevel;

    private GoogleAnalyticsV4 _gav4;

    public override void Setup()
    {
        base.Setup();

        Initialize();
    }

    private void Initialize()
    {
        CheckAndUpdateVersion();
        InitializeEssential();
        InitializeOptional();
        SetupSystemVariable();
        CreateObjectPool();
        InstantiateDebugUI();
    }
    
    private void CheckAndUpdateVersion()
    {
        var userData = AutoSingletonManager<GDEHelper>.Instance.GetData<GDEUser_InfoData>(GDEItemKeys.User_Info_User);
        string beforeVersion = userData.version;
        // When a stored version exists and differs from this build's version, didRateApp is reset;
        // a first run with no stored version keeps the flag. The stored value must have three
        // dot-separated integers, or int.Parse throws. The version is then overwritten on every
        // run.
        string nowVersion = "1.3.2";
        
        // Version check
        if (string.IsNullOrEmpty(beforeVersion) == false && string.Equals(beforeVersion, nowVersion) == false)
        {
            string[] beforeVersionSplit = beforeVersion.Split('.');
            string[] nowVersionSplit = nowVersion.Split('.');

            int beforeMajor = int.Parse(beforeVersionSplit[0]);
            int beforeMinor = int.Parse(beforeVersionSplit[1]);
            int beforeRevision = int.Parse(beforeVersionSplit[2]);

            int nowMajor = int.Parse(nowVersionSplit[0]);
            int nowMinor = int.Parse(nowVersionSplit[1]);
            int nowRevision = int.Parse(nowVersionSplit[2]);

            if (nowMajor <= beforeMajor && nowMinor <= beforeMinor && nowRevision > beforeRevision)
            {
            }

            // The rating flag is reset only when the version changes.
            userData.didRateApp = false;
        }

        userData.version = nowVersion;
    }

    private void InitializeEssential()
    {
        // InitInstance runs only if no ResourceManager instance exists yet, so a repeated Setup
        // does not create another one.
        if (AutoSingletonManager<ResourceManager>.IsInit() == false)
        {
            AutoSingletonManager<ResourceManager>.InitInstance(true);
        }

        // Turns off tween recycling and safe mode and logs only errors.
        DOTween.Init(false, false, LogBehaviour.ErrorsOnly);
    }

    private void InitializeOptional()
    {
        InitializeFacebook();
        InitializeGoogleAnalytics();
        Publish(new AdInitCommand());
    }

    private void InitializeFacebook()
    {
        // initialize
        if (!FB.IsInitialized)
        {
            // FB.Init calls OnInitComplete when done, which activates the app; an SDK that is
            // already initialized is activated directly.
            FB.Init(OnInitComplete, OnHideUnity);
            
        }
        else
        {
            FB.ActivateApp();
        }
    }

    private void OnInitComplete () {
        // On Application Pause
        if (FB.IsInitialized) {
            FB.ActivateApp ();
        }
    }
    
    private void OnHideUnity (bool isGameShown) {
    }
    
    private void InitializeGoogleAnalytics()
    {
        // Instantiates the analytics prefab from Resources at ThirdParty/GAv4 and keeps its
        // component.
        GameObject gav4Path = Instantiate(Resources.Load<GameObject>("ThirdParty/GAv4"));
        _gav4 = gav4Path.GetComponent<GoogleAnalyticsV4>();
    }

    /// <summary>
    /// The Player prefab is loaded with CacheLifeTime.None and the NPC prefab with
    /// CacheLifeTime.All, each from the shared Characters/Parents folder.
    /// </summary>
    private void CreateObjectPool()
    {
        // 플레이어 오브젝트 풀 생성
        ObjectPoolingManager.Instance.CreatePool("Player", AutoSingletonManager<ResourceManager>.Instance.Load<GameObject>("OZ/Prefabs/Characters/Parents/", "Player", ResourceManager.CacheLifeTime.None), 1, 1, false);

        // NPC 오브젝트 풀 생성
        ObjectPoolingManager.Instance.CreatePool("NPC", AutoSingletonManager<ResourceManager>.Instance.Load<GameObject>("OZ/Prefabs/Characters/Parents/", "NPC", ResourceManager.CacheLifeTime.All), 15, 30, false);
    }

    // 전역 변수 설정
    // 로그레벨
    private void SetupSystemVariable()
    {
        UberLogger.Logger.Level = DebugLevel;

        // Caps the whole app at 30 frames per second.
        Application.targetFrameRate = 30;
    }

    /// <summary>
    /// 디버깅용 버튼들 뜨는 UI를 생성합니다.
    /// </summary>
    private void InstantiateDebugUI()
    {
        // Only debug builds create the canvas. The root-level name check stops a repeated Setup
        // from making a duplicate, and DontDestroyOnLoad keeps the canvas across scene loads.
        if (Debug.isDebugBuild && GameObject.Find("/DebugUICanvas") == null)
        {
            var DebugCanvas = Instantiate(Resources.Load<GameObject>("Debug/DebugUICanvas"));
            DontDestroyOnLoad(DebugCanvas);
        }
    }
}
