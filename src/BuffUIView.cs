/*
 * Drives the on-screen navigation needles and the player's speed and effects while a timed buff is
 * active. View-model events start, pause or stop the buff: ActivateBuff stores the mode and end
 * time. SetBuffUIActive then starts or stops the single BuffUpdate coroutine. Once a second that
 * coroutine asks GetNavigationTargets for targets and reapplies speed and effects, and every frame
 * it points one needle child per target. Targets come from lists rebuilt on level start and on
 * commands: trigger objects of unassigned quests whose Lua start conditions hold, the current
 * quest's next stone or a portal chosen by field name, and available gallery objects, of which
 * only the nearest is used. The target, cachedTarget and triggerObjectTarget lists are shared
 * between these steps, and a level exit or the end of the buff hides the needles and turns the
 * player effects off.
 */
using uFrame.Kernel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UniRx;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;
using PixelCrushers.DialogueSystem;
using PixelCrushers.DialogueSystem.UnityGUI;
using GameDataEditor;
using Prime31.ZestKit;

public class BuffUIView : BuffUIViewBase
{
    /// <summary>
    /// Injected under the "GameManager" key; read only in FindNextStone, for the current quest's
    /// completed entry count.
    /// </summary>
    [uFrame.IOC.Inject("GameManager")]public GameManagerViewModel gameManager;
    /// <summary>
    /// Looked up through MMTools by the methods below whenever it is still null.
    /// </summary>
    public GameObject player;
    /// <summary>
    /// Reassigned once a second by BuffUpdate from GetNavigationTargets, so it may be the same list
    /// object as cachedTarget or triggerObjectTarget, or a fresh list; null means there is no
    /// target.
    /// </summary>
    public List<GameObject> target;                                         //Currently Active Navigation Targets
    /// <summary>
    /// Reused result list: GetStoneObject and FindNearestGalleryObject clear it on each call and
    /// return it, so a caller has to take what it needs before the next call.
    /// </summary>
    public List<GameObject> cachedTarget;                                   //Cached Search Results
    public List<GameObject> triggerObjectTarget;                            //Event Trigger Object for Stone Navigation

    private List<GameObject> _galleryObjectList;                            //Field Gallery Object Navigation

    private const float _defaultPlayerSpeed = 2.5f;
    /// <summary>
    /// Assigned to the agent's maxSpeed in MoveSpeed mode; PlayerFxOff compares against this exact
    /// value to tell a buffed speed from the character's own.
    /// </summary>
    private const float _buffedPlayerSpeed = 3.3f;
    /// <summary>
    /// Targets closer than this in the XY plane get a needle shorter than _needleMaxHeight, scaled
    /// linearly up from _needleMinHeight.
    /// </summary>
    private const float _distanceThreshold = 4.0f;
    private const float _needleMaxHeight = 300.0f;
    private const float _needleMinHeight = 0;

    private RunningFxController _fxController;
    /// <summary>
    /// Container whose children are the needles; after sorting, child i points at the i-th nearest
    /// target.
    /// </summary>
    private RectTransform _needles;

    private Vector2 _screenCenterPos;
    /// <summary>
    /// Needle scale for straight up or down directions; left and right use _scaleMax, with a blend
    /// in between.
    /// </summary>
    private Vector3 _scaleMin;
    private Vector3 _scaleMax;

    private bool _updateTarget;
    /// <summary>
    /// A wall-clock end time compared with DateTime.Now, so changing Time.timeScale does not
    /// stretch or shorten the buff.
    /// </summary>
    private DateTime _buffEndDateTime;
    private BuffType _buffMode;

    private Image _buffDurationUICooldownImage;
    private Coroutine _updateCoroutine;

    /// <summary>
    /// Set when a level exit finishes and cleared when the next level start finishes; while it is
    /// set, GameStateChanged keeps the UI hidden.
    /// </summary>
    private bool _isLevelChanging;

    /// <summary>
    /// Shared builder for Lua field names and scripts; each use clears it first.
    /// </summary>
    private StringBuilder _sb;

