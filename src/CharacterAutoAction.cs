/*
 * Drives a SmoothMoves bone-animated character each frame. It picks a facing index and a
 * horizontal mirror from how far the object moved since the last frame, then switches between walk
 * and idle clips that carry that index as a suffix. It also pushes a tint colour into the mesh,
 * and fades or hides it on request. Callers can play a one-off or looping clip with PlayAnimation,
 * which pauses the automatic walk/idle choice until the clip finishes. Callers can also fix the
 * facing with SetDirectionTo or SetCharacterDirection; the explicit index is kept for the frame in
 * which it was set.
 */
using UnityEngine;
using System.Collections;
using SmoothMoves;
using System.Text;

[RequireComponent(typeof(BoneAnimation))]
public class CharacterAutoAction : MonoBehaviour 
{
    public MMDirectionType directionType;

    public bool updateDirection;
    public bool updateAnimation;
    public bool updateColor;
    public int animIndex;
    public bool flipToRight;
    public bool minigameObject;

    [System.NonSerialized]
    public bool isHumanType;
    [System.NonSerialized]
    public string idleAnimClipName;
    [System.NonSerialized]
    public bool isDirectionChangeAvailable;
    [System.NonSerialized]
    public PolyNavObstacle polyNavObstacle;
    [System.NonSerialized]
    public bool animEnd;
    [System.NonSerialized]
    public bool fadeEnd;

    public Color wrappingColor = Color.white;

    private Vector3 _prevPos;
    private Vector3 _posDiff;
    /// <summary>
    /// Squared-distance cut-off for "moved" versus "standing": 0.0001 squared means a displacement
    /// of about 0.01 units per frame.
    /// </summary>
    private float _diffThreshold;

    private StringBuilder _animClipName = new StringBuilder();
    private BoneAnimation _boneAnim;
    private Coroutine _fadeCoroutine;
    private Coroutine _boneAnimCoroutine;
    /// <summary>
    /// Set true by Reset; while false, CheckAndUpdateDirection only records the position and never
    /// computes a facing.
    /// </summary>
    private bool _isInstantiate;
    private Transform _transform;
    private string _prevAnimationClipName;
    private string _curAnimationClipName;
    /// <summary>
    /// Set whenever a facing is chosen, and cleared at the end of CheckAndUpdateAnimation. While
    /// set, automatic direction tracking is skipped and the walk or idle clip name is rebuilt even
    /// if the same kind of clip is already playing.
    /// </summary>
    private bool _animIndexChanged;
    private bool _flipChanged;
    private Renderer _renderer;
    
    void Awake()
    {
        _boneAnim = GetComponent<BoneAnimation>();
        _renderer = GetComponent<Renderer>();
        polyNavObstacle = GetComponent<PolyNavObstacle>();

        // Minigame objects may turn on their own; for any other object, isDirectionChangeAvailable
        // stays false unless some other code sets it.
        if (minigameObject)
            isDirectionChangeAvailable = true;

        _transform = transform;
        _diffThreshold = 0.0001f;
        // Reset reads _transform, so it must be assigned first.
        Reset();
    }

    // Update is called once per frame
    void Update()
    {
        // Offscreen characters skip all per-frame work unless a colour change is pending, so fades
        // and SetVisible/SetInvisible still reach the mesh while it is offscreen.
        if (!_renderer.isVisible && !updateColor)
            return;
        
        // Check and Update Per Frame
        CheckAndUpdateColor();
        CheckAndUpdateDirection();
        CheckAndUpdateAnimation();
        // Recorded last, so that next frame's CalculateCharacterDirection measures exactly this
        // frame's movement.
        _prevPos = _transform.position;
    }

    void CheckAndUpdateColor()
    {
        if (updateColor)
        {
            _boneAnim.updateColors = true;
            _boneAnim.SetMeshColor(wrappingColor);
        }
        else
        {
            _boneAnim.updateColors = false;
        }

        // fadeEnd starts true, and Fade clears it only while a fade runs. Any other time, setting
        // updateColor pushes the colour for a single frame and is then switched off here.
        if (fadeEnd)
        {
            updateColor = false;
        }
    }

    void CheckAndUpdateDirection()
    {
        if (!_isInstantiate)
        {
            _prevPos = _transform.position;
        }
        else if(!_animIndexChanged && updateDirection)
        {
            CalculateCharacterDirection(_transform.position);
        }

        ApplyFlipToRight();

    }

