// Stand-in for PolyNav (2D polygon navigation: PolyNavAgent, PolyNavObstacle, PolyNav2D): a small
// replacement written for this project, not the library's code. src names these types without a
// using, so they are in the global namespace. No path finding: the agent walks straight toward its
// goal at maxSpeed each frame. A goal is invalid only when it lies outside the map's outline (if a
// map exists and has one).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class PolyNavAgent : MonoBehaviour
{
    public float maxSpeed = 3.5f;
    public float stoppingDistance = 0.1f;

    public event Action OnDestinationReached;
    public event Action OnDestinationInvalid;

    Vector2 _goal;
    Action<bool> _callback;
    public bool hasPath { get; private set; }
    public Vector2 primeGoal { get { return _goal; } }

    /// <summary>Starts a walk; false (and the callback with false) when the goal is not on the map.</summary>
    public bool SetDestination(Vector2 goal, Action<bool> callback = null)
    {
        var map = PolyNav2D.current;
        if (map != null && !map.PointIsValid(goal))
        {
            hasPath = false; _callback = null;
            if (callback != null) callback(false);
            if (OnDestinationInvalid != null) OnDestinationInvalid();
            return false;
        }
        _goal = goal; _callback = callback; hasPath = true;
        if (Vector2.Distance(transform.position, goal) <= stoppingDistance) Arrive();
        return true;
    }

    /// <summary>Ends the walk where the agent stands; no callback is called.</summary>
    public void Stop() { hasPath = false; _callback = null; }

    void Update()
    {
        if (!hasPath) return;
        Vector2 pos = transform.position;
        var to = _goal - pos;
        float dist = to.magnitude, step = maxSpeed * Time.deltaTime;
        var next = dist <= step ? _goal : pos + to / dist * step;
        transform.position = new Vector3(next.x, next.y, transform.position.z);
        if (Vector2.Distance(next, _goal) <= stoppingDistance) Arrive();
    }

    void Arrive()
    {
        var cb = _callback;
        hasPath = false; _callback = null;
        if (cb != null) cb(true);
        if (OnDestinationReached != null) OnDestinationReached();
    }
}

/// <summary>An obstacle on the map. Kept as state only (enabled, mirrored): with no path finding
/// here, agents walk straight and obstacles never block them.</summary>
public class PolyNavObstacle : MonoBehaviour
{
    public bool invertPolygon;
}

/// <summary>The navigation map: an outline in world units (empty: unbounded).</summary>
public class PolyNav2D : MonoBehaviour
{
    static PolyNav2D _current;
    public Vector2[] points = new Vector2[0];
    /// <summary>Set when something moved; the map is rebuilt (here: nothing to rebuild) on the next frame.</summary>
    public bool regenerateFlag;

    /// <summary>The map of the loaded level (the first active one), or null if there is none.</summary>
    public static PolyNav2D current
    {
        get { if (_current == null || !_current.isActiveAndEnabled) _current = FindObjectOfType<PolyNav2D>(); return _current; }
    }

    public bool PointIsValid(Vector2 point)
    {
        return points == null || points.Length < 3 || Inside(points, point);
    }

    void LateUpdate() { regenerateFlag = false; }

    internal static bool Inside(IList<Vector2> poly, Vector2 p)
    {
        bool inside = false;
        for (int i = 0, j = poly.Count - 1; i < poly.Count; j = i++)
            if ((poly[i].y > p.y) != (poly[j].y > p.y) && p.x < (poly[j].x - poly[i].x) * (p.y - poly[i].y) / (poly[j].y - poly[i].y) + poly[i].x)
                inside = !inside;
        return inside;
    }
}
