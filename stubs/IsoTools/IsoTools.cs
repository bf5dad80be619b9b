// Stand-in for the IsoTools isometric runtime (IsoObject): a small replacement written for this
// project, not the library's code. src names IsoObject without a using, so it is in the global
// namespace, and only Position is used.
//
// Mapping (one iso tile is 1 x 0.5 world units; iso z is height):
//   world.x = (iso.x - iso.y) * 0.5
//   world.y = (iso.x + iso.y) * 0.25 + iso.z * 0.5
//   world.z: left as it is (no depth sorting here).
// Position reads back from the transform, so a move of the transform (a PolyNavAgent walking)
// shows in Position; the iso height is kept from the last set. A Position set and read again with
// the transform unmoved gives the same value exactly.
using UnityEngine;

public class IsoObject : MonoBehaviour
{
    public const float TileWidth = 1f, TileHeight = 0.5f;

    Vector3 _iso;
    Vector2 _world;
    bool _set;

    public static Vector2 IsoToWorld(Vector3 iso)
    {
        return new Vector2((iso.x - iso.y) * TileWidth / 2f, (iso.x + iso.y) * TileHeight / 2f + iso.z * TileHeight);
    }

    public static Vector3 WorldToIso(Vector2 world, float isoZ)
    {
        float diff = world.x / (TileWidth / 2f);                            // x - y
        float sum = (world.y - isoZ * TileHeight) / (TileHeight / 2f);      // x + y
        return new Vector3((sum + diff) / 2f, (sum - diff) / 2f, isoZ);
    }

    public Vector3 Position
    {
        get
        {
            var p = transform.position;
            if (_set && p.x == _world.x && p.y == _world.y) return _iso;
            return WorldToIso(p, _set ? _iso.z : 0f);
        }
        set
        {
            var w = IsoToWorld(value);
            transform.position = new Vector3(w.x, w.y, transform.position.z);
            var p = transform.position;
            _iso = value; _world = new Vector2(p.x, p.y); _set = true;
        }
    }
}
