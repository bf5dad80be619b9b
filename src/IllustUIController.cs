using System.Collections.Generic;
using System.Linq;
using GameDataEditor;
using uFrame.IOC;

/// <summary>
/// Builds the cut-in list from the Game_IllustData records (id = record key) and keeps their
/// unlocked flag in those records.
/// </summary>
public class IllustUIController : IllustUIControllerBase
{
    [Inject]
    public IllustUIIllustController IllustUIIllustController { get; set; }

    public override void InitializeIllustUI(IllustUIViewModel viewModel)
    {
        base.InitializeIllustUI(viewModel);
        // The records are static data, so the list is there before any load command arrives.
        LoadIllustUI(viewModel);
    }

    public override void LoadIllustUI(IllustUIViewModel viewModel)
    {
        base.LoadIllustUI(viewModel);
        if (viewModel == null) return;

        var helper = AutoSingletonManager<GDEHelper>.Instance;
        viewModel.illustList.Clear();

        List<string> keys;
        GDEDataManager.GetAllDataKeysBySchema("Game_IllustData", out keys);
        foreach (var key in keys ?? new List<string>())
        {
            var data = helper.GetData<GDEGame_IllustDataData>(key);
            if (data == null) continue;

            var illust = IllustUIIllustController != null ? IllustUIIllustController.CreateIllustUIIllust() : new IllustUIIllustViewModel(EventAggregator);
            illust.illustId = key;
            illust.imageFileNameKey = data.illustFileNameKey;
            illust.captionKey = data.captionKey;
            // The view reads the first character as the start point; "0" is the middle.
            illust.moveSequence = string.IsNullOrEmpty(data.directionSequence) ? "0" : data.directionSequence;
            illust.unlocked = data.unlocked;
            viewModel.illustList.Add(illust);
        }
    }

    public override void SaveIllustUI(IllustUIViewModel viewModel)
    {
        base.SaveIllustUI(viewModel);
        if (viewModel == null) return;

        foreach (var illust in viewModel.illustList)
        {
            var data = AutoSingletonManager<GDEHelper>.Instance.GetData<GDEGame_IllustDataData>(illust.illustId);
            if (data != null) data.unlocked = illust.unlocked;
        }
    }

    public override void ReloadIllustUI(IllustUIViewModel viewModel)
    {
        base.ReloadIllustUI(viewModel);
        LoadIllustUI(viewModel);
    }

    /// <summary>
    /// Marks the illustration unlocked in the list and in its record, so the main menu gallery
    /// shows it too.
    /// </summary>
    public override void UnlockIllust(IllustUIViewModel viewModel, string arg)
    {
        base.UnlockIllust(viewModel, arg);
        if (viewModel == null || string.IsNullOrEmpty(arg)) return;

        var illust = viewModel.illustList.FirstOrDefault(a => a.illustId == arg);
        if (illust != null) illust.unlocked = true;

        var data = AutoSingletonManager<GDEHelper>.Instance.GetData<GDEGame_IllustDataData>(arg);
        if (data != null) data.unlocked = true;
    }
}
