/*
 * Runs a paged illustration gallery. It shows a grid of thumbnails for the records of schema
 * "Game_IllustData" and opens a full-canvas popup for unlocked ones. Awake caches the grid's child
 * widgets by hierarchy path, picks a column count from the canvas aspect ratio, loads the two
 * frame sprites and computes the last page index. Activating the screen pushes a UI depth entry
 * and shows page 0, and ShowIllust pushes a second entry that IllustPopupClose pops. Full-size
 * images go into the Temp cache, and their record indices are counted so that the cache can be
 * cleared on a page change or on deactivation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DG.Tweening;
using GameDataEditor;
using Game.Utility;
using PixelCrushers.DialogueSystem;
using TMPro;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using uFrame.Kernel;
using uFrame.MVVM.Bindings;

public class IllustGalleryScreenView : IllustGalleryScreenViewBase
{
    /// <summary>
    /// Reused to build the page label, so each refresh doesn't allocate a new builder.
    /// </summary>
    private StringBuilder _sb;

    private Transform _trIllustList;
    /// <summary>
    /// The five widget arrays run in parallel: index i is grid slot i, one slot per child of
    /// IllustList.
    /// </summary>
    private Image[] _uiImages;
    private TextMeshProUGUI[] _uiTexts;
    private Image[] _uiImageFrame;
    private Image[] _uiLockFrame;
    private Image[] _originalStamp;
    private Sprite _mainImageFrame;
    private Sprite _subImageFrame;

    /// <summary>
    /// Record keys in schema order. Slot i of page p shows the key at p * slotCount + i.
    /// </summary>
    private List<string> _illustKeys;

    /// <summary>
    /// Zero-based index of the last page, not the page count.
    /// </summary>
    private int _pageMax;

    private int _currentPage;

    private TextMeshProUGUI _pageText;

    private GameObject _illustPopup;
    private Image _popupImage;

    private TextMeshProUGUI _textPopupCaption;
    private CanvasGroup _popupCaptionGroup;
    /// <summary>
    /// Tween that fades the caption; it is killed when the popup closes.
    /// </summary>
    private Sequence _captionSequence;

    /// <summary>
    /// Absolute record indices of full images opened since the last Temp clear. Being a set,
    /// opening the same illustration again doesn't raise the count.
    /// </summary>
    private HashSet<int> _loadedIllustIndexSet = new HashSet<int>();

    private Color _colorEnable;
    private Color _colorDisable;

    protected override void Awake()
    {
        base.Awake();
        
        _sb = new StringBuilder();

        _colorEnable = Color.white;
        // Dim tint applied to locked thumbnails.
        _colorDisable = new Color(0.3f, 0.3f, 0.3f, 1f);
        
        _pageText = transform.FindChild("PnlGalleryMenu/PageNo").GetComponent<TextMeshProUGUI>();
        _trIllustList = transform.FindChild("PnlGalleryMenu/IllustList");

        _uiImages = new Image[_trIllustList.childCount];
        _uiTexts = new TextMeshProUGUI[_trIllustList.childCount];
        _uiImageFrame = new Image[_trIllustList.childCount];
        _uiLockFrame = new Image[_trIllustList.childCount];
        _originalStamp = new Image[_trIllustList.childCount];
        
        _illustPopup = transform.FindChild("PnlGalleryMenu/IllustPopup").gameObject;
        _popupImage = _illustPopup.transform.FindChild("ImagePanel").GetComponent<Image>();
        _popupCaptionGroup = _illustPopup.transform.FindChild("CaptionPanel").GetComponent<CanvasGroup>();
        _textPopupCaption = _illustPopup.transform.FindChild("CaptionPanel/TextBoundary/Text").GetComponent<TextMeshProUGUI>();

        var gridLayoutGroup = _trIllustList.GetComponent<GridLayoutGroup>();
        var maxRatio = 3f / 2f;
        // Canvas width over height decides the grid. 1920x1080 gives 1.78, above 1.5, so 3
        // columns; 1440x1080 gives 1.33, so 2 columns. Exactly 1.5 takes the 2-column branch but
        // skips the title shift below, since that needs strictly less.
        var ratio = _popupImage.canvas.rectTransform().GetWidth() / _popupImage.canvas.rectTransform().GetHeight();

        if (ratio > maxRatio)
        {
            gridLayoutGroup.constraint = GridLayoutGroup.Constraint.FixedColumnCount;
            gridLayoutGroup.constraintCount = 3;
            gridLayoutGroup.spacing = new Vector2(50, 150);
        }
        else
        {
            gridLayoutGroup.constraint = GridLayoutGroup.Constraint.FixedColumnCount;
            gridLayoutGroup.constraintCount = 2;
            gridLayoutGroup.spacing = new Vector2(50, 70);
        }

        

        
        // Each child must hold Text, ImageCover, ImageCover/Lock and ImageCover/OriginalMark, or
        // the GetComponent chain throws.
        for (int i = 0; i < _trIllustList.childCount; i++)
        {
            _uiImages[i] = _trIllustList.GetChild(i).GetComponent<Image>();
            _uiTexts[i] = _uiImages[i].transform.FindChild("Text").GetComponent<TextMeshProUGUI>();
            _uiImageFrame[i] = _uiImages[i].transform.FindChild("ImageCover").GetComponent<Image>();
            _uiLockFrame[i] = _uiImageFrame[i].transform.FindChild("Lock").GetComponent<Image>();
            _originalStamp[i] = _uiImageFrame[i].transform.FindChild("OriginalMark").GetComponent<Image>();

            // In the narrower 2-column layout each slot title moves up by 13 units.
            if (ratio < maxRatio)
            {
                var pos = _uiTexts[i].rectTransform.anchoredPosition;
                _uiTexts[i].rectTransform.anchoredPosition = new Vector2(pos.x, pos.y + 13);
            }

        }

        _mainImageFrame = AutoSingletonManager<ResourceManager>.Instance.GetSpriteByGDEKey
            (GDEItemKeys.Game_Sprite_Sprite_UI_IllustGallery_Frame_Main, ResourceManager.CacheLifeTime.Scene);

        _subImageFrame = AutoSingletonManager<ResourceManager>.Instance.GetSpriteByGDEKey
            (GDEItemKeys.Game_Sprite_Sprite_UI_IllustGallery_Frame_Sub, ResourceManager.CacheLifeTime.Scene);

        GDEDataManager.GetAllDataKeysBySchema("Game_IllustData", out _illustKeys);
        // For example, 25 keys and 6 slots give ceil(4.17) = 5 pages, so _pageMax = 4. With no
        // keys it becomes -1, and ShowIllustPages then returns at once.
        _pageMax = Mathf.CeilToInt((float)_illustKeys.Count / (float) _uiImages.Length) - 1;

        _currentPage = 0;

    }

    public override void IsActiveChanged(bool active)
    {
        base.IsActiveChanged(active);

        // Until bindings are finished, no depth event is published and no page is drawn.
        if (!IllustGalleryScreen.IsUFrameBindingFinished)
        {
            return;
        }

        if (active)
        {
            // Registers ExecuteClose as the close action for this depth level. The matching Pop is
            // published on deactivation.
            Publish(new UIDepthChangeEvent(UIDepthChangeType.Push, ExecuteClose));
            ShowIllustPages(0);
        }
        else
        {
            // Temp images may be released before the depth entry is popped.
            CheckAndReleaseIllustResources();
            Publish(new UIDepthChangeEvent(UIDepthChangeType.Pop, null));
        }
    }

    protected override void Initialize()
    {
        base.Initialize();
        LocalizeUI();
    }

    protected override void SubscribeEvent()
    {
        base.SubscribeEvent();

        // Re-applies text styles on each language change. DisposeWith ties the subscription to
        // this view's lifetime.
        this.OnEvent<LanguageChangedEvent>().Subscribe(_ =>
        {
            LocalizeUI();
        }).DisposeWith(this);
    }

    /// <summary>
    /// Sets styles only. Title text is filled in by ShowIllustPages.
    /// </summary>
    private void LocalizeUI()
    {
        for (var i = 0; i < _trIllustList.childCount; i++)
        {
            AutoSingletonManager<ResourceManager>.Instance.SetTextStyleFromLocalization(_uiTexts[i],
                GDEItemKeys.Game_LocalizedTextStyle_LocalStyle_UI_MainMenu_IllustGallery_Title);
        }

        AutoSingletonManager<ResourceManager>.Instance.SetTextStyleFromLocalization(_textPopupCaption, GDEItemKeys.Game_LocalizedTextStyle_LocalStyle_Illust_Caption);
    }


    public void ShowIllustPages(int pageNo)
    {
        // _currentPage is stored even when pageNo is out of range, while the early return leaves
        // the label and slots showing the previous page.
        _currentPage = pageNo;

        if(pageNo > _pageMax)
        {
            return;
        }
        
       
        _pageText.text = _sb.Clear().Append(_currentPage + 1).Append(" / ").Append(_pageMax + 1).ToString();


        for (var i = 0; i < _uiImages.Length; i++)
        {
            // With 6 slots, page 2 slot 3 maps to record index 15.
            var index = _uiImages.Length * pageNo + i;

            if (index < _illustKeys.Count)
            {
                var data = AutoSingletonManager<GDEHelper>.Instance
                    .GetData<GDEGame_IllustDataData>(_illustKeys[index]);

                // If the lookup returns null, the slot is still enabled below and keeps its
                // earlier sprite, text and frame.
                if (data != null)
                {
                    var sprite = AutoSingletonManager<ResourceManager>.Instance.GetSpriteByGDEKey
                        (data.illustThumbnailNameKey, ResourceManager.CacheLifeTime.Scene);

                    _uiImages[i].sprite = sprite;
                    // The title comes from the Dialogue System field "EventName" of quest "Quest_"
                    // + eventNumber.
                    _uiTexts[i].text = "# " + DialogueLua.GetLocalizedQuestField("Quest_" + data.eventNumber, "EventName").AsString;

                    _uiImageFrame[i].sprite = data.isMainIllust ? _mainImageFrame : _subImageFrame;
                    _uiImageFrame[i].enabled = true;

                    // An unlocked slot shows full colour and shows the stamp only for
                    // original-story records. A locked slot is dimmed, shows the lock overlay and
                    // never shows the stamp.
                    if (data.unlocked)
                    {
                        _originalStamp[i].enabled = data.isOriginalStory;
                        _uiImages[i].color = _colorEnable;
                        _uiLockFrame[i].enabled = false;
                    }
                    else
                    {
                        _originalStamp[i].enabled = false;
                        _uiImages[i].color = _colorDisable;
                        _uiLockFrame[i].enabled = true;
                    }
                }

                _uiImages[i].enabled = true;
                _uiTexts[i].enabled = true;
            }
            else
            {
                // Slots past the last record on a partial final page are hidden completely.
                _uiImages[i].enabled = false;
                _uiTexts[i].enabled = false;
                _originalStamp[i].enabled = false;
                _uiImageFrame[i].enabled = false;
                _uiLockFrame[i].enabled = false;
            }
        }
    }

    public void ShowIllust(int index)
    {
        // index is the slot within the displayed page. _currentPage must match that page for the
        // right record to load.
        var actualIndex = _currentPage * _uiImages.Length + index;

        
        var data = AutoSingletonManager<GDEHelper>.Instance.GetData<GDEGame_IllustDataData>(_illustKeys[actualIndex]);

        if (data != null && data.unlocked)
        {
            // Temp lifetime lets CheckAndReleaseIllustResources drop these large images later.
            _popupImage.sprite = AutoSingletonManager<ResourceManager>.Instance.GetSpriteByGDEKey
                (data.illustFileNameKey, ResourceManager.CacheLifeTime.Temp);

            // The popup is stretched to the full canvas and centred.
            _popupImage.rectTransform.SetWidth(_popupImage.canvas.rectTransform().GetWidth());
            _popupImage.rectTransform.SetHeight(_popupImage.canvas.rectTransform().GetHeight());

            _popupImage.rectTransform.anchoredPosition = Vector2.zero;

            _textPopupCaption.text = AutoSingletonManager<ResourceManager>.Instance.GetLocalizedText(data.captionKey);
            _popupCaptionGroup.alpha = 1;

            _illustPopup.SetActive(true);

            // The caption stays fully visible for 3 seconds, then its alpha fades to 0 over 1
            // second.
            _captionSequence = DOTween.Sequence()
                .AppendInterval(3)
                .Append(DOTween.To(() => _popupCaptionGroup.alpha, x => _popupCaptionGroup.alpha = x, 0, 1));
            // Registers IllustPopupClose as the close action for the popup's depth level.
            Publish(new UIDepthChangeEvent(UIDepthChangeType.Push, IllustPopupClose));

            _loadedIllustIndexSet.Add(actualIndex);
        }
    }

    public void IllustPopupClose()
    {
        // The sequence is null until the first popup has opened.
        if (_captionSequence != null)
        {
            _captionSequence.Kill();
        }

        // Clears only the image reference. The cached sprite stays until the Temp cache is
        // cleared.
        _popupImage.sprite = null;
        _illustPopup.SetActive(false);
        
        Publish(new UIDepthChangeEvent(UIDepthChangeType.Pop, null));
    }

    
    public void PrevPage()
    {
        CheckAndReleaseIllustResources();

        _currentPage--;
        // Going back from page 0 wraps to the last page.
        if (_currentPage < 0)
        {
            _currentPage = _pageMax;
        }

        ShowIllustPages(_currentPage);
    }

    public void NextPage()
    {
        CheckAndReleaseIllustResources();

        _currentPage++;

        // Going past the last page wraps to page 0.
        if (_currentPage > _pageMax)
        {
            _currentPage = 0;
        }

        ShowIllustPages(_currentPage);
    }

    private void CheckAndReleaseIllustResources()
    {
        // Once 12 or more distinct illustrations have been opened, the whole Temp cache lifetime
        // is cleared and counting restarts.
        if (_loadedIllustIndexSet.Count >= 12)
        {
            AutoSingletonManager<ResourceManager>.Instance.ClearResources(ResourceManager.CacheLifeTime.Temp);

            _loadedIllustIndexSet.Clear();
        }

    }
}
