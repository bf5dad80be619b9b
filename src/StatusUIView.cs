/*
 * Runs a status screen with two tabs, character info and gallery. Awake looks up its child objects
 * by hierarchy path and keeps either a wide or a short info layout, chosen by screen aspect ratio.
 * Kernel events forward load, save, reload and open commands to the base view model. When the
 * current character changes, actor fields read from Dialogue System Lua fill in the portrait, the
 * description and up to five equip slots. Pressing an unlocked slot opens a popup and clears that
 * item's "new" flag in Lua; the header badges are recomputed from those flags. Activation pushes a
 * UI depth entry and sets 60 fps; deactivation releases Temp-cached resources, pops the entry and
 * sets 30 fps.
 */
using System;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using BehaviorDesigner.Runtime.Tasks;
using uFrame.Kernel;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using UniRx;
using PixelCrushers;
using DG.Tweening;
using PixelCrushers.DialogueSystem;
using GameDataEditor;

/// <summary>
/// Uframework miniMVVM style scene view script
/// Defining Interactions must be defined in this code, and in the viewModel.
/// StatusUI / StatusUI Source
/// </summary>
public class StatusUIView : StatusUIViewBase
{
    /// <summary>
    /// Sets the number of equip slots. Every per-slot array is this size, and Awake expects
    /// children EquipItemElement_0 through EquipItemElement_4 under the chosen info layout.
    /// </summary>
    private const int _maxEquipCount = 5;

    private GameObject _statusUIInfo;
    private GameObject _statusUIStatus;
    private GameObject _statusUIHeader;

    private GalleryUIView _galleryUIView;

    private Toggle _headerInfoToggle;
    private Toggle _headerGalleryToggle;

    private Image _headerInfoNew;
    private Image _headerGalleryNew;

    private Button _headerCloseButton;

    private Image _statusInfoImage;
    private Image _statusInfoFace;
    private TextMeshProUGUI _statusInfoText;
    private TextMeshProUGUI _statusInfoCharacterName;

    private Sprite _equipLockIconSprite;
    /// <summary>
    /// Slot objects, icons, "new" badges and name texts are parallel arrays indexed by slot, so
    /// index i in each one refers to the same slot.
    /// </summary>
    private GameObject[] _statusEquipList;
    private Image[] _statusEquipIconList;
    private Image[] _statusEquipNewIndicator;
    private TextMeshProUGUI[] _statusEquipTextList;

    /// <summary>
    /// Filled by currentCharacterChanged for each shown slot, so CharacterEquipPressed can copy the
    /// texts into the popup without looking up localization again.
    /// </summary>
    private string[] _statusEquipMainDescriptionList;
    private string[] _statusEquipSubDescriptionList;

    private GameObject _statusEquipPopup;
    private TextMeshProUGUI _statusEquipPopupName;
    private TextMeshProUGUI _statusEquipPopupMainDescrption;
    private TextMeshProUGUI _statusEquipPopupSubDescrption;
    private Image _imgStatusEquipPopup;

    private GameObject _statusGalleryPopup;
    private TextMeshProUGUI _statusGalleryPopupDescription;
    private Image _imgStatusGalleryPopupPortrait;
    private Image _imgStatusGalleryPopupPortraitFace;


    private Button _characterSelectRight;
    private Button _characterSelectLeft;

    private GameObject _characterStatusObject;

    /// <summary>
    /// Shared builder for every Lua field key and hierarchy path built here. Each use starts with
    /// Clear and turns the text into a string before the builder is used again.
    /// </summary>
    private StringBuilder _sb;

