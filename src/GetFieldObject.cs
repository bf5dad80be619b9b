/*
 * Resolves a type from objectName via MMTools, then fetches the object by that type and name;
 * fails when result reports IsNone.
 */
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

[TaskCategory("Dorvivex/OZ")]
public class GetFieldObject : Action
{
    public SharedString objectName;
    public SharedGameObject result;

    public override TaskStatus OnUpdate()
    {
        result.Value = MMTools.GetObject(MMTools.GetObjectType(objectName.Value), objectName.Value);
        return (result.IsNone) ? TaskStatus.Failure : TaskStatus.Success;
    }
}
