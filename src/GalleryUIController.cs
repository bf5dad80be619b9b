using System.Collections.Generic;
using System.Linq;
using GameDataEditor;
using uFrame.IOC;
using UniRx;

/// <summary>
/// Builds the gallery from the User_GalleryUI records and keeps its unlock state.
/// Item name = record key without "Gallery_"; title = localized galleryName; descriptions = the
/// localized list "descriptions", one description view model per text. Optional record fields
/// "illustFilename", "hintInfo", "galleryTag" and "rewardGolds" (int list) are read when present.
/// The unlock state is stored beside the record's own fields: "&lt;key&gt;_unlocked" and
/// "&lt;key&gt;_unlockedDescriptions" (indices), cleared again on a GDE reset.
/// </summary>
public class GalleryUIController : GalleryUIControllerBase
{
    private const string _keyPrefix = "Gallery_";
    private const string _unlockedField = "unlocked";
    private const string _unlockedDescriptionsField = "unlockedDescriptions";

    [Inject]
    public GalleryUIItemController GalleryUIItemController { get; set; }

    [Inject]
    public GalleryUIItemDescriptionController GalleryUIItemDescriptionController { get; set; }

    public override void Setup()
    {
        base.Setup();

        // The gallery view does not route the data commands itself, so the controller does it for
        // every gallery model (the named "GalleryUI" one).
        this.OnEvent<LoadGDEDataCommand>().Subscribe(_ => { foreach (var vm in GalleryUIViewModels.ToList()) vm.ExecuteLoadGalleryUI(); }).DisposeWith(this);
        this.OnEvent<SaveGDEDataCommand>().Subscribe(_ => { foreach (var vm in GalleryUIViewModels.ToList()) vm.ExecuteSaveGalleryUI(); }).DisposeWith(this);
        this.OnEvent<ReloadGDEDataCommand>().Subscribe(_ => { foreach (var vm in GalleryUIViewModels.ToList()) vm.ExecuteReloadGalleryUI(); }).DisposeWith(this);
        this.OnEvent<ResetGDEDataCommand>().Subscribe(_ => ResetUnlockData()).DisposeWith(this);

        // Story events and sequencer commands publish the unlock; it reaches the model's command.
        this.OnEvent<UnlockGalleryCommand>().Subscribe(cmd =>
        {
            foreach (var vm in GalleryUIViewModels.ToList())
            {
                var forModel = new UnlockGalleryCommand { galleryName = cmd.galleryName, descriptionIndex = cmd.descriptionIndex, shouldSave = cmd.shouldSave, Sender = vm };
                vm.Execute(forModel);
            }
        }).DisposeWith(this);
    }

    public override void InitializeGalleryUI(GalleryUIViewModel viewModel)
    {
        base.InitializeGalleryUI(viewModel);
        // Each time the gallery is shown its page is set again, so the view counts the pages of
        // the current list before it draws one.
        viewModel.IsActiveProperty.Where(active => active).Subscribe(_ => viewModel.selectedPage = viewModel.selectedPage).DisposeWith(viewModel);
    }

    public override void LoadGalleryUI(GalleryUIViewModel viewModel)
    {
        base.LoadGalleryUI(viewModel);
        if (viewModel == null) return;

        var resources = AutoSingletonManager<ResourceManager>.Instance;
        viewModel.GalleryItemList.Clear();

        foreach (var key in GalleryKeys())
        {
            var data = AutoSingletonManager<GDEHelper>.Instance.GetData<GDEUser_GalleryUIData>(key);
            if (data == null) continue;

            Dictionary<string, object> dict;
            GDEDataManager.Get(key, out dict);

            var item = GalleryUIItemController != null ? GalleryUIItemController.CreateGalleryUIItem() : new GalleryUIItemViewModel(EventAggregator);
            item.name = key.StartsWith(_keyPrefix) ? key.Substring(_keyPrefix.Length) : key;
            item.localizedName = resources.GetLocalizedText(data.galleryName);
            item.illustFilename = ReadString(dict, "illustFilename", "Sprite_UI_GalleryImage_" + item.name);
            item.hintInfo = ReadString(dict, "hintInfo", HintFromFields(data.fieldNameList));
            item.galleryTag = ReadString(dict, "galleryTag", string.Empty);
            item.newUnlock = data.newUnlock;

            bool unlockedDefault;
            if (dict == null || !dict.TryGetBool(_unlockedField, out unlockedDefault)) unlockedDefault = false;
            item.unlocked = GDEDataManager.GetBool(key + "_" + _unlockedField, unlockedDefault);

            List<int> rewardGolds;
            if (dict == null || !dict.TryGetIntList("rewardGolds", out rewardGolds)) rewardGolds = new List<int>();
            var unlockedDescriptions = GDEDataManager.GetIntList(key + "_" + _unlockedDescriptionsField, new List<int>());
            var texts = resources.GetLocalizedTextList(data.descriptions) ?? new List<string>();
            for (int i = 0; i < texts.Count; i++)
            {
                var description = GalleryUIItemDescriptionController != null
                    ? GalleryUIItemDescriptionController.CreateGalleryUIItemDescription()
                    : new GalleryUIItemDescriptionViewModel(EventAggregator);
                description.text = texts[i];
                description.unlocked = unlockedDescriptions.Contains(i);
                description.rewardGold = i < rewardGolds.Count ? rewardGolds[i] : 0;
                item.descriptionList.Add(description);
            }

            viewModel.GalleryItemList.Add(item);
        }

        // Re-setting the page lets the view recount its pages now that the list is filled.
        viewModel.selectedPage = 0;
    }