    void CheckAndUpdateAnimation()
    {
        if (updateAnimation)
        {
            _prevAnimationClipName = _curAnimationClipName;
            if (_posDiff.sqrMagnitude > _diffThreshold) // Case that move
            {
                // A new walk name is built only when entering walking or when the facing changed.
                // For example, animIndex 3 gives "Walk_3". Otherwise the current name is kept, so
                // no string is allocated each frame.
                if (_prevAnimationClipName == null || !_prevAnimationClipName.Contains("Walk") || _animIndexChanged)
                {
                    _animClipName.Clear();
                    _animClipName.Append("Walk_");
                    _animClipName.Digits(animIndex);
                    _curAnimationClipName = _animClipName.ToString();
                }
            }
            else // Case that stand
            {
                // "Stand_1" contains "Stand", so standing still with an unchanged facing keeps the
                // existing idle clip.
                if (_prevAnimationClipName == null || !_prevAnimationClipName.Contains(idleAnimClipName) || _animIndexChanged)
                {
                    _animClipName.Clear();
                    _animClipName.Append(idleAnimClipName);

                    // Idle names without an underscore get the facing suffix ("Stand" with index 2
                    // becomes "Stand_2"). A name that already has one, such as "Stand_2", is used
                    // as is.
                    if (!idleAnimClipName.Contains("_"))
                    {
                        _animClipName.Append("_");
                        _animClipName.Digits(animIndex);
                    }
                    _curAnimationClipName = _animClipName.ToString();
                }
            }

            if (polyNavObstacle != null)
                polyNavObstacle.invertPolygon = flipToRight;

            // The clip is restarted only when it is not already playing; otherwise the walk cycle
            // would restart every frame.
            if(!_boneAnim.IsPlaying(_curAnimationClipName))
                StartCoroutine(PlayAnimClipLater(_curAnimationClipName));

            _animIndexChanged = false;
        }

    }

    void ApplyFlipToRight()
    {
        Vector3 localScale = Vector3.one;
        localScale.x = flipToRight ? -1 : 1;

        _transform.localScale = localScale;
    }

    /// <summary>
    /// Defers the switch to the end of the frame, after the current frame's animation update has
    /// run.
    /// </summary>
    IEnumerator PlayAnimClipLater(string clipName)
    {
        yield return new WaitForEndOfFrame();
        _boneAnim.Stop();
        _boneAnim.Play(clipName);
    }

    public void PlayAnimation(string animName, float duration = 2f, bool loop = false)
    {
        // -1 marks "no time limit"; PlayBoneAnim turns it into float.MaxValue.
        if (loop)
            duration = -1;
        else
        {
            ResourceManager rsManager = AutoSingletonManager<ResourceManager>.Instance;
            if (rsManager.animClipInfoDict.ContainsKey(animName))
            {
                // For a non-looping clip, a default duration registered in ResourceManager takes
                // precedence over the caller's duration.
                duration = rsManager.animClipInfoDict[animName].defaultDuration;
            }
        }

        if (_boneAnim.AnimationClipExists(animName))
        {
            flipToRight = false; // Not use flip when animName is fixed
        }
        else
        {
            // When no clip has the bare name, the direction suffix is appended (for example "Wave"
            // becomes "Wave_3"). If that clip is missing too, the request is silently dropped.
            animName = GetAnimNameIncludingAnimIndex(animName);
            if(!_boneAnim.AnimationClipExists(animName))
                return;
        }

        // Only one scripted clip runs at a time; a new request cancels the previous timer
        // coroutine before starting its own.
        if (_boneAnimCoroutine != null)
            StopCoroutine(_boneAnimCoroutine);
        _boneAnimCoroutine = StartCoroutine(PlayBoneAnim(animName, duration));
    }

    IEnumerator PlayBoneAnim(string animName, float duration)
    {
        if (duration < 0)
            duration = float.MaxValue;
        
        float elapsed = 0;
        animEnd = false;
        // Turns off the automatic walk/idle selection in Update so that it cannot replace the
        // scripted clip while it plays.
        updateAnimation = false;

        yield return new WaitForEndOfFrame();
        _boneAnim.Stop();
        _boneAnim.Play(animName);

        ApplyFlipToRight();
        // Ends when the clip stops by itself or when duration is exceeded, whichever comes first.
        // With an unlimited duration only the clip's own end stops it.
        while (_boneAnim.IsPlaying(animName))
        {
            elapsed += Time.deltaTime;
            if(elapsed > duration)
                break;
            yield return null;
        }

        yield return new WaitForEndOfFrame();
        _boneAnim.Stop();
        string idle = idleAnimClipName;

        // Falls back to the suffixed idle clip, for example "Stand" with animIndex 5 becomes
        // "Stand_5".
        if (!_boneAnim.AnimationClipExists(idle))
            idle = idle + "_" + animIndex;

        _boneAnim.Play(idle);

        updateAnimation = true;
        animEnd = true;
    }