	// Awake is called before the first frame update
	protected override void Awake()
    {
        base.Awake();
        _sb = new StringBuilder();

        // Initialize controllers
        _galleryUIView = GetComponent<GalleryUIView>();

        // Initialize StatusUI components
        _statusUIStatus = transform.Find("Status/CharacterInfo/Status").gameObject;

        // Initialize height check variable
        float aspectRatio = (float)Screen.width / (float)Screen.height;
        // For example, 1920x1080 gives 1.78 and keeps "Info", while 1024x768 gives 1.33 and keeps
        // "Info_Short". The unused layout is destroyed, so the buttons, portrait, texts and equip
        // slots found later through _statusUIInfo all come from the kept one. That makes this
        // choice a precondition for every lookup that follows it.
        if (aspectRatio > 1.4f)
        {
            _statusUIInfo = transform.Find("Status/CharacterInfo/Info").gameObject;
            Destroy(transform.Find("Status/CharacterInfo/Info_Short").gameObject);
        }
        else
        {
            _statusUIInfo = transform.Find("Status/CharacterInfo/Info_Short").gameObject;
            Destroy(transform.Find("Status/CharacterInfo/Info").gameObject);
        }

        _statusUIHeader = transform.Find("Status/Header").gameObject;

        // Initialize Objects
        _characterSelectRight = _statusUIInfo.transform.Find("LeftButton").GetComponent<Button>();
        _characterSelectLeft = _statusUIInfo.transform.Find("RightButton").GetComponent<Button>();


        
        // Each toggle component is on a ToggleIcon child, and its "New" badge is a sibling found
        // through the toggle's parent.
        _headerInfoToggle = _statusUIHeader.transform.FindChild("InfoToggle/ToggleIcon").GetComponent<Toggle>();
        _headerGalleryToggle = _statusUIHeader.transform.FindChild("GalleryToggle/ToggleIcon").GetComponent<Toggle>();
        _headerInfoNew = _headerInfoToggle.transform.parent.FindChild("New").GetComponent<Image>();
        _headerGalleryNew = _headerGalleryToggle.transform.parent.FindChild("New").GetComponent<Image>();
        _headerCloseButton = transform.Find("Status/CloseButton").GetComponent<Button>();

        _statusInfoImage = _statusUIInfo.transform.Find("StatusImage/ImageMask/PortraitImage").GetComponent<Image>();
        _statusInfoFace = _statusInfoImage.transform.Find("PortraitFace").GetComponent<Image>();
        _statusInfoText = _statusUIInfo.transform.Find("StatusDescription").GetComponent<TextMeshProUGUI>();
        _statusInfoCharacterName = _statusUIInfo.transform.Find("CharacterName").GetComponent<TextMeshProUGUI>();

        _statusEquipList = new GameObject[_maxEquipCount];
        _statusEquipIconList = new Image[_maxEquipCount];
        _statusEquipNewIndicator = new Image[_maxEquipCount];
        _statusEquipTextList = new TextMeshProUGUI[_maxEquipCount];
        _statusEquipMainDescriptionList = new string[_maxEquipCount];
        _statusEquipSubDescriptionList = new string[_maxEquipCount];
        _statusEquipPopup = transform.Find("Status/EquipPopup").gameObject;
        _statusEquipPopupName = _statusEquipPopup.transform.Find("EquipName").GetComponent<TextMeshProUGUI>();
        _statusEquipPopupMainDescrption = _statusEquipPopup.transform.Find("EquipDescription/EquipMainDescription").GetComponent<TextMeshProUGUI>();
        _statusEquipPopupSubDescrption = _statusEquipPopup.transform.Find("EquipDescription/EquipSubDescription").GetComponent<TextMeshProUGUI>();
        _imgStatusEquipPopup = _statusEquipPopup.transform.Find("EquipIconImage").GetComponent<Image>();

        // The lock icon is cached with lifetime All, so the Temp clear in ReleaseStatusUIResources
        // does not drop it between openings.
        _equipLockIconSprite = AutoSingletonManager<ResourceManager>.Instance.GetSpriteByGDEKey(GDEItemKeys.Game_Sprite_Sprite_UI_Basic_Lock_Small, ResourceManager.CacheLifeTime.All);

        _statusGalleryPopup = transform.Find("Status/StatusPopup").gameObject;
        _statusGalleryPopupDescription = _statusGalleryPopup.transform.Find("StatusDescription").GetComponent<TextMeshProUGUI>();
        _imgStatusGalleryPopupPortrait = _statusGalleryPopup.transform.Find("Image/ImageMask/PortraitImage").GetComponent<Image>();
        _imgStatusGalleryPopupPortraitFace = _imgStatusGalleryPopupPortrait.transform.Find("PortraitFace").GetComponent<Image>();

        // Builds the paths "Equip/EquipItemElement_0" through "_4" and stores each slot's text,
        // icon and badge at the same index.
        for (int i = 0; i < _maxEquipCount; ++i)
        {
            _sb.Clear().Append("Equip/EquipItemElement_").Append(i);
            _statusEquipList[i] = _statusUIInfo.transform.Find(_sb.ToString()).gameObject;
            _statusEquipTextList[i] = _statusEquipList[i].transform.Find("ItemDescription").GetComponent<TextMeshProUGUI>();
            _statusEquipIconList[i] = _statusEquipList[i].transform.Find("Icon").GetComponent<Image>();
            _statusEquipNewIndicator[i] = _statusEquipList[i].transform.Find("New").GetComponent<Image>();
        }

        _characterStatusObject = _statusUIStatus.transform.Find("StatusList/CharacterList").gameObject;
    }