    private AnalyticsBasketUseEvent _analyticsBasketUseEvent;
    private AnalyticsBasketStoneNavUseEvent _analyticsBaskeyStoneNavUseEvent;

    protected override IEnumerator Start()
    {
        // Waits for the base view setup before creating the lists that the event handlers and
        // BuffUpdate read.
        yield return StartCoroutine(base.Start());

        _sb = new StringBuilder();
        cachedTarget = new List<GameObject>();
        triggerObjectTarget = new List<GameObject>();
        _galleryObjectList = new List<GameObject>();

        _needles = uiContainer.transform.rectTransform();

        _scaleMin = new Vector3(1.0f, 0.66f, 1.0f);
        _scaleMax = new Vector3(1.0f, 1.0f, 1.0f);

        // Needle positions are offsets from this center, which is computed once here.
        _screenCenterPos = new Vector2(Screen.width / 2, Screen.height / 2);
        target = null;
        _updateTarget = false;
        _buffMode = BuffType.NoBuff;
        _buffEndDateTime = DateTime.Now;
        // In a Unity UI hierarchy the first sibling is drawn beneath the others; ActivateBuff
        // moves the view here again.
        transform.SetAsFirstSibling();
        BuffUI.IsActive = false;

        _analyticsBasketUseEvent = new AnalyticsBasketUseEvent();
        _analyticsBaskeyStoneNavUseEvent = new AnalyticsBasketStoneNavUseEvent();

        // InitEventNavigator runs one frame later; if no dialogue manager exists yet, it leaves
        // _questList null and RefreshEventTriggerObjectList retries.
        yield return null;

        InitEventNavigator();
    }

    /// <summary>
    /// Use this to subscribe to events from the view-model.
    /// </summary>
    protected override void SubscribeEvent()
    {
        base.SubscribeEvent();
        //Buff Acquired Event
        this.OnEvent<ActivateBuffCommand>().Subscribe(c =>
        {
            ActivateBuff(c);
        }).DisposeWith(this);

        this.OnEvent<GameStatusChangedEvent>().Subscribe(c =>
        {
            GameStateChanged(c);
        }).DisposeWith(this);

        // Level load finished: the flag is cleared first so the UI may show, the lists are rebuilt
        // for the new level, and then a set buff resumes.
        this.OnEvent<LevelStartReadyEvent>()
            .Where(a => a.State == LevelStartReadyEventState.End)
            .Subscribe(cmd =>
        {
            _isLevelChanging = false;
            RefreshNavigationObjectList();
            SetBuffUIActive(true);
        }).DisposeWith(this);

        // Level exit finished: the flag keeps GameStateChanged from showing the UI during the
        // transition, and the old level's objects are dropped.
        this.OnEvent<LevelEndReadyEvent>()
            .Where(a => a.State == LevelEndReadyEventState.End)
            .Subscribe(cmd =>
        {
            _isLevelChanging = true;
            ClearNavigationObjcetList();
            SetBuffUIActive(false);
        }).DisposeWith(this);

        this.OnEvent<RefreshNavTargetCommand>().Subscribe(c =>
        {
            RefreshEventTriggerObjectList();
        }).DisposeWith(this);

        // Answered through RefreshGalleryObjectList, which publishes an
        // InformGalleryObjectExistCommand saying whether any gallery object is available.
        this.OnEvent<RequestGalleryObjectExistCommand>().Subscribe(c =>
        {
            RefreshGalleryObjectList();
        }).DisposeWith(this);
    }

