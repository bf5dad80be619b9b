/*
 * Drives a paged gallery screen that shows twelve entries per page from the view model's
 * GalleryItemList and opens a detail popup or a hint popup when an entry is picked. Awake looks up
 * every slot, popup and hint widget once and caches them in parallel arrays indexed by slot
 * number. selectedPageChanged sets the page count, and ChangePage then fills the slots from that.
 * Selecting a slot maps it to a list entry through the current page, and the detail popup pushes a
 * UI depth event whose callback closes it and reports the reading time to analytics. A language
 * change re-applies text styles and reloads each entry's localized name and descriptions.
 */
using PixelCrushers.DialogueSystem.SequencerCommands;
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using UniRx;
using GameDataEditor;
using UnityEngine.UI;
using TMPro;
using System.Collections.Generic;
using System;
using System.Collections;
using System.Text;

public class GalleryUIView : GalleryUIViewBase
{
	private const bool DEBUG_MODE = false;

    /// <summary>
    /// Number of slots on one page, and the stride used to map a slot to a list entry: list index =
    /// slot + page * 12.
    /// </summary>
    private const int _elementCount = 12;
    /// <summary>
    /// Capacity of the popup's description line arrays; the popup shows at most this many lines.
    /// </summary>
    private const int _descriptionCount = 4;
    private const int _hintCount = 5;
    
    public Button btnGalleryPopupClose;

    private Sprite _galleryImageEmptyBack;
    private Sprite _galleryImageBack;

    private int _pageMax;
    private int _currentPage;
    /// <summary>
    /// Slot objects in grid order, filled row by row in Awake; the other _galleryElement arrays
    /// share these indices.
    /// </summary>
    private GameObject[] _galleryElementArray;
    private GameObject[] _galleryPopupGalleryDescriptionArray;
    private TextMeshProUGUI[] _galleryPopupGalleryDescriptionArrayText;

    // GalleryElement
    private TextMeshProUGUI[] _galleryElementName;
    private Image[] _galleryElementNewIndicator;
    private Image[] _galleryElementGalleryImage;
    private Image[] _galleryElementGalleryBack;
    private GameObject[] _galleryElementProgressBar;
    private Image[] _galleryElementProgressBarImage;

    // GalleryHintPopup
    private GameObject _galleryHintPopup;
    private TextMeshProUGUI _galleryHintText;
    /// <summary>
    /// Hint images keyed by their child object names; an image is shown when the selected entry's
    /// hintInfo contains its key.
    /// </summary>
    private Dictionary<string, GameObject> _galleryHintImageDict;

    private string _galleryHintLocationEast;
    private string _galleryHintLocationYellowBrickRoad;

    // GalleryPopup
    private GameObject _galleryPopup;
    private ScrollRect _galleryPopupGalleryDescScrollRect;
    private GameObject _galleryPopupGalleryDescription;
    private GameObject _galleryPopupGalleryName;
    private Image _galleryPopupGalleryImage;
    private TextMeshProUGUI _galleryPopupGalleryNameText;

    private GridLayoutGroup _grid;

    private StatusUIView _statusUIView;
    private AnalyticsGalleryPopupReadEvent _analyticsGalleryPopupReadEvent;
    /// <summary>
    /// Time the detail popup was opened; CloseGalleryPopup subtracts it from the current time to
    /// get the reading time.
    /// </summary>
    private DateTime _galleryReadDateTime;

    private StringBuilder _sb;
    /// <summary>
    /// Slot indices opened since the Temp resource cache was last cleared;
    /// CheckAndReleaseGalleryResources empties it together with that cache.
    /// </summary>
    private HashSet<int> _loadedGallerySet = new HashSet<int>();