    // Bind event handlers to view
    public override void Bind()
    {
        base.Bind();
        // The two header toggles pass their on/off state to their handlers, and the close button
        // goes to the same handler that the depth stack uses for back navigation.
        this.BindToggleToHandler(_headerInfoToggle, OnInfoBtnSelected);
        this.BindToggleToHandler(_headerGalleryToggle, OnGalleryButtonSelected);
        this.BindButtonToHandler(_headerCloseButton, OnCloseButtonClicked);
    }

    protected override void Initialize()
    {
        base.Initialize();
        StatusUI.PopupType = OZPopupType.NewScreen;

        LocalizeUI();
    }

    protected override void SubscribeEvent()
    {
        base.SubscribeEvent();
        
        // The load, save and reload data events each run the matching view model command.
        OnEvent<LoadGDEDataCommand>()
            .Subscribe(_ =>
            {
                ExecuteLoadStatusUI();
            })
            .DisposeWith(this);

        OnEvent<SaveGDEDataCommand>()
            .Subscribe(_ =>
            {
                ExecuteSaveStatusUI();
            })
            .DisposeWith(this);

        OnEvent<ReloadGDEDataCommand>()
            .Subscribe(_ =>
            {
                ExecuteReloadStatusUI();
            })
            .DisposeWith(this);

        // Each time the screen opens, the info toggle is selected and turned on after the screen
        // is shown, so the Info tab is the one marked active.
        OnEvent<OpenStatusUICommand>()
            .Subscribe(_ =>
            {
                ExecuteShow();
                _headerInfoToggle.Select();
                _headerInfoToggle.isOn = true;
            })
            .DisposeWith(this);

        OnEvent<LanguageChangedEvent>()
            .Subscribe(_ => LocalizeUI())
            .DisposeWith(this);
    }

    public override void IsActiveChanged(bool active)
    {
        base.IsActiveChanged(active);

        // Until uFrame binding has finished, only the base class reacts. No badges, events,
        // frame-rate change or container toggle happen.
        if (!StatusUI.IsUFrameBindingFinished)
        {
            return;
        }

        if (active)
        {
            // On activation the header badges are refreshed first. The depth push registers
            // OnCloseButtonClicked as the close callback for this layer.
            CheckNewContents();
            Publish(new UIEnabledEvent());
            Publish(new UIDepthChangeEvent(UIDepthChangeType.Push, OnCloseButtonClicked));
            Application.targetFrameRate = 60;
        }
        else
        {
            // On deactivation the popup images are unassigned and the Temp cache is cleared before
            // the depth entry is popped.
            ReleaseStatusUIResources();
            Publish(new UIDisabledEvent());
            Publish(new UIDepthChangeEvent(UIDepthChangeType.Pop, null));
            Application.targetFrameRate = 30;
        }

        if (uiContainer != null)
        {
            uiContainer.SetActive(active);
        }
    }

    public void SetActive(bool active)
    {
        // Writes the view model property only when the value differs, so asking for the current
        // state does nothing here.
        if (StatusUI.IsActive != active)
        {
            StatusUI.IsActive = active;
        }
    }

