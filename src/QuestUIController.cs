using PixelCrushers.DialogueSystem;
using UniRx;
using uFrame.IOC;
using uFrame.MVVM;

/// <summary>
/// Keeps the quest book's progress marks: one node per entry of the current quest, a node gained
/// for each entry added (AddQuestNode) or, after a load, for each entry already at "success".
/// </summary>
public class QuestUIController : QuestUIControllerBase
{
    [Inject("GameManager")]
    public GameManagerViewModel GameManager;

    [Inject]
    public QuestNodeController questNodeController;

    public override void Setup()
    {
        base.Setup();

        // EventManagerController publishes it after the event data is refreshed (a load).
        this.OnEvent<RefreshQuestNodeCommand>().Subscribe(_ =>
        {
            if (QuestUI != null) QuestUI.ExecuteRefreshQuestNode();
        }).DisposeWith(this);
    }

    /// <summary>The current quest, or null when none runs.</summary>
    OZQuestInfo CurQuestInfo
    {
        get
        {
            if (GameManager == null || GameManager.EventManager == null || GameManager.EventManager.QuestManager == null) return null;
            return GameManager.EventManager.QuestManager.CurQuestInfo;
        }
    }

    /// <summary>One node per entry of the current quest, none gained.</summary>
    public override void InitilizeQuestUI(QuestUIViewModel viewModel)
    {
        base.InitilizeQuestUI(viewModel);
        OZQuestInfo questInfo = CurQuestInfo;
        SetupNodes(viewModel, questInfo == null ? 0 : questInfo.EntrySize, 0);
    }

    /// <summary>Gains the next node not gained yet.</summary>
    public override void DrawQuestNode(QuestUIViewModel viewModel)
    {
        base.DrawQuestNode(viewModel);
        foreach (var node in viewModel.QuestNodeCollection)
        {
            if (node.IsActive && !node.IsGained)
            {
                node.IsGained = true;
                break;
            }
        }
    }

    /// <summary>Rebuilds the nodes from the current quest's entry states.</summary>
    public override void RefreshQuestNode(QuestUIViewModel viewModel)
    {
        base.RefreshQuestNode(viewModel);
        OZQuestInfo questInfo = CurQuestInfo;
        if (questInfo == null)
        {
            SetupNodes(viewModel, 0, 0);
            return;
        }
        int gained = 0;
        for (int i = 1; i <= questInfo.EntrySize; ++i)
            if (string.Equals(DialogueLua.GetQuestField(questInfo.MainName, "Entry_" + i + "_State").AsString, "success")) ++gained;
        SetupNodes(viewModel, questInfo.EntrySize, gained);
    }

    /// <summary>Every node hidden and not gained.</summary>
    public override void ResetQuestNode(QuestUIViewModel viewModel)
    {
        base.ResetQuestNode(viewModel);
        SetupNodes(viewModel, 0, 0);
    }

    void SetupNodes(QuestUIViewModel viewModel, int count, int gained)
    {
        if (viewModel == null) return;
        while (viewModel.QuestNodeCollection.Count < count)
            viewModel.QuestNodeCollection.Add(questNodeController.CreateQuestNode());
        for (int i = 0; i < viewModel.QuestNodeCollection.Count; ++i)
        {
            QuestNodeViewModel node = viewModel.QuestNodeCollection[i];
            node.IsActive = i < count;
            node.IsGained = i < gained;
        }
    }
}
