// Stand-in for UnityEngine.Events, the UnityEngine.UI controls that the views bind and the parts of
// UnityEngine.EventSystems that src calls: plain replacements written for this project. No rendering:
// the host's dump shows their state; layout groups and scroll views keep the values src sets.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public abstract class UnityEventBase
    {
        internal abstract System.Collections.IList Calls { get; }
        /// <summary>Instantiate's copy of a component's event: its own list of the same listeners, each passed through remap.</summary>
        internal UnityEventBase CopyFor(Func<Delegate, Delegate> remap)
        {
            var copy = (UnityEventBase)Activator.CreateInstance(GetType());
            foreach (Delegate l in Calls) copy.Calls.Add(remap(l));
            return copy;
        }
    }

    public class UnityEvent : UnityEventBase
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        internal override System.Collections.IList Calls { get { return listeners; } }
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void RemoveListener(UnityAction call) { listeners.Remove(call); }
        public void RemoveAllListeners() { listeners.Clear(); }
        /// <summary>As the engine does, a listener that throws is logged and the others still run.</summary>
        public void Invoke() { foreach (var l in listeners.ToList()) try { l(); } catch (Exception e) { Debug.LogException(e); } }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
        internal override System.Collections.IList Calls { get { return listeners; } }
        public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
        public void RemoveListener(UnityAction<T0> call) { listeners.Remove(call); }
        public void RemoveAllListeners() { listeners.Clear(); }
        public void Invoke(T0 arg) { foreach (var l in listeners.ToList()) try { l(arg); } catch (Exception e) { Debug.LogException(e); } }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;
    using UnityEngine.EventSystems;

    public class Graphic : UIBehaviour
    {
        public Color color = Color.white; public bool raycastTarget = true;
        /// <summary>A UI object's transform is a RectTransform (a plain one is swapped for one).</summary>
        public RectTransform rectTransform { get { return gameObject.AddComponent<RectTransform>(); } }
        Material _material;
        public Material material { get { return _material; } set { _material = value; } }
        /// <summary>The nearest Canvas above (or on) this object.</summary>
        public Canvas canvas { get { return GetComponentInParent<Canvas>(); } }
    }
    public class MaskableGraphic : Graphic { }

    public class Selectable : UIBehaviour
    {
        public bool interactable = true;
        Image _image;
        /// <summary>The Image the control tints: the one on its own object unless set.</summary>
        public Image image { get { return _image ? _image : GetComponent<Image>(); } set { _image = value; } }
        /// <summary>Interactable itself and under no CanvasGroup that turns interaction or raycasts off.</summary>
        public bool IsInteractable() { return interactable && CanvasGroup.Allows(transform, true) && CanvasGroup.Allows(transform, false); }
        public void Select() { if (EventSystem.current != null) EventSystem.current.SetSelectedGameObject(gameObject); }
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        /// <summary>A click as the host gives it: only an interactable, active button reacts.</summary>
        public void Click() { if (IsInteractable() && isActiveAndEnabled) onClick.Invoke(); }
    }

    public class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool> { }
        public ToggleEvent onValueChanged = new ToggleEvent();
        bool _isOn;
        ToggleGroup _group;
        /// <summary>The group a layout puts this toggle in (saved in the prefab; src never sets it).</summary>
        public ToggleGroup group { get { return _group; } set { if (_group != null) _group.toggles.Remove(this); _group = value; if (value != null) value.toggles.Add(this); } }
        /// <summary>
        /// In an active group, turning on turns the group's other toggles off first (their callbacks
        /// run before this one's), and the last one on stays on unless the group allows none.
        /// </summary>
        public bool isOn
        {
            get { return _isOn; }
            set
            {
                if (_isOn == value) return;
                _isOn = value;
                if (_group != null && _group.isActiveAndEnabled && (_isOn || (!_group.AnyTogglesOn() && !_group.allowSwitchOff)))
                {
                    _isOn = true;
                    foreach (var t in _group.toggles.ToArray()) if (t != this) t.isOn = false;
                }
                onValueChanged.Invoke(_isOn);
            }
        }
        public void Click() { if (IsInteractable() && isActiveAndEnabled) isOn = !isOn; }
    }

    /// <summary>Holds the toggles that name it as their group: at most one of them is on.</summary>
    public class ToggleGroup : UIBehaviour
    {
        public bool allowSwitchOff;
        internal readonly List<Toggle> toggles = new List<Toggle>();
        public bool AnyTogglesOn() { return toggles.Any(t => t.isOn); }
    }

    public class Text : MaskableGraphic
    {
        public string text = "";
        Font _font;
        public Font font { get { return _font; } set { _font = value; } }
        public int fontSize = 14;
        public FontStyle fontStyle;
        public TextAnchor alignment;
        public float lineSpacing = 1f;
        public bool supportRichText = true;
        public bool resizeTextForBestFit;
        public int resizeTextMinSize = 10, resizeTextMaxSize = 40;
        public HorizontalWrapMode horizontalOverflow;
        public VerticalWrapMode verticalOverflow;
    }

    public class Image : MaskableGraphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        public Sprite sprite; public float fillAmount = 1f;
        public Type type;
        public bool preserveAspect;
        /// <summary>Sizes the rectangle to the sprite's pixel size.</summary>
        public void SetNativeSize() { if (sprite != null) rectTransform.sizeDelta = new Vector2(sprite.rect.width, sprite.rect.height); }
    }

    public class InputField : Selectable
    {
        public class SubmitEvent : UnityEvent<string> { }
        public class OnChangeEvent : UnityEvent<string> { }
        public SubmitEvent onEndEdit = new SubmitEvent();
        public OnChangeEvent onValueChanged = new OnChangeEvent();
        string _text = "";
        public string text { get { return _text; } set { value = value ?? ""; if (_text == value) return; _text = value; onValueChanged.Invoke(value); } }
        /// <summary>Typing as the host gives it: the text changes, then editing ends.</summary>
        public void EndEdit(string value) { text = value; onEndEdit.Invoke(_text); }
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }
        public SliderEvent onValueChanged = new SliderEvent();
        public float minValue, maxValue = 1f;
        float _value;
        public float value { get { return _value; } set { value = Mathf.Clamp(value, minValue, maxValue); if (_value == value) return; _value = value; onValueChanged.Invoke(value); } }
    }

    /// <summary>
    /// Scrolls its content vertically: velocity moves the content each frame and slows down
    /// (decelerationRate per second) within the content's overflow beyond the view's height.
    /// </summary>
    public class ScrollRect : UIBehaviour
    {
        public RectTransform content;
        public float decelerationRate = 0.135f;
        public Vector2 velocity { get; set; }

        float Overflow
        {
            get
            {
                var view = transform as RectTransform;
                return content == null || view == null ? 0f : Mathf.Max(0f, content.rect.height - view.rect.height);
            }
        }

        /// <summary>1 at the top, 0 at the bottom.</summary>
        public float verticalNormalizedPosition
        {
            get
            {
                if (content == null) return 1f;
                float range = Overflow;
                if (range <= 0) return content.anchoredPosition.y < 0 ? 1f : 0f;
                return Mathf.Clamp01(1f - content.anchoredPosition.y / range);
            }
            set
            {
                if (content == null) return;
                content.anchoredPosition = new Vector2(content.anchoredPosition.x, (1f - Mathf.Clamp01(value)) * Overflow);
            }
        }

        public void StopMovement() { velocity = Vector2.zero; }

        void LateUpdate()
        {
            if (content == null || velocity == Vector2.zero) return;
            float dt = Time.unscaledDeltaTime, range = Overflow;
            var p = content.anchoredPosition + velocity * dt;
            var v = velocity * Mathf.Pow(decelerationRate, dt);
            if (p.y < 0 || p.y > range) { p.y = Mathf.Clamp(p.y, 0f, range); v.y = 0; }
            content.anchoredPosition = p;
            velocity = v.magnitude < 1f ? Vector2.zero : v;
        }
    }

    public class LayoutElement : UIBehaviour
    {
        public bool ignoreLayout;
        public float minWidth = -1, minHeight = -1, preferredWidth = -1, preferredHeight = -1, flexibleWidth = -1, flexibleHeight = -1;
    }

    public abstract class LayoutGroup : UIBehaviour { public TextAnchor childAlignment; }
    public class GridLayoutGroup : LayoutGroup
    {
        public enum Constraint { Flexible, FixedColumnCount, FixedRowCount }
        public Constraint constraint;
        public int constraintCount = 2;
        public Vector2 cellSize = new Vector2(100, 100), spacing;
    }
}

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
    public enum HorizontalWrapMode { Wrap, Overflow }
    public enum VerticalWrapMode { Truncate, Overflow }
}

