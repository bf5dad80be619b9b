/*
 * Picks a random offset from this object's IsoObject position, pointing toward a random point
 * inside boundary, with a length scaled between minDistance and maxDistance, and stores it in
 * result.
 */
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

[TaskCategory("Dorvivex/OZ")]
[RequireComponent(typeof(IsoObject))]
public class GetAvailablePositionNearby : Action
{
    public enum BasePosition{
        useSelf = 0,
        useSpecificPosition,
        usePositionList,
        useBoundary
    }

    public SharedVector3 result;
    public SharedRect boundary;

    public SharedFloat maxDistance;
    public SharedFloat minDistance;

    private IsoObject _iso;

    public override void OnAwake()
    {
        _iso = GetComponent<IsoObject>();
    }

    public override TaskStatus OnUpdate()
    {
        var random = Vector3.zero;
        random.x = Random.Range(boundary.Value.xMin, boundary.Value.xMax);
        random.y = Random.Range(boundary.Value.yMin, boundary.Value.yMax);

        random -= _iso.Position;

        // The length is maxDistance*(Random.value*(1-rate)+rate); with min 2 and max 10 the rate
        // is 0.2, so the length falls between 2 and 10.
        var _targetDistanceRate = minDistance.Value / maxDistance.Value;
        result.Value = random.normalized * (maxDistance.Value * (Random.value * (1 - _targetDistanceRate) + _targetDistanceRate));

        return TaskStatus.Success;
    }

}