    protected override void Awake()
    {
        base.Awake();
        _sb = new StringBuilder();
        _galleryElementArray = new GameObject[_elementCount];

        // Walks each row under GalleryGrid and then each cell in that row, so slots are numbered
        // left to right, row after row. The grid may hold at most _elementCount cells in total,
        // and the loop below expects exactly that many.
        Transform galleryGridTransform = uiContainer.transform.Find("GalleryGrid");
        int index = 0;
        for (int i = 0; i < galleryGridTransform.childCount; i++)
        {
            for (int j = 0; j < galleryGridTransform.GetChild(i).childCount; j++)
            {
                _galleryElementArray[index] = galleryGridTransform.GetChild(i).GetChild(j).gameObject;
                index++;
            }
        }
        _analyticsGalleryPopupReadEvent = new AnalyticsGalleryPopupReadEvent();


        _galleryElementName = new TextMeshProUGUI[_elementCount];
        _galleryElementNewIndicator = new Image[_elementCount];
        _galleryElementGalleryImage = new Image[_elementCount];
        _galleryElementGalleryBack = new Image[_elementCount];
        _galleryElementProgressBar = new GameObject[_elementCount];
        _galleryElementProgressBarImage = new Image[_elementCount];
        // Each slot needs Name, NewIndicator, GalleryImage and ProgressBar/Progress children and
        // an Image on its root, or the lookup fails here.
        for (int i = 0; i < _elementCount; i++)
        {
            _galleryElementName[i] = _galleryElementArray[i].transform.Find("Name").GetComponent<TextMeshProUGUI>();
            _galleryElementNewIndicator[i] = _galleryElementArray[i].transform.Find("NewIndicator").GetComponent<Image>();
            _galleryElementGalleryBack[i] = _galleryElementArray[i].GetComponent<Image>();
            _galleryElementGalleryImage[i] = _galleryElementArray[i].transform.Find("GalleryImage").GetComponent<Image>();
            _galleryElementProgressBar[i] = _galleryElementArray[i].transform.Find("ProgressBar").gameObject;
            _galleryElementProgressBarImage[i] = _galleryElementProgressBar[i].transform.Find("Progress").GetComponent<Image>();
        }
        
        _galleryImageEmptyBack = AutoSingletonManager<ResourceManager>.Instance.GetSpriteByGDEKey(GDEItemKeys.Game_Sprite_Sprite_UI_Gallery_Empty, ResourceManager.CacheLifeTime.Game);
        _galleryImageBack = AutoSingletonManager<ResourceManager>.Instance.GetSpriteByGDEKey(GDEItemKeys.Game_Sprite_Sprite_UI_Gallery_Back, ResourceManager.CacheLifeTime.Game);

        _galleryPopup = transform.Find("GalleryPopup").gameObject;
        _galleryPopupGalleryImage = _galleryPopup.transform.Find("GalleryImage").GetComponent<Image>();
        _galleryPopupGalleryName = _galleryPopup.transform.Find("GalleryName").gameObject;
        _galleryPopupGalleryNameText = _galleryPopupGalleryName.transform.Find("Text").GetComponent<TextMeshProUGUI>();

        _galleryPopupGalleryDescScrollRect = _galleryPopup.transform.FindChild("GalleryDescriptionScroll").GetComponent<ScrollRect>();
        _galleryPopupGalleryDescription = _galleryPopupGalleryDescScrollRect.transform.Find("GalleryDescription").gameObject;

        _galleryPopupGalleryDescriptionArray = new GameObject[_descriptionCount];
        _galleryPopupGalleryDescriptionArrayText = new TextMeshProUGUI[_descriptionCount];
        // Uses the real child count, so GalleryDescription may have at most _descriptionCount
        // children.
        for (int i = 0; i < _galleryPopupGalleryDescription.transform.childCount; i++)
        {
            _galleryPopupGalleryDescriptionArray[i] = _galleryPopupGalleryDescription.transform.GetChild(i).gameObject;
            _galleryPopupGalleryDescriptionArrayText[i] = _galleryPopupGalleryDescriptionArray[i].GetComponent<TextMeshProUGUI>();
        }

        _galleryHintPopup = transform.Find("GalleryHintPopup").gameObject;
        _galleryHintText = _galleryHintPopup.transform.Find("Popup/HintText").GetComponent<TextMeshProUGUI>();

        Transform hintImageGridTransform = _galleryHintPopup.transform.Find("Popup/HintImageGrid");
        _galleryHintImageDict = new Dictionary<string, GameObject>();
        // Dictionary.Add throws on a repeated key, so the hint image children must all have
        // different names.
        for (int i = 0; i < hintImageGridTransform.childCount; i++)
        {
            Transform child = hintImageGridTransform.GetChild(i);
            _galleryHintImageDict.Add(child.name, child.gameObject);
        }
        
        // The hint popup starts hidden and is shown only by ShowGalleryHintPopup.
        _galleryHintPopup.SetActive(false);

        _statusUIView = GetComponent<StatusUIView>();
        _currentPage = 0;
    }
    
