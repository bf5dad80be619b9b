/*
 * Plays three layers of music (field, event and stone), each made of one looping background clip
 * plus a set of ambient clips fired at random intervals, and also plays one-shot sound effects.
 * Start creates three AudioSources routed to mixer groups, loads the play-point tables and
 * subscribes to level, UI and refresh events. Set*Music resolves a play point to clips and raises
 * needRefresh. RefreshMusic then fades out through the mute snapshot, stops, restarts with the
 * highest layer that has content (stone, then event, then field) and fades back in. Volume changes
 * write mixer parameters in decibels.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.Audio;
using PixelCrushers.DialogueSystem;
using UniRx;

public class GameSoundService : GameSoundServiceBase
{
    /// <summary>
    /// Must contain the groups DirectionSource/Music/BGM, DirectionSource/Music/BGM_env and
    /// DirectionSource/SFX, because Start takes the first match of each; SetVolume writes this
    /// mixer's exposed parameters by name.
    /// </summary>
    public AudioMixer mixer;
    /// <summary>
    /// Target of FadeIn and UIDisplayOff.
    /// </summary>
    public AudioMixerSnapshot snapshotDefault;
    /// <summary>
    /// Target of FadeOut; a fade is a snapshot transition, so the AudioSources keep playing until
    /// Stop is called.
    /// </summary>
    public AudioMixerSnapshot snapshotMute;
    public AudioMixerSnapshot snapshotOnUI;

    // 페이드 인, 아웃 시간
    private const float _defaultFadeOutDuration = 1.5f;
    private const float _defaultFadeInDuration = 1.0f;

    public enum PlayingSoundLayer
    {
        NONE = 0,
        FIELD = 1,
        EVENT = 2,
        STONE = 3,
    }

    // 자동 재생 여부
    private bool isPlaying;

    // 음원 리프레시 필요 여부
    // true  : Fade Out -> Setting -> Resetting -> Fade In
    // false : Nothing
    private bool needRefresh;

    /// <summary>
    /// False while a RefreshMusicSequence coroutine is running, so outside callers can poll it to
    /// wait for a music change to finish.
    /// </summary>
    [HideInInspector]
    public bool setMusicEnd = true;
    /// <summary>
    /// Cleared when a timed volume change starts and set again when SetVolumeWithDuration finishes
    /// its ramp.
    /// </summary>
    [HideInInspector]
    public bool setVolumeEnd = true;

    /// <summary>
    /// Raised before a load and lowered at its end; RefreshMusicSequence waits while either flag is
    /// up. Loads here are synchronous, so both flags are normally already down by then.
    /// </summary>
    private bool bgmLoading;
    private bool envBgmLoading;

    // 배경음
    private AudioSource _bgm;
    /// <summary>
    /// Every ambient slot plays through this one source with PlayOneShot, so stopping it cuts all
    /// ambient sounds at once.
    /// </summary>
    private AudioSource _envBgm;
    private AudioSource _soundEffect;

    #region Music Reference
    // BGM Reference
    public enum SoundLayer
    {
        FIELD = 0,
        EVENT,
        STONE
    }

    // 개별 리소스 레퍼런스
    private AudioClip _fieldBgmClip;
    /// <summary>
    /// Parallel to _fieldEnvBgmInfoList: info entry i holds the min (x) and max (y) delay in
    /// seconds for clip i. The event and stone pairs follow the same rule.
    /// </summary>
    private List<AudioClip> _fieldEnvBgmList;
    private List<Vector2> _fieldEnvBgmInfoList;

    private AudioClip _eventBgmClip;
    private List<AudioClip> _eventEnvBgmList;
    private List<Vector2> _eventEnvBgmInfoList;

    private AudioClip _stoneBgmClip;
    private List<AudioClip> _stoneEnvBgmList;
    private List<Vector2> _stoneEnvBgmInfoList;

    // 레이어별 동시재생을 위해 Env Bgm 배열로 변경.
    private Coroutine[] _envBgmPlayer;
    #endregion


    #region Dictionary BGM
    // ex ) 여기서 <Key = PlayPoint, Value = FileName> 쌍을 정의해놓고 가져다 쓴다.
    private Dictionary<string, string> _bgmFile;
    /// <summary>
    /// Maps a play point to every ambient entry that shares it, whereas _bgmFile keeps a single
    /// clip name per play point.
    /// </summary>
    private Dictionary<string, List<EnvBGM>> _envBgmFile;
    #endregion

    // 필드 진입 시 세팅될 디폴트 음악
    private struct EnvBGM
    {
        public string fileName;
        public float loopDelayMin, loopDelayMax;
    }
    private struct FieldMuiscInfo
    {
        public string defaultPlayPoint;     // 디폴트 PlayPoint
        public string alterPlayPoint;       // 이벤트 조건에 의해 변경될 PlayPoint;
        public string alterPlayCondition;   // 변경될 조건
    }
    /// <summary>
    /// Keyed by level name; OnFieldLoaded uses it to choose which play point a level starts with.
    /// </summary>
    private Dictionary<string, FieldMuiscInfo> _fieldDefaultMusic;

    // 자주 쓰이는 SE클립 캐싱
    private Dictionary<string, AudioClip> _sfxCache;

    // Strign.Concat을 StringBuilder로 대신해보자
    private StringBuilder sb;

    // 서비스
    protected override IEnumerator Start()
    {
        // Waits for the base Start coroutine to complete before any source is created or any event
        // is subscribed.
        yield return StartCoroutine(base.Start());

        sb = new StringBuilder();

        _bgm = gameObject.AddComponent<AudioSource>();
        // Index 0 throws if the mixer has no group at this path. Only the BGM source loops;
        // ambient clips and effects are one-shots.
        _bgm.outputAudioMixerGroup = mixer.FindMatchingGroups("DirectionSource/Music/BGM")[0];
        _bgm.loop = true;

        _envBgm = gameObject.AddComponent<AudioSource>();
        _envBgm.outputAudioMixerGroup = mixer.FindMatchingGroups("DirectionSource/Music/BGM_env")[0];

        _soundEffect = gameObject.AddComponent<AudioSource>();
        _soundEffect.outputAudioMixerGroup = mixer.FindMatchingGroups("DirectionSource/SFX")[0];

        _fieldEnvBgmList = new List<AudioClip>();
        _eventEnvBgmList = new List<AudioClip>();
        _stoneEnvBgmList = new List<AudioClip>();

        _fieldEnvBgmInfoList = new List<Vector2>();
        _eventEnvBgmInfoList = new List<Vector2>();
        _stoneEnvBgmInfoList = new List<Vector2>();

        // One coroutine slot per ambient entry of the active layer; PlayEnvBGM starts at most this
        // many.
        _envBgmPlayer = new Coroutine[5];
        for (int i = 0; i < _envBgmPlayer.Length; ++i)
        {
            _envBgmPlayer[i] = null;
        }

        _bgmFile = new Dictionary<string, string>();
        _envBgmFile = new Dictionary<string, List<EnvBGM>>();

        _fieldDefaultMusic = new Dictionary<string, FieldMuiscInfo>();

        _sfxCache = new Dictionary<string, AudioClip>();

        // Runs after the dictionaries above are created, because LoadSoundData clears and then
        // fills them.
        LoadSoundData();

        isPlaying = false;
        needRefresh = false;
        bgmLoading = false;
        envBgmLoading = false;

        // Level start picks and plays the level's default music; level end clears the field layer
        // and fades out.
        OnEvent<LevelStartReadyEvent>()
            .Where(a => a.State == LevelStartReadyEventState.Start)
            .Subscribe(a => OnFieldLoaded(a));

        OnEvent<LevelEndReadyEvent>()
            .Where(a => a.State == LevelEndReadyEventState.Start)
            .Subscribe(a => OnFieldUnloaded(a));

        OnEvent<UIEnabledEvent>()
            .Subscribe(_ => UIDisplayOn());

        OnEvent<UIDisabledEvent>()
            .Subscribe(_ => UIDisplayOff());

        // A RefreshMusicCommand passes its own fade wait times into RefreshMusicSequence.
        OnEvent<RefreshMusicCommand>()
            .Subscribe(a => RefreshMusic(a));
    }

    // 이벤트 핸들러 받기
    public override void SetMusicCommandHandler(SetMusicCommand data)
    {
        base.SetMusicCommandHandler(data);

        // Any other category is ignored once the base handler has run. The chosen layer is only
        // staged here, and the sound changes only when RefreshMusic runs.
        if (data.Category == "field")
        {
            SetFieldMusic(data.PlayPoint);
        }
        else if (data.Category == "event")
        {
            SetEventMusic(data.PlayPoint);
        }
        else if (data.Category == "stone")
        {
            SetStoneMusic(data.PlayPoint);
        }
    }

    public override void ClearMusicCommandHandler(ClearMusicCommand data)
    {
        base.ClearMusicCommandHandler(data);

        if (data.Category == "field")
        {
            ClearFieldMusic();
        }
        else if (data.Category == "event")
        {
            ClearEventMusic();
        }
        else if (data.Category == "stone")
        {
            ClearStoneMusic();
        }
        else if (data.Category == "all")
        {
            // 'all' clears the three layers. As on the set path, the sources keep playing until a
            // refresh runs.
            ClearAllMusic();
        }
    }

    public override void PlayEffectSoundHandler(PlayEffectSound data)
    {
        base.PlayEffectSoundHandler(data);

        // The name is looked up as the data row 'SE_' + name inside PlaySoundEffect.
        PlaySoundEffect(data.soundName);
    }

    public override void SetVolumeCommandHandler(SetVolumeCommand data)
    {
        base.SetVolumeCommandHandler(data);

        // Volume is on a 0 to 10 scale; SetVolume converts it to decibels.
        SetVolume(data.ChannelName, data.Volume, data.Duration);
    }

    // 이벤트
    // 1. Field에서 벗어나면 음악 끄기
    // 2. Field에 진입하면 음악 초기세팅
    private void OnFieldLoaded(LevelStartReadyEvent e)
    {
        var currnetLevel = e.LevelScene.levelName;

        // 기본음악 재생하기
        if (_fieldDefaultMusic.ContainsKey(currnetLevel))
        {
            var playPoint = _fieldDefaultMusic[currnetLevel].defaultPlayPoint;
            if(_fieldDefaultMusic[currnetLevel].alterPlayCondition != null)
            {
                // The condition is evaluated as a Dialogue System Lua expression by prefixing
                // 'return'. For example, the condition 'x == 1' becomes 'return x == 1', and a
                // true result swaps in alterPlayPoint.
                var script = sb.Clear().Append("return ").Append(_fieldDefaultMusic[currnetLevel].alterPlayCondition).ToString();
                Debug.Log(script + "/ result : " + Lua.Run(script).AsString);
                if (Lua.Run(script).AsBool)
                {
                    playPoint = _fieldDefaultMusic[currnetLevel].alterPlayPoint;
                }
            }

            // Stages the field music and then starts a refresh, which plays it because needRefresh
            // was just raised. A level with no entry in _fieldDefaultMusic leaves the music
            // untouched.
            SetFieldMusic(playPoint);
            RefreshMusic();
        }
    }

    private void OnFieldUnloaded(LevelEndReadyEvent e)
    {
       // Only the field layer is emptied, but StopWithFade then silences both sources after the
       // fade, even if an event or stone layer is still loaded.
       ClearFieldMusic();
       StopWithFade();
    }

    public void LoadSoundData()
    {
        // 데이터 리스트 초기화 ( 데이터 리로드 할 때 남아있는 데이터 제거용)
        _bgmFile.Clear();

        // 데이터 테이블 파싱
        List<string> keys;
        // When Game_BGM has several rows with the same play point, the first row read is kept and
        // later rows are skipped.
        GameDataEditor.GDEDataManager.GetAllDataKeysBySchema("Game_BGM", out keys);
        for (int i = 0; i < keys.Count; ++i)
        {
            var data = AutoSingletonManager<GDEHelper>.Instance.GetData<GameDataEditor.GDEGame_BGMData>(keys[i]);
            if (_bgmFile.ContainsKey(data.playPoint))
            {
                continue;
            }
            _bgmFile.Add(data.playPoint, data.soundName);
        }

        // Ambient rows that share a play point are grouped into one list in read order. PlayEnvBGM
        // also uses this order for its slots.
        _envBgmFile.Clear();
        GameDataEditor.GDEDataManager.GetAllDataKeysBySchema("Game_EnvBGM", out keys);
        for (int i = 0; i < keys.Count; ++i)
        {
            GameDataEditor.GDEGame_EnvBGMData data = AutoSingletonManager<GDEHelper>.Instance.GetData<GameDataEditor.GDEGame_EnvBGMData>(keys[i]);
            EnvBGM bgm;
            bgm.fileName = data.soundName;
            bgm.loopDelayMin = data.loopDelayMin;
            bgm.loopDelayMax = data.loopDelayMax;

            if (_envBgmFile.ContainsKey(data.playPoint))
            {
                _envBgmFile[data.playPoint].Add(bgm);   
            }
            else
            {
                _envBgmFile.Add(data.playPoint, new List<EnvBGM>());
                _envBgmFile[data.playPoint].Add(bgm);
            }
        }

        _fieldDefaultMusic.Clear();
        GameDataEditor.GDEDataManager.GetAllDataKeysBySchema("Game_FieldInfo", out keys);
        for (int i = 0; i < keys.Count; ++i)
        {
            GameDataEditor.GDEGame_FieldInfoData data = AutoSingletonManager<GDEHelper>.Instance.GetData<GameDataEditor.GDEGame_FieldInfoData>(keys[i]);
            FieldMuiscInfo info;
            info.defaultPlayPoint = data.defaultPlayPoint;
            info.alterPlayPoint = data.alterPlayPoint;
            info.alterPlayCondition = data.alterPlayCondition;

            // Dictionary.Add throws ArgumentException if two field rows have the same field name,
            // unlike the BGM table, which skips duplicates.
            _fieldDefaultMusic.Add(data.fieldName, info);
        }
    }

    public void SetVolume(string channelName, float volume, float duration)
    {
        // The value is clamped to 0–10 and mapped through a fourth root. For example, 10 gives
        // 1·80−80 = 0 dB and 0 gives −80 dB. 5 gives 0.5^0.25 ≈ 0.841, which is about −12.7 dB.
        volume = Mathf.Clamp(volume, 0f, 10f);
        // 0 ~ 10 사이의 값을 0 ~ 1로 바꾸고 네제곱근으로 보정해서 -80~0 dB로 반환
        // AudioMixer에선 dB로 조정됨.
        volume = Mathf.Sqrt(Mathf.Sqrt(volume / 10f)) * 80f - 80f;
        Debug.Log(volume);

        // A duration under float.Epsilon, including zero or a negative value, sets the value at
        // once. SetFloat returns false when the mixer has no exposed parameter of that name, and
        // the value is then left as it was.
        if (duration < float.Epsilon)
        {
            bool result = mixer.SetFloat(channelName, volume);
            if (!result)
            {
                return;
            }
        }
        else
        {
            setVolumeEnd = false;
            StartCoroutine(SetVolumeWithDuration(channelName, volume, duration));
        }
    }

    /// <summary>
    /// Ramps from the parameter's current value to the target with SmoothStep, one step per frame.
    /// For example, from −80 to 0 over 2 s, the fraction 0.5 at 1 s gives −40 dB. SmoothStep clamps
    /// t to 1, so an overshooting last frame lands exactly on the target.
    /// </summary>
    public IEnumerator SetVolumeWithDuration(string channelName, float volume, float duration)
    {
        float elapsed = 0f;
        float from;
        bool result = mixer.GetFloat(channelName, out from);
        float to = volume;

        if (!result)
        {
            yield break;
        }

        while (elapsed < duration)
        {
            elapsed += Time.deltaTime;
            float value = Mathf.SmoothStep(from, to, elapsed / duration);
            mixer.SetFloat(channelName, value);
            yield return null;
        }

        setVolumeEnd = true;
    }

    /// <summary>
    /// setMusicEnd is cleared before the coroutine starts, so a caller polling it sees false even
    /// before the first frame.
    /// </summary>
    public void RefreshMusic(RefreshMusicCommand cmd = null)
    {
        setMusicEnd = false;

        StartCoroutine(RefreshMusicSequence(cmd));
    }

    // 음악 리프레쉬
    public IEnumerator RefreshMusicSequence(RefreshMusicCommand cmd = null)
    {
        // Waits for pending clip loads so that Play reads the filled layer fields.
        while (bgmLoading)
        {
            yield return null;
        }

        while (envBgmLoading)
        {
            yield return null;
        }

        // Without a pending change, the sequence only restores setMusicEnd and leaves playback
        // alone.
        if (needRefresh)
        {
            // Logic
            // 1. 재생중이면 Fade Out 한다.
            if (isPlaying)
            {
                // The mute transition always uses the default fade-out time. The wait that follows
                // uses the command's fadeOutDuration when a command is given.
                FadeOut(_defaultFadeOutDuration);

                if (cmd != null)
                {
                    yield return new WaitForSeconds(cmd.fadeOutDuration);
                }
                else
                {
                    yield return new WaitForSeconds(_defaultFadeOutDuration);
                }

                Stop();
            }

            // 2. bgm 재시작
            Play();
            // Play, just above, runs even when nothing was playing, so a layer staged during
            // silence starts. If every layer is empty, Play calls Stop instead. The default
            // snapshot then lifts the mute left by FadeOut.
            FadeIn(_defaultFadeInDuration);

            if (cmd != null)
            {
                yield return new WaitForSeconds(cmd.fadeInDuration);
            }
            else
            {
                yield return new WaitForSeconds(_defaultFadeInDuration);
            }

            needRefresh = false;
        }      
        setMusicEnd = true;
    }

    // Music clip setting
    public void SetFieldMusic(string playPoint)
    {
        // Replaces the field layer's clip and ambient list; the change is heard only after
        // RefreshMusic runs.
        SetFieldBGM(playPoint);
        SetFieldEnvBGM(playPoint);

        // 2. refresh 플래그 체크
        needRefresh = true;
    }

    public void SetEventMusic(string playPoint)
    {
        SetEventBGM(playPoint);
        SetEventEnvBGM(playPoint);

        needRefresh = true;
    }

    public void SetStoneMusic(string playPoint)
    {
        SetStoneBGM(playPoint);
        SetStoneEnvBGM(playPoint);

        needRefresh = true;
    }

    /// <summary>
    /// Clearing raises needRefresh only if the layer had content, so clearing an empty layer makes
    /// a later refresh do nothing.
    /// </summary>
    public void ClearFieldMusic()
    {
        ClearFieldBGM();
        ClearFieldEnvBGM();
    }

    public void ClearEventMusic()
    {
        ClearEventBGM();
        ClearEventEnvBGM();
    }

    public void ClearStoneMusic()
    {
        ClearStoneBGM();
        ClearStoneEnvBGM();
    }

    public void ClearAllMusic()
    {
        ClearFieldBGM();
        ClearFieldEnvBGM();

        ClearEventBGM();
        ClearEventEnvBGM();

        ClearStoneBGM();
        ClearStoneEnvBGM();
    }

    // 음악 리스트 재생
    public void Play()
    {
        // Both calls run before the test, so ambient playback starts even when the BGM side
        // succeeds.
        var _bgmSuc = PlayBGM();
        var _envBgmSuc = PlayEnvBGM();
        if (_bgmSuc || _envBgmSuc)
        {
            isPlaying = true;
        }
        else
        {
            // Neither source found content, so both are stopped and isPlaying is cleared.
            Stop();
        }
    }

    public void Stop()
    {
        StopBGM();
        StopEnvBGM();

        isPlaying = false;
    }

    public void StopWithFade()
    {
        // Fades to the mute snapshot and stops both sources once the default fade time has passed.
        StartCoroutine(StopWithFadeSequence());
    }

    private IEnumerator StopWithFadeSequence()
    {
        FadeOut(_defaultFadeOutDuration);
        yield return new WaitForSeconds(_defaultFadeOutDuration);

        Stop();
    }

    /// <summary>
    /// A layer counts as active if it has a BGM clip or any ambient clip. So a higher layer with
    /// only ambient clips assigns a null clip, and the BGM of lower layers goes silent. For
    /// example, if stone has ambient only and field has a clip, _bgm.clip becomes null.
    /// </summary>
    public bool PlayBGM()
    {
        // 음원이 할당되었는지 체크
        if (_stoneBgmClip != null || _stoneEnvBgmList.Count > 0)
        {
            _bgm.clip = _stoneBgmClip;
        }
        else if (_eventBgmClip != null || _eventEnvBgmList.Count > 0)
        {
            _bgm.clip = _eventBgmClip;
        }
        else if (_fieldBgmClip != null || _fieldEnvBgmList.Count > 0)
        {
            _bgm.clip = _fieldBgmClip;
        }
        else
        {
            return false;
        }

        _bgm.Play();
        return true;
    }

    public void StopBGM()
    {
        _bgm.Stop();
    }

    /// <summary>
    /// Uses the same priority test as PlayBGM, so both sources always choose the same layer.
    /// </summary>
    public bool PlayEnvBGM()
    {
        List<AudioClip> tempClips = new List<AudioClip>();
        List<Vector2> tempInfo = new List<Vector2>();

        if (_stoneBgmClip != null || _stoneEnvBgmList.Count > 0)
        {
            tempClips = _stoneEnvBgmList;
            tempInfo = _stoneEnvBgmInfoList;
        }
        else if (_eventBgmClip != null || _eventEnvBgmList.Count > 0)
        {
            tempClips = _eventEnvBgmList;
            tempInfo = _eventEnvBgmInfoList;
        }
        else if (_fieldBgmClip != null || _fieldEnvBgmList.Count > 0)
        {
            tempClips = _fieldEnvBgmList;
            tempInfo = _fieldEnvBgmInfoList;
        }
        else
        {
            return false;
        }

        // env_bgm은 항상 초기화하고 체킹이 필요함
        for (int i = 0; i < _envBgmPlayer.Length; ++i)
        {
            // Every slot is stopped and cleared before the new set starts, so repeated Play calls
            // do not stack ambient loops.
            if (_envBgmPlayer[i] != null)
            {
                StopCoroutine(_envBgmPlayer[i]);
            }
            _envBgmPlayer[i] = null;
        }

        // The player array has 5 slots, so a play point with more than 5 env entries only runs
        // the first 5 here.
        for(int i = 0; i < Mathf.Min(tempClips.Count, _envBgmPlayer.Length); ++i)
        {
            // tempInfo[i] pairs with tempClips[i] because LoadEnvBgm adds to both lists together.
            _envBgmPlayer[i] = StartCoroutine(EnvBGMPlayer(tempClips[i], tempInfo[i]));
        }

        return true;
    }

    public void StopEnvBGM()
    {
        // Stopping the shared source cuts every ambient one-shot in progress; the coroutines are
        // then stopped so that no new one fires.
        _envBgm.Stop();

        for (int i = 0; i < _envBgmPlayer.Length; ++i)
        {
            if (_envBgmPlayer[i] != null)
            {
                StopCoroutine(_envBgmPlayer[i]);
                _envBgmPlayer[i] = null;
            }
        }
    }

    /// <summary>
    /// A (0,0) delay range means the entry never plays. Otherwise each loop waits a random time
    /// between x and y seconds and fires the clip once. For example, (5, 10) plays the clip every 5
    /// to 10 seconds, and plays overlap when the clip is longer than the wait.
    /// </summary>
    public IEnumerator EnvBGMPlayer(AudioClip clip, Vector2 randomRange)
    {
        if (randomRange[0] == 0 && randomRange[1] == 0) yield break;

        while (true)
        {
            yield return new WaitForSeconds(Random.Range(randomRange[0], randomRange[1]));
            _envBgm.PlayOneShot(clip);
        }
    }

    /// <summary>
    /// The clip is cleared first, so an unknown play point or the 'empty' file name leaves the
    /// field layer without BGM. Paths are Resources paths under BGM/.
    /// </summary>
    public void SetFieldBGM(string playPoint)
    {
        _fieldBgmClip = null;

        if (_bgmFile.ContainsKey(playPoint))
        {
            if(_bgmFile[playPoint] == "empty")
            {
                return;
            }

            var path = sb.Clear().Append("BGM/").Append(_bgmFile[playPoint]).ToString();
            bgmLoading = true;
            LoadBgm(path, SoundLayer.FIELD);
        }
    }

    public void SetEventBGM(string playPoint)
    {
        _eventBgmClip = null;

        if (_bgmFile.ContainsKey(playPoint))
        {
            if (_bgmFile[playPoint] == "empty")
            {
                return;
            }

            var path = sb.Clear().Append("BGM/").Append(_bgmFile[playPoint]).ToString();
            bgmLoading = true;
            LoadBgm(path, SoundLayer.EVENT);
        }
    }


    public void SetStoneBGM(string playPoint)
    {
        _stoneBgmClip = null;

        if (_bgmFile.ContainsKey(playPoint))
        {
            if (_bgmFile[playPoint] == "empty")
            {
                return;
            }

            var path = sb.Clear().Append("BGM/").Append(_bgmFile[playPoint]).ToString();
            bgmLoading = true;
            LoadBgm(path, SoundLayer.STONE);
        }
    }

    // 음악파일 가져오기
    private void LoadBgm(string path, SoundLayer layer)
    {
        // Resources.Load returns null when no asset exists at the path, so a bad name also leaves
        // the layer without BGM. Because loading is synchronous, bgmLoading is lowered before the
        // Set* caller returns.
        var audioClip = Resources.Load<AudioClip>(path);

        // bgmType에 따르 리소스 할당
        switch (layer)
        {
            case SoundLayer.FIELD:
                _fieldBgmClip = audioClip;
                break;
            case SoundLayer.EVENT:
                _eventBgmClip = audioClip;
                break;
            case SoundLayer.STONE:
                _stoneBgmClip = audioClip;
                break;
        }

        bgmLoading = false;
    }

    public void ClearFieldBGM()
    {
        if (_fieldBgmClip != null)
        {
            needRefresh = true;
        }

        _fieldBgmClip = null;
    }

    public void ClearEventBGM()
    {
        if (_eventBgmClip != null)
        {
            needRefresh = true;
        }

        _eventBgmClip = null;
    }

    public void ClearStoneBGM()
    {
        if (_stoneBgmClip != null)
        {
            needRefresh = true;
        }

        _stoneBgmClip = null;
    }
 
    /// <summary>
    /// Unlike SetFieldBGM, an unknown play point leaves the previous ambient list in place instead
    /// of emptying it.
    /// </summary>
    public void SetFieldEnvBGM(string playPoint)
    {
        if (_envBgmFile.ContainsKey(playPoint))
        {
            envBgmLoading = true;
            LoadEnvBgm(_envBgmFile[playPoint], _fieldEnvBgmList, _fieldEnvBgmInfoList);
        }
    }

    public void SetEventEnvBGM(string playPoint)
    {
        if (_envBgmFile.ContainsKey(playPoint))
        {
            envBgmLoading = true;
            LoadEnvBgm(_envBgmFile[playPoint], _eventEnvBgmList, _eventEnvBgmInfoList);
        }
    }

    public void SetStoneEnvBGM(string playPoint)
    {
        if (_envBgmFile.ContainsKey(playPoint))
        {
            envBgmLoading = true;
            LoadEnvBgm(_envBgmFile[playPoint], _stoneEnvBgmList, _stoneEnvBgmInfoList);
        }
    }


    // 음악파일 가져오기
    private void LoadEnvBgm(List<EnvBGM> pathList, List<AudioClip> audioClipList, List<Vector2> audioClipDelayList)
    {
        // 배열 초기화
        audioClipList.Clear();
        audioClipDelayList.Clear();

        for (int i = 0; i < pathList.Count; ++i)
        {
            var envData = pathList[i];
            // 'empty' entries are dropped, so the list can be shorter than the table rows. A
            // missing asset still adds a null clip with its delay, which keeps the two lists the
            // same length.
            if(envData.fileName == "empty")
            {
                continue;
            }

            var path = sb.Clear().Append("SFX/").Append(envData.fileName).ToString();

            AudioClip audioClip = Resources.Load<AudioClip>(path);
            audioClipList.Add(audioClip);
            audioClipDelayList.Add(new Vector2(envData.loopDelayMin, envData.loopDelayMax));
        }

        envBgmLoading = false;
    }

    public void ClearFieldEnvBGM()
    {
        if (_fieldEnvBgmList.Count > 0)
        {
            needRefresh = true;
        }
            
        _fieldEnvBgmList.Clear();
        _fieldEnvBgmInfoList.Clear();
    }

    public void ClearEventEnvBGM()
    {
        if (_eventEnvBgmList.Count > 0)
        {
            needRefresh = true;
        }

        _eventEnvBgmList.Clear();
        _eventEnvBgmInfoList.Clear();
    }

    public void ClearStoneEnvBGM()
    {
        if (_stoneEnvBgmList.Count > 0)
        {
            needRefresh = true;
        }

        _stoneEnvBgmList.Clear();
        _stoneEnvBgmInfoList.Clear();
    }

    /// <summary>
    /// On first use, the method reads row 'SE_' + name, loads SFX/ plus soundName from Resources
    /// and caches the clip under the bare name; later calls play from the cache. If the row or the
    /// asset is missing, nothing plays and nothing is cached, so the lookup repeats on the next
    /// call.
    /// </summary>
    public void PlaySoundEffect(string name)
    {
        if (_sfxCache.ContainsKey(name))
        {
            _soundEffect.PlayOneShot(_sfxCache[name]);
        }
        else
        {
            GameDataEditor.GDEGame_SoundEffectData data = AutoSingletonManager<GDEHelper>.Instance.GetData<GameDataEditor.GDEGame_SoundEffectData>("SE_" + name);

            if (data != null)
            {
                var path = sb.Clear().Append("SFX/").Append(data.soundName).ToString();
                AudioClip audioClip = Resources.Load<AudioClip>(path);

                if (audioClip != null)
                {
                    _sfxCache.Add(name, audioClip);
                    _soundEffect.PlayOneShot(audioClip);
                }
            }
        }
    }

    public void StopSoundEffect()
    {
        // Halts the one-shots currently playing on the effect source.
        _soundEffect.Stop();
    }

    public void UIDisplayOn()
    {
        // A half-second transition to the UI snapshot. It replaces whatever snapshot was active,
        // including the mute used during fades.
        snapshotOnUI.TransitionTo(0.5f);
    }

    public void UIDisplayOff()
    {
        snapshotDefault.TransitionTo(0.5f);
    }

    public void FadeOut(float duration)
    {
        // Only starts the transition; callers wait out the duration themselves before stopping
        // sources.
        snapshotMute.TransitionTo(duration);
    }

    public void FadeIn(float duration)
    {
        snapshotDefault.TransitionTo(duration);
    }
}