    private void ActivateBuff(ActivateBuffCommand cmd)
    {
        // Mode and end time are stored before the NoBuff check, so a NoBuff command also
        // overwrites the end time.
        _buffMode = cmd.buffType;
        _buffEndDateTime = cmd.duration;

        if (cmd.buffType == BuffType.NoBuff)
        {
            DeactivateBuff();
            return;
        }

        // Lists are rebuilt before the loop starts so that the first one-second tick sees current
        // targets.
        RefreshNavigationObjectList();

        transform.SetAsFirstSibling();

        // Every activation other than NoBuff is reported; the stone navigator also reports the
        // LastQuestEvent Lua variable.
        Publish(_analyticsBasketUseEvent);
        if (_buffMode == BuffType.StoneNavigator)
        {
            _analyticsBaskeyStoneNavUseEvent.LastQuestFullName = DialogueLua.GetVariable("LastQuestEvent").AsString;
            Publish(_analyticsBaskeyStoneNavUseEvent);
        }

        // All effects go on at once here. BuffUpdate's first one-second tick then narrows them to
        // the mode through UpdatePlayerSpeedAndFx, and only that tick applies the MoveSpeed speed.
        PlayerFxOn();

        SetBuffUIActive(true);
    }

    private void DeactivateBuff()
    {
        _buffMode = BuffType.NoBuff;
        SetBuffUIActive(false);

        // This also republishes whether the current level has any available gallery object.
        RefreshGalleryObjectList();
    }

    private void GameStateChanged(GameStatusChangedEvent evt)
    {
        // Showing while the mode is NoBuff still falls into SetBuffUIActive's hide branch, so this
        // only resumes a buff that is set.
        if (evt.Status == GameStatus.Normal && !_isLevelChanging)
        {
            SetBuffUIActive(true);
        }
        else
        {
            SetBuffUIActive(false);
        }
    }

    private void SetBuffUIActive(bool activate)
    {
        // Only one BuffUpdate runs, because a restart stops the old one first. Every other case
        // stops the loop and hides needles and effects; _buffMode is left unchanged, so a later
        // call with true resumes the buff.
        if (_buffMode != BuffType.NoBuff && activate == true)
        {
            if (_updateCoroutine != null)
            {
                StopCoroutine(_updateCoroutine);
            }

            _updateCoroutine = StartCoroutine(BuffUpdate());
        }
        else
        {
            if (_updateCoroutine != null)
            {
                StopCoroutine(_updateCoroutine);
            }
            BuffUpdateEnd();
        }
    }

    private IEnumerator BuffUpdate()
    {
        // Targets and effects are refreshed once per second, and needles are redrawn every frame.
        // Subtracting rather than zeroing keeps the remainder, e.g. 1.01 s elapsed leaves 0.01 s
        // toward the next tick.
        float elapsedTime = 0.0f;
        float updateDuration = 1.0f;

        if (player == null)
        {
            player = MMTools.GetObject(MMObjectType.Character, "Player");
        }

        _updateTarget = true;
        _needles.gameObject.SetActive(true);
        BuffUI.IsActive = true;

        // The loop ends when the stored end time passes, but _buffMode stays set, so a later
        // SetBuffUIActive(true) starts a loop that exits at once and just runs BuffUpdateEnd.
        while (_buffEndDateTime > DateTime.Now)
        {
            elapsedTime += Time.deltaTime;

            if (elapsedTime > updateDuration)
            {
                elapsedTime -= updateDuration;

                target = (_updateTarget == false) ? null : GetNavigationTargets();
                UpdatePlayerSpeedAndFx();
            }

            // When target is still null, as after Start or BuffUpdateEnd, the first frames take
            // the branch below: the needles are hidden and the BuffUI.IsActive flag just set is
            // cleared until a tick finds targets. A non-null empty list is handled inside
            // UpdateNavigationTargetNeedle.
            if (target != null)
            {
                UpdateNavigationTargetNeedle();
            }
            else if(BuffUI.IsActive)
            {
                //no available object, but there was a previous target.
                //reset buff UI
                for (int i = 0; i < _needles.childCount; ++i)
                {
                    _needles.GetChild(i).gameObject.SetActive(false);
                }
                BuffUI.IsActive = false;
            }

            yield return null;
        }

        BuffUpdateEnd();
    }