    public override void Bind()
    {
        base.Bind();

        // The popup's close button goes through the same handler as the depth event's callback, so
        // both paths publish the same events.
        this.BindButtonToHandler(btnGalleryPopupClose, OnGalleryPopupCloseBtnClicked);
    }

    protected override void Initialize()
    {
        base.Initialize();
        
        // Passes true so that only text styles and the hint location strings are loaded; per-item
        // texts are reloaded only on a language change.
        LocalizeUI(true);
    }

    /// <summary>
    /// Applies localized text styles to every slot name, the popup title and each description line,
    /// and caches the two hint location strings. When called for a language change it also rewrites
    /// each item's localized name and description texts from its User_GalleryUI data.
    /// </summary>
    private void LocalizeUI(bool isFromInitialize = false)
    {
        for (int i = 0; i < _elementCount; i++)
        {
            AutoSingletonManager<ResourceManager>.Instance.SetTextStyleFromLocalization(_galleryElementName[i], GDEItemKeys.Game_LocalizedTextStyle_LocalStyle_UI_Gallery_Name);
        }

        AutoSingletonManager<ResourceManager>.Instance.SetTextStyleFromLocalization(_galleryPopupGalleryNameText, GDEItemKeys.Game_LocalizedTextStyle_LocalStyle_UI_Gallery_Popup_Name);

        for (int i = 0; i < _galleryPopupGalleryDescription.transform.childCount; i++)
        {
            AutoSingletonManager<ResourceManager>.Instance.SetTextStyleFromLocalization(_galleryPopupGalleryDescriptionArrayText[i], GDEItemKeys.Game_LocalizedTextStyle_LocalStyle_UI_Gallery_Popup_Text);
        }

        _galleryHintLocationEast = AutoSingletonManager<ResourceManager>.Instance.GetLocalizedText(GDEItemKeys.Game_LocalizedText_Local_GalleryHintPopup_East);
        _galleryHintLocationYellowBrickRoad = AutoSingletonManager<ResourceManager>.Instance.GetLocalizedText(GDEItemKeys.Game_LocalizedText_Local_GalleryHintPopup_YellowBrickRoad);

        if (!isFromInitialize)
        {
            List<string> galleryUIDataKeyList;
            GDEDataManager.GetAllDataKeysBySchema("User_GalleryUI", out galleryUIDataKeyList);

            GDEUser_GalleryUIData galleryUIData = null;
            // Relies on the schema key list being in the same order as GalleryItemList, since
            // entry dataIndex of one is written into entry dataIndex of the other. Each item also
            // needs at least as many descriptionList entries as the localized list returns.
            for (int dataIndex = 0; dataIndex < galleryUIDataKeyList.Count; dataIndex++)
            {
                var galleryDataKey = galleryUIDataKeyList[dataIndex];
                galleryUIData = AutoSingletonManager<GDEHelper>.Instance.GetData<GDEUser_GalleryUIData>(galleryDataKey);

                GalleryUI.GalleryItemList[dataIndex].localizedName = AutoSingletonManager<ResourceManager>.Instance.GetLocalizedText(galleryUIData.galleryName);
                var descriptionList = AutoSingletonManager<ResourceManager>.Instance.GetLocalizedTextList(galleryUIData.descriptions);
                for (int descIndex = 0; descIndex < descriptionList.Count; descIndex++)
                {
                    GalleryUI.GalleryItemList[dataIndex].descriptionList[descIndex].text = descriptionList[descIndex];
                }
            }
        }
    }