    /// <summary>
    /// Applies localized text styles to six text fields. It runs once in Initialize and again on
    /// each LanguageChangedEvent.
    /// </summary>
    private void LocalizeUI()
    {
        // 스타일 변경이 필요한 경우
        AutoSingletonManager<ResourceManager>.Instance.SetTextStyleFromLocalization(_statusInfoText, GDEItemKeys.Game_LocalizedTextStyle_LocalStyle_UI_Status_Info_Text);
        AutoSingletonManager<ResourceManager>.Instance.SetTextStyleFromLocalization(_statusInfoCharacterName, GDEItemKeys.Game_LocalizedTextStyle_LocalStyle_UI_Status_Info_CharacterName);
        AutoSingletonManager<ResourceManager>.Instance.SetTextStyleFromLocalization(_statusEquipPopupName, GDEItemKeys.Game_LocalizedTextStyle_LocalStyle_UI_Equip_Popup_Name);
        AutoSingletonManager<ResourceManager>.Instance.SetTextStyleFromLocalization(_statusEquipPopupMainDescrption, GDEItemKeys.Game_LocalizedTextStyle_LocalStyle_UI_Equip_Popup_MainDescription);
        AutoSingletonManager<ResourceManager>.Instance.SetTextStyleFromLocalization(_statusEquipPopupSubDescrption, GDEItemKeys.Game_LocalizedTextStyle_LocalStyle_UI_Equip_Popup_SubDescription);
        AutoSingletonManager<ResourceManager>.Instance.SetTextStyleFromLocalization(_statusGalleryPopupDescription, GDEItemKeys.Game_LocalizedTextStyle_LocalStyle_UI_Status_Popup_Text);
    }