    private void BuffUpdateEnd()
    {
        // Called at the loop's end and from SetBuffUIActive's hide branch, whether or not a loop
        // was running; it clears the target, hides the container and every needle, and turns the
        // player effects off.
        _updateTarget = false;
        target = null;
        _needles.gameObject.SetActive(false);

        //deactivate all needles
        for (int i = 0; i < _needles.childCount; ++i)
        {
            _needles.GetChild(i).gameObject.SetActive(false);
        }

        BuffUI.IsActive = false;
        PlayerFxOff();
    }

    public void UpdatePlayerSpeedAndFx()
    {
        if (player == null)
        {
            player = MMTools.GetObject(MMObjectType.Character, "Player");
            if (player == null)
            {
                return;
            }
        }

        // In every mode except MoveSpeed, the speed comes from the character's own
        // BaseCharacter.Speed, so switching to another mode restores it on the next tick.
        PolyNavAgent playerAgent = player.GetComponent<PolyNavAgent>();
        RunningFxController fxManager = player.transform.FindChild("PlayerFx").GetComponent<RunningFxController>();
        if (playerAgent == null || fxManager == null)
        {
            Debug.LogError("Player Object Does Not Have Component : PolyNavAgent, RunningFxController");
        }

        if (playerAgent != null)
        {
            playerAgent.maxSpeed = (_buffMode == BuffType.MoveSpeed) ? _buffedPlayerSpeed : player.GetComponent<BaseCharacterView>().BaseCharacter.Speed;
        }

        //Running FX handling
        if (_buffMode == BuffType.MoveSpeed)
        {
            fxManager.RunningFxOn();
            fxManager.FxOn();
        }
        else if (_buffMode == BuffType.NoBuff)
        {
            fxManager.RunningFxOff();
            fxManager.FxOff();
        }
        else
        {
            //StoneNavigator, EventNavigator
            fxManager.RunningFxOff();
            fxManager.FxOn();
        }
    }

    public void PlayerFxOn()
    {
        if (player == null)
        {
            player = MMTools.GetObject(MMObjectType.Character, "Player");
            if (player == null)
            {
                return;
            }
        }

        RunningFxController fxManager = 
            player.transform.FindChild("PlayerFx").GetComponent<RunningFxController>();

        // ActivateSoundAndFx is called only here, on activation, and not on each tick.
        fxManager.ActivateSoundAndFx();
        fxManager.RunningFxOn();
        fxManager.FxOn();
    }

    public void PlayerFxOff()
    {
        if (player == null)
        {
            player = MMTools.GetObject(MMObjectType.Character, "Player");
            if (player == null)
            {
                return;
            }
        }

        RunningFxController fxManager =
            player.transform.FindChild("PlayerFx").GetComponent<RunningFxController>();
        PolyNavAgent playerAgent = player.GetComponent<PolyNavAgent>();
        // Only a speed that the buff raised is set back to the player's own.
        if (playerAgent != null && playerAgent.maxSpeed == _buffedPlayerSpeed)
        {
            // Exact equality works because UpdatePlayerSpeedAndFx assigns the same constant; a
            // character whose own speed equals it simply gets that speed again.
            playerAgent.maxSpeed = player.GetComponent<BaseCharacterView>().BaseCharacter.Speed;
        }

        fxManager.RunningFxOff();
        fxManager.FxOff();
    }

