/*
 * Compares positions with a tolerance instead of exact float equality.
 */
using UnityEngine;

public static class VectorHelper {

    public static bool V2Equal(Vector2 v1, Vector2 v2) {
        // A squared distance below 0.001 means the points are within about 0.0316 units of each
        // other.
        return Vector2.SqrMagnitude(v1 - v2) < 0.001;
    }

    public static bool V2Equal(Transform t1, Transform t2) {
        // Only x and y are compared, so transforms at different depths can still count as equal.
        Vector2 v1 = new Vector2(t1.position.x, t1.position.y);
        Vector2 v2 = new Vector2(t2.position.x, t2.position.y);
        return Vector2.SqrMagnitude(v1 - v2) < 0.001;
    }

    public static bool V3Equal(Vector3 v1, Vector3 v2) {
        return Vector3.SqrMagnitude(v1 - v2) < 0.001;
    }

}