    public override void currentCharacterChanged(StatusUICharacterViewModel value)
    {
        if (!StatusUI.IsUFrameBindingFinished)
        {
            return;
        }
        // Does nothing for a null character or when no DialogueManager exists, because every value
        // below is read from Dialogue System Lua.
        if (value ==null ||!DialogueManager.HasInstance )
        {
            return;
        }
        // The panel is filled only when the actor's IsPlayer field is true. Otherwise the
        // portrait, texts and equip slots keep what was shown before.
        bool isPlayableCharacter = DialogueLua.GetActorField(value.charName, "IsPlayer").AsBool;
        if (isPlayableCharacter)
        {
            string curStatus = DialogueLua.GetActorField(value.charName, "Status").AsString;
            // The Status field must contain at least one '_'. The part after the first one is
            // used, so "A_B" builds the key "StatusUI_<charName>_B".
            curStatus = curStatus.Split('_')[1];
            string statusUIKey = _sb.Clear().Append("StatusUI_").Append(value.charName).Append("_").Append(curStatus).ToString();
            GDEUser_StatusUIInfoData statusUIInfoData = AutoSingletonManager<GDEHelper>.Instance.GetData<GDEUser_StatusUIInfoData>(statusUIKey);
            // A missing info entry, or a missing illustration entry further down, ends the method
            // before the equip slots are refreshed.
            if (statusUIInfoData == null)
            {
                return;
            }

            GDEGame_DialogueIllustrationData characterPortraitIllustData =
                AutoSingletonManager<GDEHelper>.Instance.GetData<GDEGame_DialogueIllustrationData>(statusUIInfoData.statusImagePath);

            if (characterPortraitIllustData == null)
            {
                return;
            }

            _statusInfoImage.sprite = AutoSingletonManager<ResourceManager>.Instance
                .GetSpriteByGDEKey(characterPortraitIllustData.dialogueIllustrationSpriteKey, ResourceManager.CacheLifeTime.Scene);

            // With no portrait sprite, the portrait and the face overlay are both hidden and the
            // material is cleared, so no stale material remains.
            if (_statusInfoImage.sprite == null)
            {
                _statusInfoImage.material = null;
                _statusInfoImage.enabled = false;
                _statusInfoFace.enabled = false;
            }
            else
            {
                // The portrait's material is loaded from the UI_DI folder under the texture's
                // name, with Temp lifetime, so it is dropped when the screen closes.
                _statusInfoImage.material = AutoSingletonManager<ResourceManager>.Instance.
                    Load<Material>("OZ/SpriteSheet/UI/UI_DI/",
                        _statusInfoImage.sprite.texture.name, ResourceManager.CacheLifeTime.Temp);
                _statusInfoImage.enabled = true;
                _statusInfoImage.SetNativeSize();

                _statusInfoFace.sprite = AutoSingletonManager<ResourceManager>.Instance.GetSpriteByGDEKey
                    (characterPortraitIllustData.emotionNormalSpriteKey, ResourceManager.CacheLifeTime.Scene);
                
                if (_statusInfoFace.sprite != null)
                {
                    _statusInfoFace.material = AutoSingletonManager<ResourceManager>.Instance.
                        Load<Material>("OZ/SpriteSheet/UI/UI_DI/", _statusInfoFace.sprite.texture.name,
                            ResourceManager.CacheLifeTime.Temp);
                    _statusInfoFace.SetNativeSize();
                    // faceOffset holds two comma-separated integers. "12,-30" places the face at
                    // anchored position (12, -30), and a value that does not parse as an int
                    // throws.
                    string[] facePos = statusUIInfoData.faceOffset.Split(',');
                    Vector2 posOffset = new Vector2(int.Parse(facePos[0]), int.Parse(facePos[1]));
                    _statusInfoFace.rectTransform.anchoredPosition = posOffset;
                    _statusInfoFace.enabled = true;
                }
                else
                {
                    _statusInfoFace.enabled = false;
                }
            }

            _statusInfoText.text = AutoSingletonManager<ResourceManager>.Instance.GetLocalizedText(statusUIInfoData.statusDescription);
            _statusInfoCharacterName.text = DialogueLua.GetLocalizedActorField(statusUIInfoData.characterName, "Name").AsString;
        }

        if (isPlayableCharacter)
        {
            // Slots below the character's equip item count are filled and shown. For example, with
            // three items, slots 0 to 2 are shown and slots 3 and 4 are hidden.
            for (int i = 0; i < _maxEquipCount; ++i)
            {
                if (i < value.equipItemList.Count)
                {
                    _statusEquipTextList[i].text = AutoSingletonManager<ResourceManager>.Instance.GetLocalizedText(value.equipItemList[i].itemNameKey);
                    // The localized description list must have at least two entries: entry 0 is
                    // the main text and entry 1 is the sub text.
                    string[] descList = AutoSingletonManager<ResourceManager>.Instance.GetLocalizedTextList(value.equipItemList[i].itemDescriptionKey).ToArray();
                    _statusEquipMainDescriptionList[i] = descList[0];
                    _statusEquipSubDescriptionList[i] = descList[1];

                    // The actor field "Item_<i>" decides whether a slot is unlocked. Unlocked
                    // slots get the item thumbnail, dark text and a badge from "Item_<i>_New".
                    // Locked slots get the lock icon, pale text, no badge, and the current
                    // character's item is marked as not unlocked.
                    string unlockKeyItem = _sb.Clear().Append("Item_").Append(i).ToString();
                    var unlockBoolItem = DialogueLua.GetActorField(value.charName, unlockKeyItem);
                    bool boolItem = unlockBoolItem.AsBool;

                    if (boolItem)
                    {
                        _statusEquipIconList[i].sprite = AutoSingletonManager<ResourceManager>.Instance.
                            GetSpriteByGDEKey(value.equipItemList[i].itemThumbnailKey, ResourceManager.CacheLifeTime.Scene);
                        _statusEquipTextList[i].color = new Color(90.0f / 255.0f, 45.0f / 255.0f, 0f, 1);

                        string newEquipKey = _sb.Clear().Append("Item_").Append(i).Append("_New").ToString();
                        _statusEquipNewIndicator[i].enabled = DialogueLua.GetActorField(value.charName, newEquipKey).AsBool;
                    }
                    else
                    {
                        _statusEquipIconList[i].sprite = _equipLockIconSprite;
                        _statusEquipTextList[i].color = new Color(212 / 255.0f, 207 / 255.0f, 180 / 255.0f, 1);
                        _statusEquipNewIndicator[i].enabled = false;
                        StatusUI.currentCharacter.equipItemList[i].unlock = false;
                    }
                    _statusEquipList[i].SetActive(true);
                }
                else
                {
                    _statusEquipList[i].SetActive(false);
                }
            }
        }
    }