    public void StopAnimation()
    {
        StartCoroutine(StopAnim());
    }

    /// <summary>
    /// Only restores the flags at the end of the frame, so that the next Update resumes automatic
    /// walk/idle selection; it does not stop a running PlayBoneAnim.
    /// </summary>
    public IEnumerator StopAnim()
    {
        yield return new WaitForEndOfFrame();
        updateAnimation = true;
        animEnd = true;
    }

    /// <summary>
    /// Yields the inner coroutine, so a caller that yields this waits for the whole fade. If a fade
    /// is already running it returns at once and changes nothing.
    /// </summary>
    public IEnumerator FadeIn(float duration = 1.5f)
    {
        if (_fadeCoroutine == null)
        {
            fadeEnd = false;
            yield return _fadeCoroutine = StartCoroutine(Fade(true, duration));
        }
    }

    public IEnumerator FadeOut(float duration = 1.5f)
    {
        if (_fadeCoroutine == null)
        {
            fadeEnd = false;
            yield return _fadeCoroutine = StartCoroutine(Fade(false, duration));
        }
    }

    /// <summary>
    /// Moves only the alpha of wrappingColor, from its current value to 1 or 0, keeping RGB. Update
    /// copies the colour to the mesh each frame because updateColor is true. For example, with
    /// duration 1.5 and an elapsed time of 0.75, step is 0.5 and alpha is halfway.
    /// </summary>
    IEnumerator Fade(bool fadeIn, float duration = 1.5f)
    {
        float elapsed = 0f;
        Color from = wrappingColor;
        Color to = from;
        to.a = fadeIn ? 1 : 0;
        updateColor = true;

        _boneAnim.updateColors = true;

        while (elapsed < duration)
        {
            elapsed += Time.deltaTime;
            float step = Mathf.Clamp(elapsed / duration, 0, 1f);
            wrappingColor = Color.Lerp(from, to, step);
            yield return null;
        }

        if (fadeIn)
            updateColor = false;

        _fadeCoroutine = null;
        fadeEnd = true;
    }

    public bool IsCoroutineRunning()
    {
        // Reports only the fade coroutine; a running PlayBoneAnim is not counted.
        if (_fadeCoroutine != null)
            return true;

        return false;
    }

    public void SetInvisible()
    {
        if (_fadeCoroutine != null)
        {
            StopCoroutine(_fadeCoroutine);
            _fadeCoroutine = null;
        }

        updateColor = true;
        wrappingColor = new Color(1, 1, 1, 0);
        _boneAnim.updateColors = true;
        // Applied to the mesh immediately, and once more by the next Update, before fadeEnd
        // switches updateColor off.
        _boneAnim.SetMeshColor(wrappingColor);
        fadeEnd = true;
    }

    public void SetVisible()
    {
        if (_fadeCoroutine != null)
        {
            StopCoroutine(_fadeCoroutine);
            _fadeCoroutine = null;
        }

        // Unlike SetInvisible, the mesh is not touched here; the white colour reaches it on the
        // next Update through updateColor.
        updateColor = true;
        wrappingColor = Color.white;
        fadeEnd = true;
    }

    public void CalculateCharacterDirection(Vector3 targetPos)
    {
        if (!isDirectionChangeAvailable)
            return;

        _animIndexChanged = false;

        // Measured from the position recorded at the end of the previous Update, so targetPos is
        // normally the current position.
        _posDiff = targetPos - _prevPos; // diff : target - source

        if (_posDiff.sqrMagnitude > _diffThreshold)
        {
            // angle -180 = 180
            // up standard
            float angle = Mathf.Atan2(_posDiff.x, _posDiff.y) * Mathf.Rad2Deg; 
            if (angle > 0)
            {
                flipToRight = true;
            }
            else
            {
                flipToRight = false;
            }

            if (directionType == MMDirectionType.Eight)
            {
                // Eight directions use indices 0 to 4, from down to up, with sideways in the
                // middle. For example, a diff of (1, 1) gives an angle of 45, so the index is 4 -
                // 1 = 3 with flip on; straight up gives 0, so the index is 4. Straight down and
                // straight up are symmetric, so they are never mirrored.
                animIndex = 4 - Mathf.RoundToInt(Mathf.Abs(angle) / 45f);
                if (animIndex == 0 || animIndex == 4)
                    flipToRight = false;
            } 
            else if (directionType == MMDirectionType.Four)
            {
                // Four directions keep two indices: 1 for sideways and downward motion (|angle|
                // above 89), and 3 for upward motion.
                if (Mathf.Abs(angle) > 89f)
                {
                    animIndex = 1;
                }
                else
                {
                    animIndex = 3;
                }
            }

            _animIndexChanged = true;            
        }
    }
    