    public void UpdateNavigationTargetNeedle()
    {
        // A missing player or an empty target list hides the container as well as every needle.
        if (player == null || target == null || target.Count < 1)
        {
            _needles.gameObject.SetActive(false);
            for (int i = 0; i < _needles.childCount; ++i)
            {
                _needles.GetChild(i).gameObject.SetActive(false);
            }
            return;
        }

        // The sort runs in place on whichever list target refers to, so triggerObjectTarget or
        // cachedTarget itself ends up ordered nearest first.
        target.Sort((a, b) => Vector3.Distance(player.transform.position, a.transform.position)
            .CompareTo(Vector3.Distance(player.transform.position, b.transform.position)));

        if (BuffUI.IsActive == false)
        {
            BuffUI.IsActive = true;
        }

        for (int i = 0; i < _needles.childCount; ++i)
        {
            RectTransform needle = _needles.GetChild(i).rectTransform();

            // With more needles than targets the rest are hidden, e.g. three children and one
            // target show only child 0; targets beyond the child count get no needle.
            if (i >= target.Count)
            {
                needle.gameObject.SetActive(false);
                continue;
            }

            // Each shown needle sits on the player's screen point, expressed as an offset from the
            // screen center.
            needle.gameObject.SetActive(true);

            //position update
            needle.anchoredPosition = (Vector2)Camera.main.WorldToScreenPoint(player.transform.position) - _screenCenterPos;

            //rotation update
            Vector3 direction = target[i].transform.position - player.transform.position;
            // Vector2.Angle gives an unsigned 0 to 180 degrees from up, and targets to the right
            // get 360 minus that. E.g. a target straight right gives 90, then 270, which turns the
            // needle's up axis to the right; a target straight left stays at 90.
            float angleZ = Vector2.Angle(Vector2.up, direction);
            if (target[i].transform.position.x > player.transform.position.x)
            {
                angleZ = 360.0f - angleZ;
            }
            needle.localEulerAngles = new Vector3(0, 0, angleZ);

            //scale by direction
            float scalePercent = Mathf.Abs(Mathf.Abs(angleZ - 180.0f) - 90.0f) / 90.0f;
            // scalePercent is 1 for straight up or down and 0 for left or right: angleZ 0 gives
            // |180-90|/90 = 1, so y scale 0.66; 90 gives 0, so full size; 45 gives 0.5, so y scale
            // 0.83.
            Vector3 newScale = Vector3.Lerp(_scaleMax, _scaleMin, scalePercent);
            needle.localScale = newScale;

            //height by distance
            //maximum height at 4
            float distanceSquared = Vector2.Distance((Vector2)target[i].transform.position, (Vector2)player.transform.position);
            // Below the 4-unit threshold the XY distance scales the height linearly, e.g. 2 units
            // gives 300 × 2/4 = 150; from 4 on, the height stays at 300.
            if (distanceSquared < _distanceThreshold)
            {
                float newHeight = Mathf.Lerp(_needleMinHeight, _needleMaxHeight, distanceSquared / _distanceThreshold);
                needle.SetHeight(newHeight);
            }
            else
            {
                needle.SetHeight(_needleMaxHeight);
            }
        }
    }

    public List<GameObject> GetNavigationTargets()
    {
        // Returns null while the player cannot be found, which BuffUpdate treats as having no
        // target.
        if (player == null)
        {
            player = MMTools.GetObject(MMObjectType.Character, "Player");
            if (player == null)
            {
                return null;
            }
        }

        // MoveSpeed, and any mode not listed here, has no targets.
        if (_buffMode == BuffType.StoneNavigator || _buffMode == BuffType.EventNavigator)
        {
            return FindStoryObjects();
        }
        else if (_buffMode == BuffType.GalleryNavigator)
        {
            return FindNearestGalleryObject();
        }
        return null;
    }

    private List<GameObject> FindStoryObjects()
    {
        // With no current quest event, the needles point at trigger objects of unassigned quests;
        // otherwise they point at the current quest's next stone.
        string nextQuest = DialogueLua.GetVariable("CurQuestEvent").AsString;
        if(string.IsNullOrEmpty(nextQuest))
        {
            return FindEventTriggerObjects();
        }
        else
        {
            return FindNextStone();
        }
    }

    private List<GameObject> FindNextStone()
    {
        // The quest name has to split into exactly two underscore parts, e.g. "A_B"; anything else
        // yields no target.
        PixelCrushers.DialogueSystem.Lua.Result result = DialogueLua.GetVariable("CurQuestEvent");
        string questName = result.AsString;
        if (questName == null || questName == string.Empty)
            return null;

        string questType = DialogueLua.GetQuestField(questName, "QuestType").AsString;

        string[] quests;
        quests = questName.Split('_');

        if (quests.Length != 2)
        {
            return null;
        }

        // For linear quests the completed entry count picks the next entry: two completed entries
        // look up "Entry_3".
        int finalEntry = gameManager.EventManager.QuestManager.CurQuestInfo.CompletedEntryCount;

        //Linear SQD
        if (questType == "Linear")
        {
            return GetStoneObject(questName, finalEntry);
        }
        else //Serial/Paralel
        {
            // Any QuestType other than "Linear", an empty one included, uses the per-entry scan.
            return FindNextStoneInParallelQuest(questName);
        }
    }