    /// <summary>
    /// Only a slot whose "Item_&lt;i&gt;" field is true opens the popup. The popup shows the name
    /// and descriptions cached by currentCharacterChanged, so that method must have filled this
    /// slot for the same character. Opening it hides the slot's badge, marks the item unlocked,
    /// writes false to "Item_&lt;i&gt;_New" in Lua and pushes a depth entry that closes the popup.
    /// CheckNewInfo runs whether or not the slot was unlocked.
    /// </summary>
    public void CharacterEquipPressed(int equipIndex)
    {
        Debug.Log("equip button clicked : " + equipIndex);
        string actorName = StatusUI.currentCharacter.charName;
        string unlockKeyItem = _sb.Clear().Append("Item_").Append(equipIndex).ToString();
        var unlockBoolItem = DialogueLua.GetActorField(actorName, unlockKeyItem);
        bool boolItem = unlockBoolItem.AsBool;
        if (boolItem)
        {
            _statusEquipPopupName.text = _statusEquipTextList[equipIndex].text;
            _statusEquipPopupMainDescrption.text = _statusEquipMainDescriptionList[equipIndex];
            _statusEquipPopupSubDescrption.text = _statusEquipSubDescriptionList[equipIndex];
            _imgStatusEquipPopup.sprite = AutoSingletonManager<ResourceManager>.
                Instance.GetSpriteByGDEKey(StatusUI.currentCharacter.equipItemList[equipIndex].itemImageKey, ResourceManager.CacheLifeTime.Temp);
            // The popup material is loaded from the gallery image folder under the sprite's
            // texture name, so this step needs the Temp sprite lookup above to have returned a
            // sprite.
            _imgStatusEquipPopup.material = AutoSingletonManager<ResourceManager>.
                Instance.Load<Material>("OZ/SpriteSheet/UI/UI_GalleryImage/", _imgStatusEquipPopup.sprite.texture.name, ResourceManager.CacheLifeTime.Temp);
            _statusEquipNewIndicator[equipIndex].enabled = false;
            StatusUI.currentCharacter.equipItemList[equipIndex].unlock = true;
            
            string newEquipKey = _sb.Clear().Append("Item_").Append(equipIndex).Append("_New").ToString();
            DialogueLua.SetActorField(actorName, newEquipKey, false);

            _statusEquipPopup.SetActive(true);

            var popup = new UIDepthChangeEvent(UIDepthChangeType.Push, CloseStatusEquipPopup);
            Publish(popup);
        }

        CheckNewInfo();
    }

    /// <summary>
    /// Matches the depth push made when the popup opened: it hides the popup and pops that entry.
    /// </summary>
    public void CloseStatusEquipPopup()
    {
        _statusEquipPopup.SetActive(false);
        Publish(new UIDepthChangeEvent(UIDepthChangeType.Pop, null));
    }

    /// <summary>
    /// Counts the characters whose IsPlayer actor field is true. For example, three characters with
    /// two playable ones gives 2.
    /// </summary>
    public int UnlockedCharacterCount()
    {
        int returnValue = 0;
        for (int i = 0; i < StatusUI.characterList.Count; ++i)
        {
            var unlockCharacter = DialogueLua.GetActorField(StatusUI.characterList[i].charName, "IsPlayer");
            var boolCharacter = unlockCharacter.AsBool;
            if (boolCharacter)
                returnValue++;
        }
        return returnValue;
    }


    public void SelectLeft()
    {
        ExecuteSelectLeft();
    }