namespace UnityEngine.EventSystems
{
    using UnityEngine.UI;

    public class UIBehaviour : MonoBehaviour { }

    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem) { currentInputModule = eventSystem; }
        internal EventSystem currentInputModule;
        public GameObject selectedObject { get { return currentInputModule != null ? currentInputModule.currentSelectedGameObject : null; } }
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
        public Vector2 position;
    }

    public struct RaycastResult
    {
        public GameObject gameObject;
        public Vector2 screenPosition;
        public int index;
        public bool isValid { get { return gameObject != null; } }
    }

    /// <summary>The enabled event system; UI raycasts hit graphics whose screen rectangle holds the point.</summary>
    public class EventSystem : UIBehaviour
    {
        static readonly List<EventSystem> enabledSystems = new List<EventSystem>();
        static EventSystem() { Engine.Resetting += enabledSystems.Clear; }
        public static EventSystem current { get { return enabledSystems.LastOrDefault(e => e); } }

        GameObject _selected;
        public GameObject currentSelectedGameObject { get { return _selected; } }
        public void SetSelectedGameObject(GameObject selected) { _selected = selected; }

        void OnEnable() { enabledSystems.Remove(this); enabledSystems.Add(this); }
        void OnDisable() { enabledSystems.Remove(this); }

        /// <summary>
        /// Every active raycast-target graphic under an enabled canvas, not behind a CanvasGroup that
        /// blocks raycasts, whose rectangle (screen pixels for an overlay canvas, world units through
        /// the canvas camera otherwise) holds the point and whose raycast filters accept it.
        /// </summary>
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            var pos = eventData.position;
            foreach (var g in Object.FindObjectsOfType<Graphic>())
            {
                var canvas = g.canvas;
                if (!g.raycastTarget || canvas == null || !canvas.isActiveAndEnabled || !CanvasGroup.Allows(g.transform, false)) continue;
                var cam = canvas.renderMode == RenderMode.ScreenSpaceOverlay ? null : canvas.worldCamera;
                Vector3 point = pos;
                if (cam != null) point = cam.ScreenToWorldPoint(new Vector3(pos.x, pos.y, 0f));
                if (!RectTransformUtility.WorldRect(g.rectTransform).Contains((Vector2)point)) continue;
                if (!Accepted(g.transform, pos, cam)) continue;
                raycastResults.Add(new RaycastResult { gameObject = g.gameObject, screenPosition = pos, index = raycastResults.Count });
            }
        }

        static bool Accepted(Transform t, Vector2 pos, Camera cam)
        {
            for (; t != null; t = t.parent)
                if (t.gameObject.GetComponents<ICanvasRaycastFilter>().Any(f => !f.IsRaycastLocationValid(pos, cam))) return false;
            return true;
        }

        public bool IsPointerOverGameObject()
        {
            if (Input.touchCount == 0) return false;
            var hits = new List<RaycastResult>();
            RaycastAll(new PointerEventData(this) { position = Input.GetTouch(0).position }, hits);
            return hits.Count > 0;
        }
    }
}
