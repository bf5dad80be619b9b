/*
 * Narrows the shared objectList in place to objects that have an IsoObject whose position lies
 * inside filterArea, logging the count before and after.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

[TaskCategory("Dorvivex/OZ")]
public class FilterObjectListByArea : Action {
    public SharedGameObjectList objectList;
    public SharedRect filterArea;
    public FilterObjectListByArea()
	{
	}

    public override TaskStatus OnUpdate()
    {
        if (objectList.Value == null)
            return TaskStatus.Failure;

        Debug.Log(objectList.Value.Count);

        for (int i = 0; i < objectList.Value.Count; i++)
        {
            var isoObj = objectList.Value[i].GetComponent<IsoObject>();

            if (isoObj == null)
            {
                objectList.Value.RemoveAt(i);
                // Stepping back after RemoveAt makes the next pass check the element that shifted
                // into index i.
                i--;
                continue;
            }

            // Rect.Contains tests only x and y of the position.
            if (!filterArea.Value.Contains(isoObj.Position))
            {
                objectList.Value.RemoveAt(i);
                i--;
                continue;
            }
        }

        Debug.Log(objectList.Value.Count);
        return TaskStatus.Success;
    }
}