    private List<GameObject> GetStoneObject(string eventName, int stoneNo)
    {
        string questName = eventName;
        // stoneNo is zero-based, so stone 0 reads the quest field "Entry_1".
        string currentOrder = _sb.Clear().Append("Entry_").Append(stoneNo + 1).ToString();

        PixelCrushers.DialogueSystem.Lua.Result result = DialogueLua.GetQuestField(questName, currentOrder);
        string nextPos = result.AsString;
        // Cleared before the early returns, so a failed lookup also empties any list still holding
        // a previous result.
        cachedTarget.Clear();

        if (nextPos == null || nextPos == string.Empty)
            return null;

        // The field value is a level name and an object name separated by a comma.
        string levelName = nextPos.Split(',')[0];
        string objectName = nextPos.Split(',')[1];

        string currentLevelName = DialogueLua.GetVariable("CurLevelName").AsString;

        // In the current level the object itself is the target; if it is not found, or lies in
        // another level, the search falls through to portals.
        if (currentLevelName == levelName)
        {
            GameObject nextStoneObject = MMTools.GetObject(MMTools.GetObjectType(objectName), objectName);
            if (nextStoneObject != null)
            {
                cachedTarget.Add(nextStoneObject);
                return cachedTarget;
            }
        }

        OZPortalView[] oz_portals = GameObject.FindObjectsOfType<OZPortalView>();

        string innerFieldName_str;
        // A field name is the third underscore part of a level name, e.g. "X_Y_Z" gives "Z".
        string outerFieldName_str = currentLevelName.Split('_')[2];
        string nextFieldName_str = levelName.Split('_')[2];

        // When ResourceManager reports an inner field between the current field and the stone's
        // field, the target is the portal named for that inner field; otherwise it is the portal
        // named for the current field's outer field.
        if (AutoSingletonManager<ResourceManager>.Instance.InnerFieldExist(outerFieldName_str, nextFieldName_str, out innerFieldName_str))
        {
            for (int i = 0; i < oz_portals.Length; ++i)
            {
                // A portal's field is the last part of its name when the name has three or four
                // underscore parts; other names are skipped, and the first match in
                // FindObjectsOfType order wins.
                string[] splitText = (oz_portals[i].name.Split('_'));
                if (splitText.Length == 3)
                {
                    if (innerFieldName_str == splitText[2])
                    {
                        cachedTarget.Add(oz_portals[i].gameObject);
                        return cachedTarget;
                    }
                }
                else if (splitText.Length == 4)
                {
                    if (innerFieldName_str == splitText[3])
                    {
                        cachedTarget.Add(oz_portals[i].gameObject);
                        return cachedTarget;
                    }
                }
            }
        }
        else
        {
            // Without an outer field there is no portal to aim at, so there is no target.
            string outerFieldName = AutoSingletonManager<ResourceManager>.Instance.GetOuterfieldName(currentLevelName.Split('_')[2]);
            if (outerFieldName == null)
                return null;

            for (int i = 0; i < oz_portals.Length; ++i)
            {
                string[] splitText = (oz_portals[i].name.Split('_'));
                if (splitText.Length == 3)
                {
                    if (outerFieldName == splitText[2])
                    {
                        cachedTarget.Add(oz_portals[i].gameObject);
                        return cachedTarget;
                    }
                }
                else if (splitText.Length == 4)
                {
                    if (outerFieldName == splitText[3])
                    {
                        cachedTarget.Add(oz_portals[i].gameObject);
                        return cachedTarget;
                    }
                }

            }
        }

        // No matching portal gives null and leaves cachedTarget empty.
        return null;
    }