    public override void SaveGalleryUI(GalleryUIViewModel viewModel)
    {
        base.SaveGalleryUI(viewModel);
        if (viewModel == null) return;

        for (int i = 0; i < viewModel.GalleryItemList.Count; i++)
        {
            SaveItem(viewModel.GalleryItemList[i]);
        }
    }

    public override void ReloadGalleryUI(GalleryUIViewModel viewModel)
    {
        base.ReloadGalleryUI(viewModel);
        LoadGalleryUI(viewModel);
    }

    /// <summary>
    /// Unlocks the named item and its description number descriptionIndex. A first unlock of the
    /// item marks it new; anything newly unlocked raises the status screen's notice. With
    /// shouldSave the item's state is stored at once.
    /// </summary>
    public override void UnlockGallery(GalleryUIViewModel viewModel, UnlockGalleryCommand arg)
    {
        base.UnlockGallery(viewModel, arg);
        if (viewModel == null || arg == null) return;

        if (viewModel.GalleryItemList.Count == 0) LoadGalleryUI(viewModel);

        var item = viewModel.GalleryItemList.FirstOrDefault(a => a.name == arg.galleryName);
        if (item == null) return;

        bool changed = false;
        if (!item.unlocked)
        {
            item.unlocked = true;
            item.newUnlock = true;
            changed = true;
            Publish(new AnalyticsGalleryCollectEvent());
        }

        if (arg.descriptionIndex >= 0 && arg.descriptionIndex < item.descriptionList.Count && !item.descriptionList[arg.descriptionIndex].unlocked)
        {
            item.descriptionList[arg.descriptionIndex].unlocked = true;
            item.newUnlock = true;
            changed = true;
        }

        if (!changed) return;

        if (arg.shouldSave) SaveItem(item);
        Publish(new StatusUIUpdateNotificationCommand());
    }

    private void SaveItem(GalleryUIItemViewModel item)
    {
        string key = _keyPrefix + item.name;
        var data = AutoSingletonManager<GDEHelper>.Instance.GetData<GDEUser_GalleryUIData>(key);
        if (data == null) return;

        data.newUnlock = item.newUnlock;
        GDEDataManager.SetBool(key + "_" + _unlockedField, item.unlocked);

        var unlockedDescriptions = new List<int>();
        for (int i = 0; i < item.descriptionList.Count; i++)
        {
            if (item.descriptionList[i].unlocked) unlockedDescriptions.Add(i);
        }
        GDEDataManager.SetIntList(key + "_" + _unlockedDescriptionsField, unlockedDescriptions);
    }

    private void ResetUnlockData()
    {
        foreach (var key in GalleryKeys())
        {
            GDEDataManager.ResetToDefault(key, _unlockedField);
            GDEDataManager.ResetToDefault(key, _unlockedDescriptionsField);
        }
    }

    private static List<string> GalleryKeys()
    {
        // Touching the helper loads the data file when nothing has loaded it yet.
        var helper = AutoSingletonManager<GDEHelper>.Instance;
        List<string> keys;
        GDEDataManager.GetAllDataKeysBySchema("User_GalleryUI", out keys);
        return keys ?? new List<string>();
    }

    private static string ReadString(Dictionary<string, object> dict, string field, string fallback)
    {
        string value;
        return dict != null && dict.TryGetString(field, out value) && !string.IsNullOrEmpty(value) ? value : fallback;
    }

    /// <summary>
    /// Hint letters of the regions the item's objects are in, as the gallery view reads them:
    /// "e" for the East fields, "y" for the Yellow Brick Road.
    /// </summary>
    private static string HintFromFields(List<string> fieldNames)
    {
        var hints = new List<string>();
        if (fieldNames != null)
        {
            foreach (var field in fieldNames)
            {
                if (string.IsNullOrEmpty(field)) continue;
                string hint = field.Contains("YellowBrick") ? "y" : field.Contains("East") ? "e" : null;
                if (hint != null && !hints.Contains(hint)) hints.Add(hint);
            }
        }
        return string.Join(",", hints.ToArray());
    }
}
