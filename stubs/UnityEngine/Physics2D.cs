// Stand-in for Unity's 2D physics (Collider2D, BoxCollider2D, PolygonCollider2D, Rigidbody2D,
// Physics2D) and the few 3D physics types src names: a small replacement written for this project.
// No simulation: each frame a plain overlap test of the active, enabled colliders (one of them on a
// Rigidbody2D) sends OnTriggerEnter2D / OnTriggerStay2D / OnTriggerExit2D to the MonoBehaviours of both objects.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        Vector2 _offset;
        public Vector2 offset { get { Fit(); return _offset; } set { Fit(); _offset = value; } }

        protected Collider2D() { Physics2D.Hook(); }

        /// <summary>The Rigidbody2D the collider moves with (its own or a parent's); colliders of one body never meet, nor two without one.</summary>
        public Rigidbody2D attachedRigidbody { get { return go == null ? null : go.GetComponentInParent<Rigidbody2D>(); } }

        public Bounds bounds
        {
            get
            {
                var r = LocalRect();
                var s = transform.lossyScale;
                var min = Point(r.min, s); var max = Point(r.max, s);
                var lo = new Vector2(Mathf.Min(min.x, max.x), Mathf.Min(min.y, max.y));
                var hi = new Vector2(Mathf.Max(min.x, max.x), Mathf.Max(min.y, max.y));
                return new Bounds((Vector3)((lo + hi) * 0.5f), (Vector3)(hi - lo));
            }
        }

        internal Vector2 Point(Vector2 local, Vector3 scale)
        {
            var p = transform.position;
            return new Vector2(p.x + (local.x + _offset.x) * scale.x, p.y + (local.y + _offset.y) * scale.y);
        }

        /// <summary>The shape's extent around the offset, in local units.</summary>
        internal virtual Rect LocalRect() { return new Rect(0, 0, 0, 0); }

        public virtual bool OverlapPoint(Vector2 point)
        {
            var b = bounds;
            return point.x >= b.min.x && point.x <= b.max.x && point.y >= b.min.y && point.y <= b.max.y;
        }

        // A collider added to an object with a renderer fits itself to the renderer's bounds, once.
        bool fitted;
        void Fit()
        {
            if (fitted || go == null) return;
            fitted = true;
            var r = go.GetComponent<Renderer>();
            var b = r == null ? new Bounds() : r.bounds;
            var s = transform.lossyScale;
            if (b.size.x == 0 || b.size.y == 0 || s.x == 0 || s.y == 0) { Fitted(Vector2.zero, Vector2.one); return; }
            var p = transform.position;
            Fitted(new Vector2((b.center.x - p.x) / s.x, (b.center.y - p.y) / s.y), new Vector2(Mathf.Abs(b.size.x / s.x), Mathf.Abs(b.size.y / s.y)));
        }
        internal void EnsureFitted() { Fit(); }
        internal virtual void Fitted(Vector2 center, Vector2 size) { _offset = center; }
    }

    public class BoxCollider2D : Collider2D
    {
        Vector2 _size = Vector2.one;
        public Vector2 size { get { EnsureFitted(); return _size; } set { EnsureFitted(); _size = value; } }
        internal override Rect LocalRect() { var s = size; return new Rect(-s.x / 2, -s.y / 2, s.x, s.y); }
        internal override void Fitted(Vector2 center, Vector2 size) { base.Fitted(center, size); _size = size; }
    }

    public class PolygonCollider2D : Collider2D
    {
        Vector2[] _points;
        public Vector2[] points { get { EnsureFitted(); return (Vector2[])_points.Clone(); } set { EnsureFitted(); _points = (Vector2[])value.Clone(); } }
        internal override void Fitted(Vector2 center, Vector2 size)
        {
            var h = size * 0.5f;
            _points = new[] { new Vector2(-h.x, -h.y), new Vector2(h.x, -h.y), new Vector2(h.x, h.y), new Vector2(-h.x, h.y) };
            base.Fitted(center, size);
        }
        internal override Rect LocalRect()
        {
            var p = points;
            if (p.Length == 0) return new Rect(0, 0, 0, 0);
            float x0 = p.Min(v => v.x), y0 = p.Min(v => v.y), x1 = p.Max(v => v.x), y1 = p.Max(v => v.y);
            return new Rect(x0, y0, x1 - x0, y1 - y0);
        }
        public override bool OverlapPoint(Vector2 point)
        {
            var s = transform.lossyScale;
            var w = points.Select(v => Point(v, s)).ToArray();
            bool inside = false;
            for (int i = 0, j = w.Length - 1; i < w.Length; j = i++)
                if ((w[i].y > point.y) != (w[j].y > point.y) && point.x < (w[j].x - w[i].x) * (point.y - w[i].y) / (w[j].y - w[i].y) + w[i].x)
                    inside = !inside;
            return inside;
        }
    }

    public class Rigidbody2D : Component { }

    // 3D physics: src only names these (a message parameter, freezeRotation); nothing simulates them.
    public class Collider : Component { public bool isTrigger; }
    public class Rigidbody : Component { public bool freezeRotation; }

    public static class Physics2D
    {
        static bool hooked;
        static readonly List<KeyValuePair<Collider2D, Collider2D>> touching = new List<KeyValuePair<Collider2D, Collider2D>>();

        internal static void Hook()
        {
            if (hooked) return;
            hooked = true;
            Engine.BeforeUpdate += Step;
            Engine.Resetting += touching.Clear;
        }

        public static Collider2D OverlapPoint(Vector2 point) { return Active().FirstOrDefault(c => c.OverlapPoint(point)); }

        static List<Collider2D> Active() { return Object.FindObjectsOfType<Collider2D>().ToList(); }

        static bool Overlap(Collider2D a, Collider2D b)
        {
            Bounds x = a.bounds, y = b.bounds;
            return x.min.x <= y.max.x && y.min.x <= x.max.x && x.min.y <= y.max.y && y.min.y <= x.max.y;
        }

        /// <summary>One frame of trigger contacts: enter for new overlaps, stay for kept ones, exit for ended ones.</summary>
        static void Step()
        {
            var active = Active();
            var now = new List<KeyValuePair<Collider2D, Collider2D>>();
            for (int i = 0; i < active.Count; i++)
                for (int j = i + 1; j < active.Count; j++)
                {
                    Collider2D a = active[i], b = active[j];
                    if (!a.isTrigger && !b.isTrigger || a.gameObject == b.gameObject) continue;
                    var body = a.attachedRigidbody;
                    if (body == null ? b.attachedRigidbody == null : body == b.attachedRigidbody) continue;
                    if (Overlap(a, b)) now.Add(new KeyValuePair<Collider2D, Collider2D>(a, b));
                }
            var before = touching.ToList();
            touching.Clear();
            touching.AddRange(now);
            foreach (var p in before)
                if (!now.Any(n => n.Key == p.Key && n.Value == p.Value)) Send(p, "OnTriggerExit2D");
            foreach (var p in now)
                Send(p, before.Any(n => n.Key == p.Key && n.Value == p.Value) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
        }

        static void Send(KeyValuePair<Collider2D, Collider2D> pair, string message)
        {
            Tell(pair.Key, pair.Value, message);
            Tell(pair.Value, pair.Key, message);
        }

        // Trigger messages reach every script on the object, enabled or not, as in Unity.
        static void Tell(Collider2D self, Collider2D other, string message)
        {
            if (!self || self.gameObject == null || !self.gameObject) return;
            foreach (var m in self.gameObject.GetComponents<MonoBehaviour>())
                if (m) Engine.Call(m, message, other);
        }
    }
}
