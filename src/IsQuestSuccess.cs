using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using PixelCrushers.DialogueSystem;

#if UNITY_EDITOR
using UnityEditor;
#endif

[TaskIcon("DialogueSystemIcon.png")]
[TaskCategory("Dialogue System")]
public class IsQuestSuccess : Conditional
{
    public SharedString questName;

	public override TaskStatus OnUpdate()
    {
        if (questName.IsNone) 
            return TaskStatus.Failure;

        return QuestLog.GetQuestState(questName.Value) == QuestState.Success ? TaskStatus.Success : TaskStatus.Failure;
    }
}