    public void SelectRight()
    {
        ExecuteSelectRight();
    }

    
    /// <summary>
    /// Open Info UI when info toggle is clicked
    /// </summary>
    /// <param name="active"></param>
    public void OnInfoBtnSelected(bool active)
    {
        if (active)
        {
            // The Player actor's CharacterType is compared with each character's charName. If
            // several match, the last one is kept; if none match, the current character stays the
            // same.
            string currentCharacterType = DialogueLua.GetActorField("Player", "CharacterType").AsString;
            for (int i = 0; i < StatusUI.characterList.Count; ++i)
            {
                if (StatusUI.characterList[i].charName == currentCharacterType)
                {
                    StatusUI.currentCharacter = StatusUI.characterList[i];
                }
            }
        }
        _statusUIInfo.SetActive(active);
        // Both arrow buttons are shown only when more than one character is playable, and each
        // call counts the list again.
        _characterSelectRight.gameObject.SetActive(UnlockedCharacterCount() > 1);
        _characterSelectLeft.gameObject.SetActive(UnlockedCharacterCount() > 1);
    }

    /// <summary>
    /// Open Gallery UI when gallery toggle is clicked
    /// </summary>
    /// <param name="active"></param>
    public void OnGalleryButtonSelected(bool active)
    {
        if (active)
        {
            // While the save data's gallery tutorial flag is false, turning the gallery tab on
            // starts the tutorial sequence.
            if (!AutoSingletonManager<GDEHelper>.Instance.GetData<GDEGame_SaveDataData>(GDEItemKeys.Game_SaveData_SaveData).isStatusUIGalleryTutorialFinished)
            {             
                DialogueManager.PlaySequence(
                    "StartEvent(Tutorial/TutorialStatusUIGallery);");
            }
        }
        _galleryUIView.SetActive(active);
    }
    
    /// <summary>
    /// Closing sets IsActive to false, hides the gallery and turns both header toggles off.
    /// </summary>
    private void OnCloseButtonClicked()
    {
        SetActive(false);
        _galleryUIView.SetActive(false);
        _headerInfoToggle.isOn = false;
        _headerGalleryToggle.isOn = false;
    }

    /// <summary>
    /// When the scene of the MVVM is displayed, an event of a new content is checked.
    /// </summary>
    private void CheckNewContents()
    {
        CheckNewInfo();
        CheckNewGallery();
    }

    /// <summary>
    /// Clears the Info badge and then checks "Item_&lt;i&gt;_New" for each equip index of each
    /// character. It turns the badge back on and stops at the first true flag.
    /// </summary>
    private void CheckNewInfo()
    {
        _headerInfoNew.enabled = false;

        for (int penguinType = 0; penguinType < StatusUI.characterList.Count; ++penguinType)
        {
            StatusUICharacterViewModel statusUICharacter = StatusUI.characterList[penguinType];

            for (int i = 0; i < statusUICharacter.equipItemList.Count; ++i)
            {
                string newEquipKey = _sb.Clear().Append("Item_").Append(i).Append("_New").ToString();
                bool newContentDialogue = DialogueLua.GetActorField(statusUICharacter.charName, newEquipKey).AsBool;
                if (newContentDialogue)
                {
                    _headerInfoNew.enabled = true;
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Clears the Gallery badge and turns it back on at the first gallery item whose newUnlock is
    /// true.
    /// </summary>
    public void CheckNewGallery()
    {
        _headerGalleryNew.enabled = false;

        for (int i = 0; i < _galleryUIView.GalleryUI.GalleryItemList.Count; ++i)
        {
            if (_galleryUIView.GalleryUI.GalleryItemList[i].newUnlock)
            {
                _headerGalleryNew.enabled = true;
                return;
            }
        }
    }

    /// <summary>
    /// Unassigns the popup images' sprites and materials and releases the gallery elements before
    /// the Temp cache is cleared.
    /// </summary>
    private void ReleaseStatusUIResources()
    {
        _imgStatusEquipPopup.sprite = null;
        _imgStatusEquipPopup.material = null;
        _imgStatusGalleryPopupPortrait.sprite = null;
        _imgStatusGalleryPopupPortrait.material = null;
        _imgStatusGalleryPopupPortraitFace.sprite = null;
        _imgStatusGalleryPopupPortraitFace.material = null;
        _galleryUIView.ReleaseGalleryElementArray();
        AutoSingletonManager<ResourceManager>.Instance.ClearResources(ResourceManager.CacheLifeTime.Temp);
    }
}
