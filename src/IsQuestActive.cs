using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using PixelCrushers.DialogueSystem;

#if UNITY_EDITOR
using UnityEditor;
#endif

[TaskCategory("Dialogue System")]
[TaskIcon("DialogueSystemIcon.png")]
public class IsQuestActive : Conditional
{
    public SharedString questName;

	public override TaskStatus OnUpdate()
    {
        if (questName.IsNone) 
            return TaskStatus.Failure;

        return QuestLog.GetQuestState(questName.Value) == QuestState.Active ? TaskStatus.Success : TaskStatus.Failure;
    }
}
