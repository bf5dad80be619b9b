/*
 * Builds a story-review screen from the Dialogue System master database. Conversations whose title
 * contains "Quest/" are walked into per-stone lists of actor and text lines. Stones are grouped
 * into quests by the first two underscore-separated parts of their entry title, and quests are
 * grouped into chapters by each quest's "Chapter" Lua field. Awake caches the quest buttons
 * (wrapped in QuestListElement) and the stone popup, while Initialize and language changes rebuild
 * the data. Showing the view fills the buttons for chapter 0; a quest click hands that quest to
 * StoneDialogueReviewInterface, which renders colored rich text per stone page.
 * _allQuestDialogueInfoDict and _selectedChapterIndex link chapter display to quest clicks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GameDataEditor;
using PixelCrushers.DialogueSystem;
using TMPro;
using UniRx;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using uFrame.Kernel;

public class StoryReviewUIView : StoryReviewUIViewBase
{

    #region variables
    /// <summary>
    /// One rendered line; actor holds either a localized actor name or the literal "Narration",
    /// which the popup styles differently.
    /// </summary>
    private struct DialogueElement
    {
        public string actor;
        public string dialogueText;

        public DialogueElement(string actor, string text)
        {
            this.actor = actor;
            this.dialogueText = text;
        }
    }

    /// <summary>
    /// One popup page. stoneDialogueId is the dialogue entry title, and its underscore parts decide
    /// which quest the stone joins and its sort order.
    /// </summary>
    private class StoneDialogue
    {
        public string stoneDialogueId;
        public List<DialogueElement> dialogueList;

        public StoneDialogue()
        {
            dialogueList = new List<DialogueElement>();
        }
    }

    /// <summary>
    /// questNo is parsed from the second underscore part of the stone titles and orders quests
    /// within a chapter.
    /// </summary>
    private class QuestDialogue
    {
        public string questDialogueId;
        public string questTitle;
        public int questNo;
        public List<StoneDialogue> stoneDialogueList;

        public QuestDialogue()
        {
            stoneDialogueList = new List<StoneDialogue>();
        }
    }

    /// <summary>
    /// A chapter is stored in _allQuestDialogueInfoDict under the int read from the quest's
    /// "Chapter" Lua field.
    /// </summary>
    private class ChapterDialogue
    {
        public List<QuestDialogue> questDialogueList;

        public ChapterDialogue()
        {
            questDialogueList = new List<QuestDialogue>();
        }
    }

    /// <summary>
    /// 각 Story 버튼 하나 대상.
    /// </summary>
    private class QuestListElement
    {
        private GameObject _elementObject;              // 이벤트 돌 버튼(자기자신)
        private TextMeshProUGUI _eventNameText;         // 이벤트 돌 이름
        private TextMeshProUGUI _eventProgressText;     // 이벤트 돌 진행률 텍스트("3/8")
        private Image _bookIconImage;           // 책 아이콘
        private Image _newIconImage;            // new 아이콘    

        private Sprite _bookIconComplete;       // 보라색 책
        private Sprite _bookIconActivated;      // 연갈색 책

        private GDEUser_QuestDataData _gdeQuestData;

        private QuestDialogue _questDialogueInfo;

        /// <summary>
        /// bookIconImage must have a child named "NewIcon". Both book sprites are loaded once per
        /// element, and text styling is applied immediately.
        /// </summary>
        public QuestListElement(GameObject element, TextMeshProUGUI eventNameText, TextMeshProUGUI eventProgressText, Image bookIconImage)
        {
            this._elementObject = element;
            this._eventNameText = eventNameText;
            this._eventProgressText = eventProgressText;
            this._bookIconImage = bookIconImage;
            _newIconImage = bookIconImage.transform.FindChild("NewIcon").GetComponent<Image>();

            _bookIconComplete = AutoSingletonManager<ResourceManager>.Instance.GetSpriteByGDEKey(GDEItemKeys.Game_Sprite_Sprite_UI_StoryReview_QuestCompleted, ResourceManager.CacheLifeTime.None);
            _bookIconActivated = AutoSingletonManager<ResourceManager>.Instance.GetSpriteByGDEKey(GDEItemKeys.Game_Sprite_Sprite_UI_StoryReview_QuestActivated, ResourceManager.CacheLifeTime.None);

            LocalizeUI();
        }

        /// <summary>
        /// 버튼에 표시할 정보 설정.
        /// </summary>
        public QuestDialogue QuestDialogueInfo
        {
            get { return _questDialogueInfo; }
            // Null or Unassigned hides the button. Success shows full progress, e.g. 8 stones
            // gives "8/8". Active counts successful quest entries, e.g. 3 of 8 gives "3/8". Any
            // other state matches no case, so the icon and visibility keep their previous values
            // and the text reads "0/0".
            set
            {
                _questDialogueInfo = value;
                
                if (_questDialogueInfo == null)
                {
                    _elementObject.SetActive(false);
                    return;
                }

				// 퀘스트 이름.
                _eventNameText.text = _questDialogueInfo.questTitle;

                QuestState questState = QuestLog.GetQuestState(_questDialogueInfo.questDialogueId);

				// 진행률 유닛 수 계산.
                int progressValue = 0;
                int progressMaxValue = 0;

                switch (questState)
                {
                    case QuestState.Unassigned:
                        _elementObject.SetActive(false);
                        return;

                    case QuestState.Success:
                        _bookIconImage.sprite = _bookIconComplete;
                        _elementObject.SetActive(true);
                        // Completed quests sink to the bottom. Active ones are moved to the top,
                        // so among several Active quests the one assigned last ends up first.
                        _elementObject.transform.SetAsLastSibling();

                        progressValue = _questDialogueInfo.stoneDialogueList.Count;
                        progressMaxValue = _questDialogueInfo.stoneDialogueList.Count;
                        break;

                    case QuestState.Active:
                        _bookIconImage.sprite = _bookIconActivated;
                        _elementObject.SetActive(true);
                        _elementObject.transform.SetAsFirstSibling();

                        var questEntryCount = QuestLog.GetQuestEntryCount(_questDialogueInfo.questDialogueId);
                        for (int i = 0; i < questEntryCount; ++i)
                        {
                            // Quest entry numbers are 1-based in QuestLog, hence i + 1.
                            var entryState = QuestLog.GetQuestEntryState(_questDialogueInfo.questDialogueId, i + 1);
                            if (entryState == QuestState.Success)
                            {
                                ++progressValue;
                            }
                        }

                        progressMaxValue = questEntryCount;
                        break;
                }

                this._eventProgressText.text = string.Format("{0}/{1}", progressValue, progressMaxValue);

                _gdeQuestData = AutoSingletonManager<GDEHelper>.Instance.GetData<GDEUser_QuestDataData>(_questDialogueInfo.questDialogueId);
                // The new icon appears only when the GDE record marks the quest completed but not
                // yet read.
                _newIconImage.enabled = _gdeQuestData.isCompleted && !_gdeQuestData.isRead;
            }
        }

        /// <summary>
        /// Writes isRead only while the icon is visible, so clicking an already read or unfinished
        /// quest leaves the GDE record untouched.
        /// </summary>
        public void SetRead()
        {
            if (_newIconImage.enabled)
            {
                _newIconImage.enabled = false;
                _gdeQuestData.isRead = true;
            }
        }

        /// <summary>
        /// 현재 로컬에 따른 텍스트 스타일 수정.
        /// </summary>
        public void LocalizeUI()
        {
            AutoSingletonManager<ResourceManager>.Instance.SetTextStyleFromLocalization(_eventNameText, GameDataEditor.GDEItemKeys.Game_LocalizedTextStyle_LocalStyle_UI_StoryReview_Content_QuestTitle);
        }
    }

    /// <summary>
    /// Story 선택 팝업.
    /// </summary>
    private class StoneDialogueReviewInterface
    {
        /// <summary>
        /// Rich-text color tags wrapped around narration lines, actor names and actor lines
        /// respectively.
        /// </summary>
        private const string TextColorStartTag_Narration = "<color=#808080FF>";
        private const string TextColorStartTag_Actor = "<color=#B3F537FF>";
        private const string TextColorStartTag_ActorScript = "<color=white>";
        private const string TextColorEndTag = "</color>";

        private GameObject _element;                        // 돌 대화 컨테이너.
        private TextMeshProUGUI _eventTitle;                // 돌 이름
        private TextMeshProUGUI _stoneDialogueText;         // 돌 대화 텍스트
        private ScrollRect _textScrollRect;                  // 텍스트 스크롤 렉트

        private Button[] _stoneSelectButtonArray;           // 돌 페이지를 선택하는 버튼

        /// <summary>
        /// One cached rich-text string per page button. The length equals the child count of
        /// Header/StoneList and is fixed after construction.
        /// </summary>
        private string[] _stoneStringArray;                 // 돌 1~10까지의 대화 텍스트

        private StringBuilder sb;

        private QuestDialogue _questDialogueInfo;

        /// <summary>
        /// The popup starts hidden. Each child of Header/StoneList becomes a page button, and i is
        /// copied into index so each listener captures its own value.
        /// </summary>
        public StoneDialogueReviewInterface(GameObject stonePopupObject)
        {
            _element = stonePopupObject;
            _element.SetActive(false);

            _eventTitle = stonePopupObject.transform.FindChild("Header/EventNameText").GetComponent<TextMeshProUGUI>();
            _stoneDialogueText = stonePopupObject.transform.FindChild("StoneDialogueScript/Text").GetComponent<TextMeshProUGUI>();
            _textScrollRect = stonePopupObject.transform.FindChild("StoneDialogueScript").GetComponent<ScrollRect>();

            Transform stoneListTransform = stonePopupObject.transform.FindChild("Header/StoneList");
            _stoneSelectButtonArray = new Button[stoneListTransform.childCount];
            _stoneStringArray = new string[stoneListTransform.childCount];

            for (int i = 0; i < stoneListTransform.childCount; ++i)
            {
                _stoneSelectButtonArray[i] = stoneListTransform.GetChild(i).GetComponent<Button>();
                int index = i;
                _stoneSelectButtonArray[i].onClick.AddListener(() => OnStonePageClicked(index));
            }

            sb = new StringBuilder();
        }

        public QuestDialogue QuestDialogueInfo
        {
            get { return _questDialogueInfo; }
            // Assigning null leaves the popup as it is. A quest rebuilds every page string before
            // page 0 is displayed, because OnStonePageClicked reads the cached array.
            set
            {
                _questDialogueInfo = value;
                if (_questDialogueInfo != null)
                {
                    this._eventTitle.text = "# " + _questDialogueInfo.questTitle;
                    _element.SetActive(true);

                    GenerateStoneDialogueText();
                    // 1페이지 보여주기.
                    OnStonePageClicked(0);
                }
            }
        }

        /// <summary>
        /// Slots past the quest's stone count are hidden and keep their old string. prevActorString
        /// resets per page, so a page never starts with a blank line. For A:"hi", A:"yo",
        /// Narration:"n" the output is A, hi, A, yo, a blank line, then n. The actor name repeats
        /// for each line, and only the blank separator depends on an actor change.
        /// </summary>
        private void GenerateStoneDialogueText()
        {
            // 돌 페이지는 1~10까지 고정. 
            for (int i = 0; i < _stoneStringArray.Length; ++i)
            {
                string prevActorString = null;
                if (i >= _questDialogueInfo.stoneDialogueList.Count)
                {
                    _stoneSelectButtonArray[i].gameObject.SetActive(false);
                    continue;
                }

                _stoneSelectButtonArray[i].gameObject.SetActive(true);

                // Reset to true so a page locked for a previously shown Active quest does not stay
                // locked for this one.
                _stoneSelectButtonArray[i].interactable = true;

                sb.Clear();

                for (int j = 0; j < _questDialogueInfo.stoneDialogueList[i].dialogueList.Count; ++j)
                {
                    DialogueElement elem = _questDialogueInfo.stoneDialogueList[i].dialogueList[j];

                    if (string.Equals(elem.actor, "Narration"))
                    {
                        if (!string.IsNullOrEmpty(prevActorString) && !string.Equals(prevActorString, elem.actor))
                        {
                            sb.AppendLine();
                        }

                        sb.Append(TextColorStartTag_Narration);
                        sb.Append(elem.dialogueText);
                        sb.Append(TextColorEndTag);
                        sb.AppendLine();
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(prevActorString) && !string.Equals(prevActorString, elem.actor))
                        {
                            sb.AppendLine();
                        }

                        sb.Append(TextColorStartTag_Actor);
                        sb.Append(elem.actor);
                        sb.Append(TextColorEndTag);
                        sb.AppendLine();
                        sb.Append(TextColorStartTag_ActorScript);
                        sb.Append(elem.dialogueText);
                        sb.Append(TextColorEndTag);
                        sb.AppendLine();
                    }

                    prevActorString = elem.actor;
                }

                _stoneStringArray[i] = sb.ToString();
            }

            // For an Active quest, page i is clickable only when quest entry i + 1 has succeeded.
            // For any other state every shown page stays clickable.
            if (QuestLog.GetQuestState(_questDialogueInfo.questDialogueId) == QuestState.Active)
            { 
                var questEntryCount = QuestLog.GetQuestEntryCount(_questDialogueInfo.questDialogueId);
                for (int i = 0; i < questEntryCount; ++i)
                {
                    var entryState = QuestLog.GetQuestEntryState(_questDialogueInfo.questDialogueId, i + 1);
                    _stoneSelectButtonArray[i].interactable = (entryState == QuestState.Success);
                }
            }
        }

        /// <summary>
        /// Highlights the chosen button white and the rest gray, swaps in the cached text, and
        /// stops scroll inertia. A vertical normalized position of 1 puts the text at its top.
        /// </summary>
        private void OnStonePageClicked(int index)
        {
            for (int i = 0; i < _stoneSelectButtonArray.Length; ++i)
            {
                _stoneSelectButtonArray[i].image.color = (index == i) ? Color.white : Color.gray;
            }

            _stoneDialogueText.text = _stoneStringArray[index];
            _textScrollRect.StopMovement();
            _textScrollRect.verticalNormalizedPosition = 1.0f;
        }

        /// <summary>
        /// 현재 로컬에 따른 텍스트 스타일 수정.
        /// </summary>
        public void LocalizeUI()
        {
			AutoSingletonManager<ResourceManager>.Instance.SetTextStyleFromLocalization(_eventTitle, GameDataEditor.GDEItemKeys.Game_LocalizedTextStyle_LocalStyle_UI_StoryReview_Popup_QuestTitle);
            AutoSingletonManager<ResourceManager>.Instance.SetTextStyleFromLocalization(_stoneDialogueText, GameDataEditor.GDEItemKeys.Game_LocalizedTextStyle_LocalStyle_UI_StoryReview_Popup_Dialogue);
        }
    }

    /// <summary>
    /// Chapters keyed by the Lua "Chapter" value. ExtractDialogueDataFromDialogueDB clears and
    /// rebuilds this on every call.
    /// </summary>
    private Dictionary<int, ChapterDialogue> _allQuestDialogueInfoDict = new Dictionary<int, ChapterDialogue>();

    private UnityEngine.UI.Button[] _btnQuestSelectArray;
    /// <summary>
    /// Parallel to _btnQuestSelectArray: element i wraps button i, so a button index is also an
    /// index into the selected chapter's quest list.
    /// </summary>
    private QuestListElement[] _questInfoLinkerArray;

    private StoneDialogueReviewInterface _stonePopup;

    private RectTransform _questList;
    private ScrollRect _questListScrollRect;

    private Text _textQuestTitle;

    /// <summary>
    /// Quest ids gathered during extraction, one per stone, and scanned by CheckNewIcon.
    /// </summary>
    private List<string> _questNameList;

    /// <summary>
    /// Last chapter passed to OnChapterButtonClicked with existing data; OnQuestButtonClicked
    /// indexes into this chapter.
    /// </summary>
    private int _selectedChapterIndex;

    #endregion variables

    /// <summary>
    /// Relies on fixed hierarchy paths. Every child of Contents needs a Button plus QuestTitle,
    /// QuestProgress and BookIcon children, and BookIcon needs NewIcon. Quest buttons are built
    /// first, then the popup.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        this._questListScrollRect =
            uiContainer.transform.FindChild("FrontPanel/QuestList/ScrollList").GetComponent<ScrollRect>();
        this._questList = uiContainer.transform.FindChild("FrontPanel/QuestList/ScrollList/Contents").rectTransform();

        _btnQuestSelectArray = new Button[_questList.childCount];
        _questNameList = new List<string>();

        _questInfoLinkerArray = new QuestListElement[_questList.childCount];
        for (int i = 0; i < _questList.childCount; ++i)
        {
            _btnQuestSelectArray[i] = _questList.GetChild(i).GetComponent<Button>();
            int index = i;
            _btnQuestSelectArray[i].onClick.AddListener(() => OnQuestButtonClicked(index));

            var tempTransform = _btnQuestSelectArray[i].transform;

            var eventNameText = tempTransform.FindChild("QuestTitle").GetComponent<TextMeshProUGUI>();
            var eventProgressText = tempTransform.FindChild("QuestProgress").GetComponent<TextMeshProUGUI>();
            var bookIconImage = tempTransform.FindChild("BookIcon").GetComponent<Image>();
            _questInfoLinkerArray[i] = new QuestListElement(_btnQuestSelectArray[i].gameObject, eventNameText, eventProgressText, bookIconImage);
        }

        var popupObject = transform.FindChild("StoneScriptPopup").gameObject;
        _stonePopup = new StoneDialogueReviewInterface(popupObject);
    }

    /// <summary>
    /// Data is built before LocalizeUI runs; both need the objects cached in Awake.
    /// </summary>
    protected override void Initialize()
    {
        base.Initialize();
        StoryReviewUI.PopupType = OZPopupType.OnScreen;
        ExtractDialogueDataFromDialogueDB();

        LocalizeUI();
    }

    protected override void SubscribeEvent()
    {
        base.SubscribeEvent();

        this.OnEvent<OpenStoryReviewUICommand>()
            .Subscribe(_ =>
            {
                ExecuteShow();
            })
            .DisposeWith(this);
        
        // Rechecks unread quests only on the transition from Event status back to Normal.
        this.OnEvent<GameStatusChangedEvent>()
            .Where(a => a.Status == GameStatus.Normal && a.PrevStatus == GameStatus.Event)
            .Subscribe(_ =>
            {
                CheckNewIcon();
            })
            .DisposeWith(this);

        // Titles, actor names and lines are read in their localized form, so a language change
        // re-extracts everything. Buttons already shown keep their old data until the next
        // OnChapterButtonClicked.
        this.OnEvent<LanguageChangedEvent>()
            .Subscribe(_ =>
            {
                LocalizeUI();
                ExtractDialogueDataFromDialogueDB();
            })
            .DisposeWith(this);
    }

    /// <summary>
    /// 현재 로컬에 따른 텍스트 스타일 수정.
    /// </summary>
    private void LocalizeUI()
    {
        // Each quest element and the popup restyle their own text fields.
        for (int i = 0; i < _questInfoLinkerArray.Length; ++i)
        {
            _questInfoLinkerArray[i].LocalizeUI();
        }

        _stonePopup.LocalizeUI();
    }

    /// <summary>
    /// Before uFrame binding finishes this returns early, so uiContainer is not toggled either.
    /// Activation pushes a UI depth entry with ExecuteClose as its close action and shows chapter
    /// 0. Deactivation pops that entry and rechecks unread quests.
    /// </summary>
    public override void IsActiveChanged(bool active)
    {
        base.IsActiveChanged(active);

        if (!StoryReviewUI.IsUFrameBindingFinished)
            return;

        if (active)
        {
            this.Publish(new UIEnabledEvent());
            this.Publish(new UIDepthChangeEvent(UIDepthChangeType.Push, ExecuteClose));

            OnChapterButtonClicked(0);
        }
        else
        {
            this.Publish(new UIDisabledEvent());
            this.Publish(new UIDepthChangeEvent(UIDepthChangeType.Pop, null));
            CheckNewIcon();
        }

        if (uiContainer != null)
            uiContainer.SetActive(active);
    }

    /// <summary>
    /// Publishes at most one notification, at the first quest that QuestLog reports successful and
    /// whose GDE record is completed but unread. With no such quest nothing is published.
    /// </summary>
    private void CheckNewIcon()
    {
        for (int i = 0; i < _questNameList.Count; ++i)
        {
            var gdeData = AutoSingletonManager<GDEHelper>.Instance.GetData<GDEUser_QuestDataData>(_questNameList[i]);
            if(QuestLog.IsQuestSuccessful(_questNameList[i]) && gdeData.isCompleted && !gdeData.isRead)
            {   
                this.Publish(new StoryReviewUIUpdateNotificationCommand());
                break;
            }
        }
    }

    /// <summary>
    /// An unknown chapter index does nothing, and the previous selection and buttons stay. Buttons
    /// beyond the chapter's quest count receive null and are hidden.
    /// </summary>
    public void OnChapterButtonClicked(int chapterIndex)
    {
        if (_allQuestDialogueInfoDict.ContainsKey(chapterIndex))
        {
            _selectedChapterIndex = chapterIndex;
            var chapterDialogue = _allQuestDialogueInfoDict[chapterIndex].questDialogueList;

            for (int i = 0; i < _questInfoLinkerArray.Length; ++i)
            {
                if (i < chapterDialogue.Count)
                {
                    _questInfoLinkerArray[i].QuestDialogueInfo = chapterDialogue[i];
                }
                else
                {
                    _questInfoLinkerArray[i].QuestDialogueInfo = null;
                }
            }

            // Stops any scroll motion, places the content at a fixed offset, and gives the
            // ScrollRect a downward velocity that it applies on later frames.
            this._questListScrollRect.StopMovement();
            this._questList.anchoredPosition = new Vector2(0.0f, -5.0f);
            this._questListScrollRect.velocity = Vector2.down * 100.0f;
        }
    }

    /// <summary>
    /// Uses the same index mapping as OnChapterButtonClicked, so the button at position i opens
    /// quest i of the selected chapter and then clears that button's new icon.
    /// </summary>
    public void OnQuestButtonClicked(int index)
    {
        _stonePopup.QuestDialogueInfo = _allQuestDialogueInfoDict[_selectedChapterIndex].questDialogueList[index];
        _questInfoLinkerArray[index].SetRead();
    }

    /// <summary>
    /// Runs in three passes: it collects stones from the database, groups them into quests by
    /// title, and then groups quests into chapters and sorts them.
    /// </summary>
    private void ExtractDialogueDataFromDialogueDB()
    {
        _allQuestDialogueInfoDict.Clear();

        List<StoneDialogue> allStoneDialogues = new List<StoneDialogue>();

        // Quest/ 로 시작하는 대화 테이블을 찾아온다.
        for (int csIndex = 0; csIndex < DialogueManager.MasterDatabase.conversations.Count; ++csIndex)
        {
            Conversation cs = DialogueManager.MasterDatabase.conversations[csIndex];
            // Contains rather than a prefix test, so "Quest/" anywhere in the title qualifies.
            if (!cs.Title.Contains("Quest/")) continue;

            // Each outgoing link of the first entry starts one stone page.
            DialogueEntry dialogueEntry = cs.GetFirstDialogueEntry();

            // 들고 있는 대화(Quest)의 하위 대화(Content)를 순회
            for (int childIndex = 0; childIndex < dialogueEntry.outgoingLinks.Count; ++childIndex)
            {
                DialogueEntry child = DialogueManager.MasterDatabase.GetDialogueEntry(dialogueEntry.outgoingLinks[childIndex]);

                // Links that resolve to no entry are skipped without creating a stone.
                if (child == null) continue;

                StoneDialogue stoneDialogueData = new StoneDialogue();

                stoneDialogueData.stoneDialogueId = child.Title;

                // The chain follows only the first link of each entry. Branches beyond it are
                // logged as a warning and never visited.
                while (child.outgoingLinks.Count != 0)
                {
                    if (child.outgoingLinks.Count > 1)
                    {
                        Debug.LogWarning("extract exception : more dialogue links / "
                                         + cs.Title);
                    }

                    child = DialogueManager.MasterDatabase.GetDialogueEntry(child.outgoingLinks.First());

                    // 지문의 경우에는 대사 데이터로 취급하지 않고 건너뛴다.
                    if (string.IsNullOrEmpty(child.LocalizedDialogueText) == true ||
                        child.LocalizedDialogueText.Contains("[em1]") == true) { continue; }

                    Actor actor = DialogueManager.MasterDatabase.GetActor(child.ActorID);
                    string actorName;
                    // A missing actor or ActorID 999 is labeled "Narration", which selects the
                    // narration styling in the popup.
                    if (actor == null || child.ActorID == 999)
                    {
                        actorName = "Narration";

                    }
                    else
                    {
                        actorName = actor.LocalizedName;
                    }
                    stoneDialogueData.dialogueList.Add(new DialogueElement(actorName, child.LocalizedDialogueText));
                }

                allStoneDialogues.Add(stoneDialogueData);
            }
        }

        Dictionary<string, QuestDialogue> questDialogueDic = new Dictionary<string, QuestDialogue>();

        // dialogue 이름을 파싱해서 스토리 대화 테이블을 구성한다.
        for (int dialogueIndex = 0; dialogueIndex < allStoneDialogues.Count; ++dialogueIndex)
        {
            // A title "A_3_2" yields quest id "A_3" and questNo 3. A title without an underscore
            // throws on splitString[1], and a non-numeric second part makes int.Parse throw.
            var splitString = allStoneDialogues[dialogueIndex].stoneDialogueId.Split('_');
            string questDialogueId = string.Format("{0}_{1}", splitString[0], splitString[1]);

            if (!questDialogueDic.ContainsKey(questDialogueId))
            {
                questDialogueDic.Add(questDialogueId, new QuestDialogue());
            }

            // Repeated for every stone of the same quest. The values are the same each time, so
            // the last write is equivalent to the first.
            questDialogueDic[questDialogueId].questNo = int.Parse(splitString[1]);
            questDialogueDic[questDialogueId].questDialogueId = questDialogueId;
            questDialogueDic[questDialogueId].questTitle = DialogueLua.GetLocalizedQuestField(questDialogueId, "EventName").AsString;
            questDialogueDic[questDialogueId].stoneDialogueList.Add(allStoneDialogues[dialogueIndex]);
            _questNameList.Add(questDialogueId);
        }

        foreach (var questDialogue in questDialogueDic)
        {
            // Quests lacking a usable "Chapter" field land in whatever chapter AsInt yields.
            int id = DialogueLua.GetQuestField(questDialogue.Key, "Chapter").AsInt;

            if (!_allQuestDialogueInfoDict.ContainsKey(id))
            {
                _allQuestDialogueInfoDict.Add(id, new ChapterDialogue());
            }

            _allQuestDialogueInfoDict[id].questDialogueList.Add(questDialogue.Value);
        }

        // 각 퀘스트 / 돌 대사 목록 정렬.
        foreach (var outterPair in _allQuestDialogueInfoDict)
        {
            // Quests are ordered by numeric questNo, but stones by string CompareTo, so "A_3_10"
            // sorts before "A_3_2".
            outterPair.Value.questDialogueList.Sort((x, y) => x.questNo.CompareTo(y.questNo));

            for (int i = 0; i < outterPair.Value.questDialogueList.Count; ++i)
            {
                outterPair.Value.questDialogueList[i].stoneDialogueList
                    .Sort((x, y) => x.stoneDialogueId.CompareTo(y.stoneDialogueId));
            }
        }

        // Rebuilt data may change which quests count as completed and unread, so the notification
        // check runs again.
        CheckNewIcon();
    }
}
