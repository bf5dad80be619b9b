// Stand-in for Unity's rendering components (Renderer, SpriteRenderer, SkinnedMeshRenderer, Camera,
// Skybox, Animator, Canvas, CanvasGroup, LayerMask, GUI, RectTransformUtility): a small replacement
// written for this project. Nothing is drawn; each component keeps the state that src sets and
// reads, and the host's dump shows it.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        public string sortingLayerName = "Default";
        public int sortingOrder;
        Material[] _materials;

        /// <summary>This renderer's own material copies (one blank material unless a layout gives them).</summary>
        public Material[] materials
        {
            get { return _materials ?? (_materials = new[] { new Material { name = name + " (Instance)" } }); }
            set { _materials = value; }
        }
        public Material material { get { return materials.Length > 0 ? materials[0] : null; } set { materials = new[] { value }; } }

        /// <summary>World-space box around what is drawn: the transform's position with the size of the content.</summary>
        public Bounds bounds
        {
            get
            {
                var s = transform.lossyScale;
                var local = LocalBounds();
                var c = transform.position + Vector3.Scale(local.center, s);
                var size = Vector3.Scale(local.size, s);
                return new Bounds(c, new Vector3(Mathf.Abs(size.x), Mathf.Abs(size.y), Mathf.Abs(size.z)));
            }
        }
        internal virtual Bounds LocalBounds() { return new Bounds(); }

        /// <summary>Seen by the main camera: enabled, active and inside its view.</summary>
        public bool isVisible
        {
            get
            {
                if (!enabled || !gameObject.activeInHierarchy) return false;
                var cam = Camera.main;
                return cam != null && cam.Sees(bounds);
            }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public const float PixelsPerUnit = 100f;
        Sprite _sprite;
        public Sprite sprite { get { return _sprite; } set { _sprite = value; } }
        public Color color = Color.white;
        public bool flipX, flipY;
        internal override Bounds LocalBounds()
        {
            return _sprite == null ? new Bounds() : new Bounds(Vector3.zero, new Vector3(_sprite.rect.width / PixelsPerUnit, _sprite.rect.height / PixelsPerUnit, 0f));
        }
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer
    {
        public bool updateWhenOffscreen;
        /// <summary>The mesh's box in local space; no mesh here, so a layout sets it or it stays empty.</summary>
        public Bounds localBounds;
        internal override Bounds LocalBounds() { return localBounds; }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000f;
        public Color backgroundColor = Color.black;

        /// <summary>The first enabled camera tagged MainCamera.</summary>
        public static Camera main { get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera")); } }
        /// <summary>Set only while a camera renders, and nothing renders here.</summary>
        public static Camera current { get { return null; } }
        public float aspect { get { return Screen.height == 0 ? 1f : (float)Screen.width / Screen.height; } }

        public void Render() { }

        // Orthographic: the screen's height spans 2 * orthographicSize world units around the camera.
        float UnitsPerPixel { get { return Screen.height == 0 ? 0f : 2f * orthographicSize / Screen.height; } }

        public Vector3 ScreenToWorldPoint(Vector3 screen)
        {
            var p = transform.position; float k = UnitsPerPixel;
            return new Vector3(p.x + (screen.x - Screen.width / 2f) * k, p.y + (screen.y - Screen.height / 2f) * k, p.z + screen.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 world)
        {
            var p = transform.position; float k = UnitsPerPixel;
            if (k == 0) return Vector3.zero;
            return new Vector3((world.x - p.x) / k + Screen.width / 2f, (world.y - p.y) / k + Screen.height / 2f, world.z - p.z);
        }

        internal bool Sees(Bounds b)
        {
            var p = transform.position;
            float h = orthographicSize, w = orthographicSize * aspect;
            return b.max.x >= p.x - w && b.min.x <= p.x + w && b.max.y >= p.y - h && b.min.y <= p.y + h;
        }
    }

    public class Skybox : Behaviour
    {
        Material _material;
        public Material material { get { return _material; } set { _material = value; } }
    }

    /// <summary>
    /// Keeps its parameters and triggers as plain state; each call is logged. The common UI states
    /// play at once: trigger "Show" turns a CanvasGroup on the same object visible (alpha 1,
    /// interactable, blocking raycasts; "Show_VirtualJoystick", the minigame's controls, does the same),
    /// "Hide" and "Hidden" turn it invisible and inert; without a
    /// CanvasGroup they are only recorded. A layout may name the method that the Show clip's
    /// animation event calls (showEvent), sent to the object once Show is set.
    /// </summary>
    public class Animator : Behaviour
    {
        public float speed = 1f;
        public string showEvent;
        public string CurrentState { get; private set; }
        Dictionary<string, object> _parameters;
        HashSet<string> _triggers;
        int stateOf;
        // A copy made by Instantiate gets its own state rather than sharing the original's.
        void Own()
        {
            if (stateOf == GetInstanceID()) return;
            _parameters = _parameters == null ? new Dictionary<string, object>() : new Dictionary<string, object>(_parameters);
            _triggers = _triggers == null ? new HashSet<string>() : new HashSet<string>(_triggers);
            stateOf = GetInstanceID();
        }
        Dictionary<string, object> parameters { get { Own(); return _parameters; } }
        HashSet<string> triggers { get { Own(); return _triggers; } }

        void Log(string what) { Debug.Log("[anim] " + name + " " + what); }
        public void SetTrigger(string name)
        {
            triggers.Add(name); Log("trigger " + name);
            if (name != "Show" && name != "Show_VirtualJoystick" && name != "Hide" && name != "Hidden") return;
            CurrentState = name;
            var group = GetComponent<CanvasGroup>();
            if (group != null) group.alpha = (group.interactable = group.blocksRaycasts = name.StartsWith("Show")) ? 1f : 0f;
            if (name == "Show" && !string.IsNullOrEmpty(showEvent)) gameObject.SendMessage(showEvent);
        }
        public void ResetTrigger(string name) { triggers.Remove(name); }
        public bool IsTriggerSet(string name) { return triggers.Contains(name); }
        public void SetBool(string name, bool value) { parameters[name] = value; Log(name + "=" + value); }
        public bool GetBool(string name) { object v; return parameters.TryGetValue(name, out v) && (bool)v; }
        public void SetInteger(string name, int value) { parameters[name] = value; Log(name + "=" + value); }
        public int GetInteger(string name) { object v; return parameters.TryGetValue(name, out v) ? (int)v : 0; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public float GetFloat(string name) { object v; return parameters.TryGetValue(name, out v) ? (float)v : 0f; }
        public void Play(string stateName) { CurrentState = stateName; Log("play " + stateName); }
    }

    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

    public class Canvas : Behaviour
    {
        public RenderMode renderMode;
        Camera _worldCamera;
        public Camera worldCamera { get { return _worldCamera; } set { _worldCamera = value; } }
        public string sortingLayerName = "Default";
        public int sortingOrder;
        public static void ForceUpdateCanvases() { }
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        public bool interactable = true;
        public bool blocksRaycasts = true;

        /// <summary>False when this object or a parent has a CanvasGroup that turns the given flag off.</summary>
        internal static bool Allows(Transform t, bool interaction)
        {
            for (; t != null; t = t.parent)
                foreach (var g in t.gameObject.GetComponents<CanvasGroup>())
                    if (g.enabled && (interaction ? !g.interactable : !g.blocksRaycasts)) return false;
            return true;
        }
    }

    public interface ICanvasRaycastFilter
    {
        bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
    }

    public static class RectTransformUtility
    {
        /// <summary>The screen point on the rectangle's plane: itself for an overlay canvas, else through the camera.</summary>
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            if (cam == null) { worldPoint = new Vector3(screenPoint.x, screenPoint.y, rect.position.z); return true; }
            var w = cam.ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, rect.position.z - cam.transform.position.z));
            worldPoint = w;
            return true;
        }

        /// <summary>The rectangle in world units: its position, less the pivot share of its scaled size.</summary>
        public static Rect WorldRect(RectTransform rt)
        {
            var s = rt.lossyScale;
            var size = new Vector2(rt.rect.width * Mathf.Abs(s.x), rt.rect.height * Mathf.Abs(s.y));
            var p = rt.position;
            return new Rect(p.x - rt.pivot.x * size.x, p.y - rt.pivot.y * size.y, size.x, size.y);
        }
    }

    /// <summary>Layer names as the project settings would give them; the host may name the user layers.</summary>
    public struct LayerMask
    {
        public int value;
        public static readonly string[] Names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "",
            "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
        public static string LayerToName(int layer) { return layer >= 0 && layer < Names.Length ? Names[layer] : ""; }
        public static int NameToLayer(string name) { return string.IsNullOrEmpty(name) ? -1 : System.Array.IndexOf(Names, name); }
        public static implicit operator int(LayerMask m) { return m.value; }
        public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
    }

    /// <summary>Immediate-mode GUI: nothing is drawn, so no control is ever pressed.</summary>
    public static class GUI
    {
        public static bool Button(Rect position, string text) { return false; }
    }
}