    private List<GameObject> FindNextStoneInParallelQuest(string eventName)
    {
        // Entry states are read with one-based indices, so questStates[i] is entry i+1, which
        // matches GetStoneObject(eventName, i).
        int questEntryCnt = PixelCrushers.DialogueSystem.QuestLog.GetQuestEntryCount(eventName);
        QuestState[] questStates = new QuestState[questEntryCnt];

        for(int i=0; i<questStates.Length; ++i)
        {
            questStates[i] = PixelCrushers.DialogueSystem.QuestLog.GetQuestEntryState(eventName, i + 1);
        }

        List<GameObject> goList = new List<GameObject>();

        // Every unfinished entry except the last adds its stone, so parallel entries can show
        // several needles at once.
        for (int i = 0; i < questStates.Length - 1; ++i)
        {
            if (questStates[i] != QuestState.Success)
            {
                List<GameObject> stones = GetStoneObject(eventName, i);
                GameObject go = stones != null ? stones.FirstOrDefault() : null;
                if (go != null)
                {
                    goList.Add(go);
                }
            }
        }

        // The last entry is used only when the others gave no target. E.g. four entries in states
        // Success, Active, Success, Active show only entry 2's stone; if that stone is not found,
        // entry 4's is tried.
        if (goList.Count == 0 && questStates.Last() != QuestState.Success)
        {
            List<GameObject> stones = GetStoneObject(eventName, questStates.Length - 1);
            GameObject go = stones != null ? stones.FirstOrDefault() : null;
            if (go != null)
            {
                goList.Add(go);
            }
        }

        // A new list on every call, empty rather than null when nothing is found.
        return goList;
    }


    
    /// <summary>
    /// A quest's id and the Lua start condition of its first event, as collected by
    /// InitEventNavigator.
    /// </summary>
    private struct QuestElement
    {
        public string questId;
        public string eventLuaCondition;
    }
    private List<QuestElement> _questList;

    private void InitEventNavigator()
    {
        if (DialogueManager.HasInstance == false)
        {
            return;
        }

        if(_questList == null)
        {
            _questList = new List<QuestElement>();
        }
        _questList.Clear();

        // Only conversations whose title contains "Quest" are scanned. Each link from the first
        // entry whose target title has a third underscore part parsing to 1 becomes a quest, e.g.
        // "A_B_1" gives id "A_B", while "A_B_2" or "A_B" is skipped.
        for (int i = 0; i < DialogueManager.MasterDatabase.conversations.Count; ++i)
        {
            Conversation element = DialogueManager.MasterDatabase.conversations[i];
            if (element.Title.Contains("Quest") == false)
            {
                continue;
            }

            DialogueEntry dialogueEntry = element.GetFirstDialogueEntry();
            for (int j = 0; j < dialogueEntry.outgoingLinks.Count; ++j)
            {
                DialogueEntry nextEvent = DialogueManager.MasterDatabase.GetDialogueEntry(dialogueEntry.outgoingLinks[j]);
                if (nextEvent == null)
                {
                    continue;
                }
                string[] nextTitleSplit = nextEvent.Title.Split('_');

                int order;
                if (nextTitleSplit.Length < 3 || int.TryParse(nextTitleSplit[2], out order) == false || order != 1)
                {
                    continue;
                }

                QuestElement node = new QuestElement();
                node.questId = nextTitleSplit[0] + "_" + nextTitleSplit[1];
                // The condition is stored as raw text and later run as a Lua expression with
                // "return " prefixed.
                node.eventLuaCondition = nextEvent.conditionsString;
                _questList.Add(node);
            }
        }
    }

    private void RefreshNavigationObjectList()
    {
        RefreshEventTriggerObjectList();
        RefreshGalleryObjectList();
    }

    private void ClearNavigationObjcetList()
    {
        ClearEventTriggerObjectList();
        ClearGalleryObjectList();
    }

