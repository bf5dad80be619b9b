using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using PixelCrushers.DialogueSystem;

#if UNITY_EDITOR
using UnityEditor;
#endif

[TaskIcon("DialogueSystemIcon.png")]
[TaskCategory("Dialogue System")]
public class IsQuestEntryActive : Conditional
{
    public SharedString questName;
    public SharedInt questEntry;

	public override TaskStatus OnUpdate()
    {
        if (questName.IsNone) 
            return TaskStatus.Failure;

        return QuestLog.GetQuestEntryState(questName.Value, questEntry.Value) == QuestState.Active ? TaskStatus.Success : TaskStatus.Failure;
    }
}
