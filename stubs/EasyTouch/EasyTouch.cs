// Stand-in for EasyTouch (HedgehogTeam.EasyTouch: the static touch events and Gesture): a small
// replacement written for this project, not the library's code. Only what src subscribes.
// Each frame (UnityEngine.Engine.BeforeUpdate, before Input is cleared at the frame's end) every
// UnityEngine.Input touch raises events with a Gesture at the touch's screen point. The stand-in's
// touches last one frame, so a Began touch is a whole tap: TouchStart, TouchDown, TouchUp in that
// frame; Moved / Stationary give TouchDown, Ended / Canceled give TouchUp. A touch over a UI element
// also raises OverUIElement (pressed) and UIElementTouchUp (released, after TouchUp).
// pickedObject: the screen point through Camera.main (as is if there is no main camera) into the
// world, then the topmost active, enabled Collider2D containing it, triggers aside (trigger boxes are
// not on the pickable layers) (the one nearest the camera,
// smallest z; on a tie the one made last). pickedUIElement: the last active raycast-target Graphic
// whose rectangle (RectTransformUtility.WorldRect) holds the point, if no CanvasGroup blocks it.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace HedgehogTeam.EasyTouch
{
    public class Gesture
    {
        public int fingerIndex;
        public int touchCount;
        public Vector2 position;
        public GameObject pickedObject;
        public GameObject pickedUIElement;
        public bool isOverGui;
    }

    public static class EasyTouch
    {
        public delegate void TouchStartHandler(Gesture gesture);
        public delegate void TouchDownHandler(Gesture gesture);
        public delegate void TouchUpHandler(Gesture gesture);
        public delegate void OverUIElementHandler(Gesture gesture);
        public delegate void UIElementTouchUpHandler(Gesture gesture);

        public static event TouchStartHandler On_TouchStart;
        public static event TouchDownHandler On_TouchDown;
        public static event TouchUpHandler On_TouchUp;
        public static event OverUIElementHandler On_OverUIElement;
        public static event UIElementTouchUpHandler On_UIElementTouchUp;

        static EasyTouch() { Engine.BeforeUpdate += Process; }

        static void Process()
        {
            int count = Input.touchCount;
            for (int i = 0; i < count; i++)
            {
                var t = Input.GetTouch(i);
                var g = Make(t, count);
                bool down = t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled;
                bool up = t.phase == TouchPhase.Began || !down;
                if (t.phase == TouchPhase.Began) Raise(On_TouchStart, g);
                if (down)
                {
                    Raise(On_TouchDown, g);
                    if (g.isOverGui) Raise(On_OverUIElement, g);
                }
                if (up)
                {
                    Raise(On_TouchUp, g);
                    if (g.isOverGui) Raise(On_UIElementTouchUp, g);
                }
            }
        }

        static void Raise(Delegate handlers, Gesture g)
        {
            if (handlers == null) return;
            foreach (var h in handlers.GetInvocationList())
            {
                // A handler left on a destroyed component (a fresh start forgets objects without
                // OnDisable) is skipped.
                var owner = h.Target as Object;
                if (!ReferenceEquals(owner, null) && owner == null) continue;
                try { h.DynamicInvoke(g); }
                catch (System.Reflection.TargetInvocationException e) { Debug.LogException(e.InnerException); }
            }
        }

        static Gesture Make(Touch t, int count)
        {
            var cam = Camera.main;
            Vector2 world = cam != null ? (Vector2)cam.ScreenToWorldPoint(new Vector3(t.position.x, t.position.y, 0f)) : t.position;
            var ui = PickUI(t.position);
            return new Gesture { fingerIndex = t.fingerId, touchCount = count, position = t.position, pickedObject = Pick(world), pickedUIElement = ui, isOverGui = ui != null };
        }

        static GameObject Pick(Vector2 world)
        {
            Collider2D best = null;
            foreach (var c in Object.FindObjectsOfType<Collider2D>())
                if (!c.isTrigger && c.OverlapPoint(world) && (best == null || c.transform.position.z <= best.transform.position.z)) best = c;
            return best == null ? null : best.gameObject;
        }

        static GameObject PickUI(Vector2 screen)
        {
            GameObject hit = null;
            foreach (var g in Object.FindObjectsOfType<Graphic>())
            {
                var rt = g.transform as RectTransform;
                if (!g.raycastTarget || rt == null || !CanvasGroup.Allows(rt, false)) continue;
                var canvas = g.GetComponentInParent<Canvas>();
                if (canvas == null) continue;
                var cam = canvas.renderMode == RenderMode.ScreenSpaceOverlay ? null : (canvas.worldCamera != null ? canvas.worldCamera : Camera.main);
                Vector3 p;
                if (RectTransformUtility.ScreenPointToWorldPointInRectangle(rt, screen, cam, out p) && RectTransformUtility.WorldRect(rt).Contains(p))
                    hit = g.gameObject;
            }
            return hit;
        }
    }
}