    private void RefreshEventTriggerObjectList()
    {
        // Rebuilt from scratch on each call, so objects whose quest has started or whose condition
        // no longer holds drop out.
        triggerObjectTarget.Clear();

        // The quest list is built here if it has not been built yet.
        if (_questList == null)
        {
            InitEventNavigator();
            if (_questList == null)
            {
                return;
            }
        }

        for (int i = 0; i < _questList.Count; ++i)
        {
            QuestElement node = _questList[i];

            // Only quests not yet assigned are candidates; for each, the first stone or a portal
            // toward it becomes the trigger target.
            if (QuestLog.IsQuestUnassigned(node.questId) == false)
            {
                continue;
            }

            if (Lua.Run("return " + _questList[i].eventLuaCondition).AsBool == true)
            {
                List<GameObject> goList = GetStoneObject(_questList[i].questId, 0);
                if (goList != null && goList.Count > 0)
                {
                    // GetStoneObject returns the shared cachedTarget, so its first element is
                    // copied out before the next iteration clears it.
                    triggerObjectTarget.Add(goList[0]);
                }
            }
        }
    }

    private List<GameObject> FindEventTriggerObjects()
    {
        // Returns the live list, so BuffUpdate's sort reorders triggerObjectTarget itself.
        return triggerObjectTarget;
    }

    private void ClearEventTriggerObjectList()
    {
        triggerObjectTarget.Clear();
        target = null;
    }

    private void RefreshGalleryObjectList()
    {
        PixelCrushers.DialogueSystem.Lua.Result result = DialogueLua.GetVariable("CurLevelName");
        // The full current level name is the dictionary key.
        string fieldName = result.AsString;

        _galleryObjectList.Clear();

        // A level with no entry still publishes false, so listeners learn there is nothing to
        // find.
        if (AutoSingletonManager<ResourceManager>.Instance.fieldGalleryObjectDict.ContainsKey(fieldName) == false)
        {
            InformGalleryObjectExistCommand cmd = new InformGalleryObjectExistCommand();
            cmd.state = false;
            Publish(cmd);
            return;
        }

        List<string> galleryObjectList = AutoSingletonManager<ResourceManager>.Instance.fieldGalleryObjectDict[fieldName];

        for (int i = 0; i < galleryObjectList.Count; ++i)
        {
            // Backslashes are doubled before quotes are escaped, so the backslashes added for
            // quotes are not doubled again; e.g. a"b becomes a\"b and stays a valid Lua string
            // literal.
            string escapedName = galleryObjectList[i].Replace("\\", "\\\\").Replace("\"", "\\\"");
            string luaScript = _sb.Clear().Append("return CheckGalleryEventAvailable(\"").Append(escapedName).Append("\")").ToString();

            // Objects the Lua check rejects, and objects not found in the scene, are left out.
            bool available = Lua.Run(luaScript).AsBool;

            if (!available)
            {
                continue;
            }

            GameObject galleryObject = MMTools.GetObject(MMTools.GetObjectType(galleryObjectList[i]), galleryObjectList[i]);

            if (galleryObject == null)
            {
                continue;
            }
            _galleryObjectList.Add(galleryObject);
        }

        InformGalleryObjectExistCommand informCmd = new InformGalleryObjectExistCommand();
        // Published after every full refresh, carrying whether any gallery object is available.
        informCmd.state = _galleryObjectList.Count > 0;
        Publish(informCmd);
    }

    private List<GameObject> FindNearestGalleryObject()
    {
        // Keeps only the single nearest object, the first one on ties; an empty gallery list
        // leaves cachedTarget empty. The player has to be set already, which GetNavigationTargets
        // ensures.
        cachedTarget.Clear();
        float currentMinDistance = float.MaxValue;

        for (int i = 0; i < _galleryObjectList.Count; ++i)
        {
            float dist = Vector3.Distance(player.transform.position, _galleryObjectList[i].transform.position);
            if (dist < currentMinDistance)
            {
                cachedTarget.Clear();
                cachedTarget.Add(_galleryObjectList[i]);
                currentMinDistance = dist;
            }
        }

        return cachedTarget;
    }

    private void ClearGalleryObjectList()
    {
        _galleryObjectList.Clear();
        target = null;
    }
}