    protected override void SubscribeEvent()
    {
        base.SubscribeEvent();

        // Both subscriptions are tied to this view's lifetime through DisposeWith.
        this.OnEvent<ShowGalleryCommand>().Subscribe(ShowGalleryEventPopup).DisposeWith(this);
        this.OnEvent<LanguageChangedEvent>().Subscribe(_ => this.LocalizeUI()).DisposeWith(this);
    }

    public override void IsActiveChanged(bool active)
    {
        base.IsActiveChanged(active);

        // Before binding has finished the item list is not ready, so paging and the container
        // toggle are both skipped.
        if (!GalleryUI.IsUFrameBindingFinished) return;

        if (active)
        {
            // Opening the screen jumps to the page that holds the first entry flagged as newly
            // unlocked, or page 0 when none is.
            int newLabeledPage = GetNewLabeledPage();
            ChangePage(newLabeledPage);
        }

        if (uiContainer != null)
            uiContainer.SetActive(active);
    }

    public void SetActive(bool active)
    {
        // Assigns only when the value really differs.
        if (GalleryUI.IsActive != active)
            GalleryUI.IsActive = active;
    }

    /// <summary>
    /// Moves forward and wraps around; with _pageMax 3, page 2 goes to (2 + 1) % 3 = 0. _pageMax
    /// comes from selectedPageChanged, which must have run first.
    /// </summary>
    public void PageToRight()
    {
        CheckAndReleaseGalleryResources();

        _currentPage++;
        _currentPage %= _pageMax;
        ChangePage(_currentPage);
    }

    public void PageToLeft()
    {
        CheckAndReleaseGalleryResources();

        // Moves back and wraps around; with _pageMax 3, page 0 goes to -1 + 3 = 2.
        _currentPage--;
        if (_currentPage < 0)
            _currentPage += _pageMax;
        ChangePage(_currentPage);
    }