    public void SetDirectionTo(Vector3 targetPos)
    {
        if (!isDirectionChangeAvailable)
            return;

        // Unlike CalculateCharacterDirection, this measures from the current position and has no
        // movement threshold. When targetPos equals the position, Atan2(0, 0) is 0, which counts
        // as facing up.
        Vector3 result = targetPos - transform.position; // diff : target - source

        float angle = Mathf.Atan2(result.x, result.y) * Mathf.Rad2Deg;
        if (angle > 0)
        {
            flipToRight = true;
        }
        else
        {
            flipToRight = false;
        }

        if (directionType == MMDirectionType.Eight)
        {
            animIndex = 4 - Mathf.RoundToInt(Mathf.Abs(angle) / 45f);
            if (animIndex == 0 || animIndex == 4)
                flipToRight = false;
        }
        else if (directionType == MMDirectionType.Four)
        {
            if (Mathf.Abs(angle) > 89f)
            {
                animIndex = 1;
            }
            else
            {
                animIndex = 3;
            }
        }

        _animIndexChanged = true;
        
    }

    public void SetCharacterDirection(ObjectDirection objectDirection)
    {
        int dir = (int)objectDirection;
        flipToRight = false;

        // Enum values above 4 are mirrored onto the left side with the flip set, for example 6
        // becomes 2 and 7 becomes 1.
        if (dir > 4)
        {
            flipToRight = true;
            dir = 8 - dir;
        }

        if (directionType == MMDirectionType.Two)
        {
            if (dir > 4)
            {
                animIndex = 7;
            }
            else
            {
                animIndex = 1;
            }
        }
        else if (directionType == MMDirectionType.Four)
        {
            if (dir > 2)
            {
                animIndex = 3;
            }
            else
            {
                animIndex = 1;

            }
        }
        else if (directionType == MMDirectionType.Eight)
        {
            // In eight-direction mode the (mirrored) enum value is used directly as the clip
            // index.
            animIndex = dir;
        }
        _animIndexChanged = true;
    }

    public string GetAnimNameIncludingAnimIndex(string animName)
    {
        if (_boneAnim.AnimationClipExists(animName))
            return animName;

        // Human clips may have fewer directions. "cross" collapses indices 1 to 3 into 2 and keeps
        // 0 and 4. "diagonal" maps above 2 to 3 and the rest to 1. "line" always uses suffix 1.
        // The clamping writes back into animIndex, so later walk and idle clips use the reduced
        // index too.
        if (isHumanType)
        {
            if (AutoSingletonManager<ResourceManager>.Instance.animClipInfoDict.ContainsKey(animName))
            {
                ResourceManager.AnimationClipInfo animClipInfo = AutoSingletonManager<ResourceManager>.Instance.animClipInfoDict[animName];
                if (animClipInfo.directionType == "cross")
                {
                    if (animIndex > 0 && animIndex < 4)
                        animIndex = 2;
                }
                else if (animClipInfo.directionType == "diagonal")
                {
                    if (animIndex > 2)
                        animIndex = 3;
                    else
                        animIndex = 1;
                }

                if(animClipInfo.directionType != "line")
                    animName = animName + "_" + animIndex;
                else
                    animName = animName + "_" + 1;
            }
            else
            {
                // A human clip with no ResourceManager entry yields null instead of a suffixed
                // name.
                return null;
            }
        }
        else
        {
            animName = animName + "_" + animIndex;
        }
        return animName;
    }

    public void Reset()
    {
        _fadeCoroutine = null;
        _prevPos = _transform.position;
        _posDiff = Vector3.zero;
        animIndex = 1;
        animEnd = true;
        fadeEnd = true;
        wrappingColor = Color.white;
        _isInstantiate = true;
        _animIndexChanged = false;
        // The idle base name has no underscore, so CheckAndUpdateAnimation appends the facing
        // index; _curAnimationClipName starts consistent with index 1.
        idleAnimClipName = "Stand";
        _curAnimationClipName = "Stand_1";
    }
}
