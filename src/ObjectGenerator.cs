/*
 * Spawns amount copies of targetObject as children of this object at random x, y points in
 * targetZone and records them in generatedObjectList.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

[TaskCategory("Dorvivex/OZ")]
public class ObjectGenerator : Action
{
    public SharedGameObject targetObject;
    public SharedRect targetZone;
    public int amount;
    public SharedGameObjectList generatedObjectList;

    public ObjectGenerator()
    {
    }

    public override void OnStart()
    {
        // Clearing here drops references from earlier runs; the earlier objects themselves stay in
        // the scene.
        generatedObjectList.Value.Clear();
    }

    public override TaskStatus OnUpdate()
    {
        if (targetObject.Value == null)
            return TaskStatus.Failure;

        for (int i = 0; i < amount; i++)
        {
            var obj = GameObject.Instantiate(targetObject.Value);
            // Passing false keeps the prefab's local transform values instead of preserving world
            // placement.
            obj.transform.SetParent(transform, false);
            var isoObj = obj.GetComponent<IsoObject>();
            if (isoObj == null)
                isoObj = obj.AddComponent<IsoObject>();

            // z stays 0; Random.Range with floats can return either bound.
            Vector3 pos = Vector3.zero;
            pos.x = Random.Range(targetZone.Value.xMin, targetZone.Value.xMax);
            pos.y = Random.Range(targetZone.Value.yMin, targetZone.Value.yMax);

            isoObj.Position = pos;
            generatedObjectList.Value.Add(obj);
        }
        return TaskStatus.Success;
    }
}