    #region Public Methods
    /// <summary>
    /// Ignores any page outside 0.._pageMax-1, so nothing is drawn while _pageMax is still 0. Each
    /// slot i shows list entry i + page * 12 (page 1, slot 3 shows entry 15); slots past the end of
    /// the list are hidden.
    /// </summary>
    public void ChangePage(int page)
    {
        if (page < 0 || page >= _pageMax)
            return;

        _currentPage = page;

        for (int i = 0; i < _galleryElementArray.Length; i++)
        {
            int index = i + _currentPage * _elementCount;
            if (index < GalleryUI.GalleryItemList.Count)
            {
                var galleryItem = GalleryUI.GalleryItemList[index];
                _galleryElementName[i].text = galleryItem.localizedName;

                // Unlocked entries get the filled back sprite and their illustration; locked ones
                // get the empty back and a clear image.
                if (galleryItem.unlocked)
                {
                    _galleryElementGalleryBack[i].sprite = _galleryImageBack;
                    _galleryElementGalleryBack[i].type = Image.Type.Sliced;
                    _galleryElementGalleryBack[i].color = new Color(1f, 1f, 1f, 1f);

                    // Loaded with CacheLifeTime.None, while the shared material is cached as Temp
                    // and is dropped by CheckAndReleaseGalleryResources.
                    var sprite = AutoSingletonManager<ResourceManager>.Instance.GetSpriteByGDEKey(galleryItem.illustFilename, ResourceManager.CacheLifeTime.None);
                    if (sprite == null)
                    {
                        _galleryElementGalleryImage[i].sprite = null;
                        _galleryElementGalleryImage[i].material = null;

                    }
                    else
                    {
                        _galleryElementGalleryImage[i].sprite = sprite;
                        _galleryElementGalleryImage[i].material = AutoSingletonManager<ResourceManager>.Instance.Load<Material>("OZ/SpriteSheet/UI/UI_GalleryImage/", "UI_Gallery", ResourceManager.CacheLifeTime.Temp);
                    }
                    _galleryElementGalleryImage[i].color = Color.white;
                }
                else
                {
                    _galleryElementGalleryBack[i].sprite = _galleryImageEmptyBack;
                    _galleryElementGalleryBack[i].type = Image.Type.Sliced;
                    _galleryElementGalleryBack[i].color = Color.white;
                    _galleryElementGalleryImage[i].sprite = null;
                    _galleryElementGalleryImage[i].color = Color.clear;
                    
                }
                _galleryElementNewIndicator[i].enabled = galleryItem.newUnlock;


                // The bar shows the share of unlocked descriptions: 1 of 4 gives a fill of 0.25.
                // When all are unlocked, including an entry with no descriptions where 0 equals 0,
                // the bar is hidden and no division happens.
                int descriptionCount = galleryItem.descriptionList.Count;
                int unlockedCount = 0;
                for (int j = 0; j < descriptionCount; j++)
                {
                    if (galleryItem.descriptionList[j].unlocked == true) unlockedCount++;
                }

                if (descriptionCount == unlockedCount)
                {                    
                    _galleryElementProgressBar[i].SetActive(false);
                    _galleryElementGalleryImage[i].color = Color.white;
                }
                else
                {
                    _galleryElementProgressBar[i].SetActive(true);
                    float fillAmount = (float)unlockedCount / (float)descriptionCount;
                    _galleryElementProgressBarImage[i].fillAmount = Mathf.Clamp01(fillAmount);
                }
                _galleryElementArray[i].SetActive(true);
            }
            else
            {
                _galleryElementArray[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// galleryPageIndex is a slot on the current page, not a list index. A locked entry opens the
    /// hint popup instead of the detail popup.
    /// </summary>
    public void GallerySelected(int galleryPageIndex)
    {
        int index = galleryPageIndex + _currentPage * _elementCount;
        if (index >= GalleryUI.GalleryItemList.Count) return;

        var gelleryItem = GalleryUI.GalleryItemList[index];
        if (gelleryItem.unlocked == false)
        {
            ShowGalleryHintPopup(galleryPageIndex);
            return;
        }

        // Clears the new flag on the view model, on the slot's indicator and on the saved
        // User_GalleryUI record keyed "Gallery_" plus the entry name, so the flag stays cleared
        // after reload.
        if (gelleryItem.newUnlock == true)
        {
            gelleryItem.newUnlock = false;
            _galleryElementNewIndicator[galleryPageIndex].enabled = false;

            GDEUser_GalleryUIData galleryUIData = AutoSingletonManager<GDEHelper>.Instance.GetData<GDEUser_GalleryUIData>("Gallery_" + gelleryItem.name);
            if (galleryUIData != null)
                galleryUIData.newUnlock = false;
        }

        ShowGalleryPopup(gelleryItem);

        // Lets the status view refresh its own new-gallery marker now that this entry is no longer
        // new.
        _statusUIView.CheckNewGallery();      

        // Records the slot as having loaded gallery resources, for the cache release check done on
        // page turns.
        _loadedGallerySet.Add(galleryPageIndex);  
    }

    /// <summary>
    /// Opens the detail popup for an entry already known to be unlocked. Unlocked descriptions show
    /// their text in white; locked ones stay visible as a grey placeholder.
    /// </summary>
    public void ShowGalleryPopup(GalleryUIItemViewModel selectedGalleryItem)
    {
        _galleryReadDateTime = DateTime.Now;

        _galleryPopupGalleryNameText.text = selectedGalleryItem.localizedName;
        _galleryPopupGalleryImage.sprite = AutoSingletonManager<ResourceManager>.Instance.GetSpriteByGDEKey("Sprite_UI_GalleryImage_" + selectedGalleryItem.name, ResourceManager.CacheLifeTime.None);
        if (_galleryPopupGalleryImage.sprite != null)
        {
            _galleryPopupGalleryImage.material = AutoSingletonManager<ResourceManager>.Instance.Load<Material>("OZ/SpriteSheet/UI/UI_GalleryImage/", "UI_Gallery", ResourceManager.CacheLifeTime.Temp);
        }

        for (int i = 0; i < _galleryPopupGalleryDescriptionArray.Length; i++)
        {
            if (i < selectedGalleryItem.descriptionList.Count)
            {
                _galleryPopupGalleryDescriptionArray[i].SetActive(true);

                if (selectedGalleryItem.descriptionList[i].unlocked)
                {
                    _galleryPopupGalleryDescriptionArrayText[i].text = selectedGalleryItem.descriptionList[i].text;
                    _galleryPopupGalleryDescriptionArrayText[i].color = Color.white;
                }
                else
                {
                    _galleryPopupGalleryDescriptionArrayText[i].color = MMTools.HexToColorRGBA("6A6A6AFF");
                    _galleryPopupGalleryDescriptionArrayText[i].text = "? ? ? ? ?";
                }
            }
            else
            {
                _galleryPopupGalleryDescriptionArray[i].SetActive(false);
            }
        }

        // A vertical normalized position of 1 is the top, so each popup opens scrolled to its
        // first line.
        _galleryPopupGalleryDescScrollRect.verticalNormalizedPosition = 1.0f;
        _galleryPopup.SetActive(true);
        // Moves the popup, and then this view, to the end of their siblings so they draw above the
        // other UI.
        _galleryPopup.transform.rectTransform().SetAsLastSibling();
        transform.rectTransform().SetAsLastSibling();

        // The depth stack keeps the close callback, so popping this level from elsewhere closes
        // the popup through the same handler as the button.
        UIDepthChangeEvent evnt = new UIDepthChangeEvent(UIDepthChangeType.Push, () => { OnGalleryPopupCloseBtnClicked(); });
        Publish(evnt);

        StartCoroutine(LayoutScroll());
    }

    /// <summary>
    /// Opens the popup from a ShowGalleryCommand, found by name, and does nothing if that entry is
    /// locked. Only the description at data.descriptionIndex is shown in full in white; other
    /// unlocked lines are grey previews, and locked lines are hidden.
    /// </summary>
    public void ShowGalleryEventPopup(ShowGalleryCommand data)
    {
        _galleryReadDateTime = DateTime.Now;

        int galleryItemIndex = GetGalleryItemIndex(data.galleryName);
        var selectedGalleryItem = GalleryUI.GalleryItemList[galleryItemIndex];
        if (selectedGalleryItem.unlocked == false) return;

        _galleryPopupGalleryNameText.text = selectedGalleryItem.localizedName;
        _galleryPopupGalleryImage.sprite = AutoSingletonManager<ResourceManager>.Instance.GetSpriteByGDEKey("Sprite_UI_GalleryImage_" + selectedGalleryItem.name, ResourceManager.CacheLifeTime.None);
        if (_galleryPopupGalleryImage.sprite != null)
        {
            _galleryPopupGalleryImage.material = AutoSingletonManager<ResourceManager>.Instance.Load<Material>("OZ/SpriteSheet/UI/UI_GalleryImage/", "UI_Gallery", ResourceManager.CacheLifeTime.Temp);
        }

        for (int i = 0; i < _galleryPopupGalleryDescriptionArray.Length; i++)
        {
            if (i < selectedGalleryItem.descriptionList.Count)
            {
                if (selectedGalleryItem.descriptionList[i].unlocked)
                {
                    _galleryPopupGalleryDescriptionArray[i].SetActive(true);
                    if (i == data.descriptionIndex)
                    {
                        _galleryPopupGalleryDescriptionArrayText[i].color = Color.white;
                        _galleryPopupGalleryDescriptionArrayText[i].text = selectedGalleryItem.descriptionList[i].text;
                    }
                    else
                    {
                        var descriptionText = selectedGalleryItem.descriptionList[i].text;
                        _galleryPopupGalleryDescriptionArrayText[i].color = MMTools.HexToColorRGBA("6A6A6AFF");
                        // Previews keep the first 15 characters plus "...": a 20-character text
                        // becomes its first 15 characters and "...", a 10-character text keeps all
                        // 10 plus "...", and null becomes just "...".
                        _galleryPopupGalleryDescriptionArrayText[i].text = (descriptionText != null && descriptionText.Length > 15) ? descriptionText.Substring(0, 15) + "..." : descriptionText + "...";
                    }
                    
                }
                else
                {
                    _galleryPopupGalleryDescriptionArray[i].SetActive(false);
                }
            }
            else
            {
                _galleryPopupGalleryDescriptionArray[i].SetActive(false);
            }
        }

        _galleryPopupGalleryDescScrollRect.verticalNormalizedPosition = 1.0f;

        // Plays the "discover" sound, which the popup opened by selecting a slot does not play.
        PlayEffectSound sound = new PlayEffectSound();
        sound.soundName = "discover";
        Publish(sound);

        _galleryPopup.SetActive(true);
        _galleryPopup.transform.rectTransform().SetAsLastSibling();
        transform.rectTransform().SetAsLastSibling();
        var evnt = new UIDepthChangeEvent(UIDepthChangeType.Push, () => { OnGalleryPopupCloseBtnClicked(); });
        Publish(evnt);

        StartCoroutine(LayoutScroll());
    }

    /// <summary>
    /// Returns the index of the entry with a matching name, or -1 when there is none. The loop does
    /// not stop early, so when names repeat the last match wins.
    /// </summary>
    private int GetGalleryItemIndex(string galleryName)
    {
        int itemIndex = -1;
        for (int i = 0; i < GalleryUI.GalleryItemList.Count; i++)
        {
            if(galleryName == GalleryUI.GalleryItemList[i].name)
            {
                itemIndex = i;
            }
        }

        return itemIndex;
    }

    /// <summary>
    /// Auto-scrolls the description list: after a 2 second pause it does nothing if the viewport is
    /// taller than the content. Otherwise, each frame it pushes the content upward at 50 units per
    /// second, pausing 2 seconds whenever a touch or key is down.
    /// </summary>
    private IEnumerator LayoutScroll()
    {
        yield return new WaitForSeconds(2);

        float scrollRectHeight = _galleryPopupGalleryDescScrollRect.transform.rectTransform().GetHeight();
        float scrollRectContentHeight = _galleryPopupGalleryDescScrollRect.content.rectTransform().GetHeight();

        if (scrollRectHeight > scrollRectContentHeight)
        {
            yield break;
        }

        // The loop ends when GalleryUI.IsActive becomes false or when the list reaches the bottom,
        // where the normalized position is 0.
        while (GalleryUI.IsActive)
        {
            if (Input.touchCount > 0 || Input.anyKey)
            {
                Debug.Log("Touched. rest 2 sec");
                yield return new WaitForSeconds(2.0f);
            }
            else
            {
                _galleryPopupGalleryDescScrollRect.velocity = new Vector2(0, 50);

                if(_galleryPopupGalleryDescScrollRect.verticalNormalizedPosition < float.Epsilon)
                {
                    yield break;
                }
            }
            yield return null;
        }
    }

    public void CloseGalleryPopup()
    {
        // Drops the popup's sprite and material references so that its image is no longer held by
        // the UI.
        _galleryPopupGalleryImage.sprite = null;
        _galleryPopupGalleryImage.material = null;
        _galleryPopup.SetActive(false);

        // Reading time is in seconds since the popup opened; opening it 12.5 seconds earlier gives
        // 12.5. The same event object is reused and its field is overwritten on every close.
        _analyticsGalleryPopupReadEvent.readTime = (float)DateTime.Now.Subtract(_galleryReadDateTime).TotalSeconds;
        Publish(_analyticsGalleryPopupReadEvent);
    }

    public void ShowGalleryHintPopup(int index)
    {
        // Same slot-to-entry mapping as GallerySelected.
        int itemIndex = index + _currentPage * _elementCount;
        if (itemIndex >= GalleryUI.GalleryItemList.Count) return;

        GalleryUIItemViewModel selectedGalleryItem = GalleryUI.GalleryItemList[itemIndex];
        
        // Each hint image is shown or hidden on its own, so every image in the dictionary is set
        // on each call.
        foreach (KeyValuePair<string, GameObject> entry in _galleryHintImageDict)
        {
            var isGalleryUnlocked = selectedGalleryItem.hintInfo.Contains(entry.Key);
            _galleryHintImageDict[entry.Key].SetActive(isGalleryUnlocked);
        }

        // Builds a comma-separated list of location names: "e" adds the east name and "y" adds the
        // yellow brick road name, so an entry with both gets the two names joined by ", ".
        _sb.Clear();
        if (selectedGalleryItem.hintInfo.Contains("e"))
        {
            if(_sb.Length > 0)
            {
                _sb.Append(", ");
            }
            _sb.Append(_galleryHintLocationEast);
        }
        if (selectedGalleryItem.hintInfo.Contains("y"))
        {
            if (_sb.Length > 0)
            {
                _sb.Append(", ");
            }
            _sb.Append(_galleryHintLocationYellowBrickRoad);
        }
        var locationString = _sb.ToString();
        var format = AutoSingletonManager<ResourceManager>.Instance.GetLocalizedText(GDEItemKeys.Game_LocalizedText_Local_GalleryHintPopup_Description_Format);

        // The localized format string takes the location list as its {0} argument.
        _galleryHintText.text = string.Format(format, locationString);

        _galleryHintPopup.SetActive(true);
    }

    /// <summary>
    /// Marks every entry and every description unlocked on the view model only, then redraws the
    /// current page so the change shows at once.
    /// </summary>
    public void UnlockAll()
    {
        for (int i = 0; i < GalleryUI.GalleryItemList.Count; i++)
        {
            var gallery = GalleryUI.GalleryItemList[i];
            gallery.unlocked = true;
            for (int j = 0; j < gallery.descriptionList.Count; j++)
            {
                gallery.descriptionList[j].unlocked = true;
            }
        }
        ChangePage(_currentPage);
    }

#endregion

#region Event Handlers

    /// <summary>
    /// Recomputes the page count before changing page: 25 entries give ceil(25 / 12) = 3 pages, 24
    /// give 2, and 0 give 0.
    /// </summary>
    public override void selectedPageChanged(int arg1)
	{
        if (!GalleryUI.IsUFrameBindingFinished) return;

        _pageMax = (int)Mathf.Ceil(GalleryUI.GalleryItemList.Count / (float)_elementCount);
        ChangePage(arg1);
	}

    /// <summary>
    /// Returns the page of the first entry with newUnlock set; entry 13 gives page 13 / 12 = 1, and
    /// with no such entry it returns page 0.
    /// </summary>
    private int GetNewLabeledPage()
    {
        int galleryPageIndex = 0;
        for(int i = 0; i < GalleryUI.GalleryItemList.Count; i++)
        {
            if (GalleryUI.GalleryItemList[i].newUnlock == true)
            {
                galleryPageIndex = i;
                break;
            }
        }

        return galleryPageIndex / _elementCount;
    }
    
    /// <summary>
    /// Publishes the close command, closes the popup and sends its analytics event, then pops the
    /// depth level that ShowGalleryPopup or ShowGalleryEventPopup pushed.
    /// </summary>
    private void OnGalleryPopupCloseBtnClicked()
    {
        Publish(new CloseShowGalleryWindowCommand());
        CloseGalleryPopup();
        Publish(new UIDepthChangeEvent(UIDepthChangeType.Pop));
    }

    /// <summary>
    /// Clears only each slot's image sprite; materials, back sprites and indicators stay as they
    /// are.
    /// </summary>
    public void ReleaseGalleryElementArray()
    {
        for (int i = 0; i < _galleryElementArray.Length; i++)
        {
            _galleryElementGalleryImage[i].sprite = null;
        }
    }

    /// <summary>
    /// Clears every Temp-lifetime resource, including the gallery material loaded by ChangePage and
    /// the popups, once 16 or more slots are recorded, then starts counting again from empty.
    /// </summary>
    private void CheckAndReleaseGalleryResources()
    {
        if (_loadedGallerySet.Count >= 16)
        {
            AutoSingletonManager<ResourceManager>.Instance.ClearResources(ResourceManager.CacheLifeTime.Temp);
            _loadedGallerySet.Clear();
        }
    }

#endregion
}
