// Layouts: the plainest form of a saved prefab or view, written for this project (there are no
// Unity scene or prefab files). One object a line, two spaces of indent a level of children:
//
//   Name : Component, OtherComponent - | field=value; otherField=@child/path
//
// "-" marks the object inactive; "tag=Name" sets its tag; vectors are written "x,y,z". Under a RectTransform (a UI canvas) every object has one too. After "|" come values for the fields of its components: text,
// numbers, true/false, enum names, "@path" for an object of the layout (from its root), or "none"
// for a saved reference that stays empty (the code finds that object itself). An event field
// (onClick, onValueChanged) takes a call saved in the inspector: "@path#Method(arg)" calls Method of
// that object's component (or of the GameObject itself: SetActive) with arg, "@path#Method" passes the
// event's own value (if any).
// An array field takes its items comma-separated ("@a,@b"; empty: none); a struct item "@path" is
// filled from the children of that object named after its fields.
// Component names are the short type names of the game, the engine stand-in and its libraries.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Layout
    {
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        /// <summary>Builds Resources/&lt;path&gt;.layout under parent; null when there is no such file.</summary>
        public static GameObject Load(string path, Transform parent = null)
        {
            var file = Path.Combine(Resources.Root, path + ".layout");
            return File.Exists(file) ? Build(File.ReadAllLines(file), parent) : null;
        }

        /// <summary>A prefab for Resources.Load: built as an asset, outside every scene.</summary>
        public static GameObject LoadAsset(string path)
        {
            bool outer = Engine.CreatingAsset;
            Engine.CreatingAsset = true;
            try { return Load(path); }
            finally { Engine.CreatingAsset = outer; }
        }

        public static Type FindType(string name)
        {
            Type t;
            if (types.TryGetValue(name, out t)) return t;
            t = typeof(Layout).Assembly.GetTypes().Where(x => x.Name == name && typeof(Component).IsAssignableFrom(x))
                .OrderBy(x => x.Namespace == null ? 0 : 1).FirstOrDefault();
            if (t == null) throw new ArgumentException("layout: no component type named " + name);
            return types[name] = t;
        }

        static GameObject Build(string[] lines, Transform parent)
        {
            GameObject root = null;
            var stack = new List<GameObject>();
            var values = new List<KeyValuePair<GameObject, string>>();
            foreach (var raw in lines)
            {
                if (raw.Trim().Length == 0 || raw.TrimStart().StartsWith("#")) continue;
                int depth = (raw.Length - raw.TrimStart().Length) / 2;
                var line = raw.Trim();
                string fields = null;
                int bar = line.IndexOf('|');
                if (bar >= 0) { fields = line.Substring(bar + 1).Trim(); line = line.Substring(0, bar).Trim(); }
                bool inactive = line.EndsWith(" -") || line == "-";
                if (inactive) line = line.Substring(0, line.Length - 1).Trim();
                var parts = line.Split(new[] { ':' }, 2);
                var go = new GameObject(parts[0].Trim());
                if (parts.Length > 1)
                    foreach (var typeName in parts[1].Split(',').Select(x => x.Trim()).Where(x => x.Length > 0))
                        go.AddComponent(FindType(typeName));
                while (stack.Count > depth) stack.RemoveAt(stack.Count - 1);
                var p = stack.Count > 0 ? stack[stack.Count - 1].transform : parent;
                if (p != null) go.transform.SetParent(p, false);
                if (p is RectTransform) go.AddComponent<RectTransform>();
                if (root == null) root = go;
                if (inactive) go.activeSelfValue = false;
                stack.Add(go);
                if (fields != null) values.Add(new KeyValuePair<GameObject, string>(go, fields));
            }
            foreach (var pair in values)
                foreach (var assignment in pair.Value.Split(';').Select(x => x.Trim()).Where(x => x.Length > 0))
                {
                    int eq = assignment.IndexOf('=');
                    Set(root, pair.Key, assignment.Substring(0, eq).Trim(), assignment.Substring(eq + 1).Trim());
                }
            return root;
        }

        static void Set(GameObject root, GameObject go, string field, string text)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            if (field == "tag") { go.tag = text; return; }
            foreach (var c in go.components)
                for (var t = c.GetType(); t != null && t != typeof(Component); t = t.BaseType)
                {
                    var f = t.GetField(field, flags | BindingFlags.DeclaredOnly);
                    if (f != null && text == "none" && typeof(Object).IsAssignableFrom(f.FieldType)) { SavedReferences.KeepNone(c, f.Name); return; }
                    if (f != null && text.StartsWith("@") && text.Contains("#") && f.FieldType.GetMethod("AddListener") != null) { AddCall(root, f.GetValue(c), text); return; }
                    if (f != null) { f.SetValue(c, Parse(root, f.FieldType, text)); return; }
                    var p = t.GetProperty(field, flags | BindingFlags.DeclaredOnly);
                    if (p != null && p.CanWrite) { p.SetValue(c, Parse(root, p.PropertyType, text)); return; }
                }
            throw new ArgumentException("layout: no field " + field + " on " + go.name);
        }

        /// <summary>A persistent call "@path#Method(arg)" added to a UnityEvent as a listener.</summary>
        static void AddCall(GameObject root, object evt, string text)
        {
            int hash = text.IndexOf('#');
            var path = text.Substring(1, hash - 1);
            var t = path.Length == 0 ? root.transform : root.transform.Find(path);
            var call = text.Substring(hash + 1);
            int open = call.IndexOf('(');
            var name = open < 0 ? call : call.Substring(0, open);
            var arg = open < 0 ? null : call.Substring(open + 1, call.Length - open - 2);
            Object target = t == null ? null : t.gameObject.components.FirstOrDefault(x => x.GetType().GetMethods().Any(m => m.Name == name));
            if (target == null && t != null && typeof(GameObject).GetMethods().Any(m => m.Name == name)) target = t.gameObject;
            if (target == null) throw new ArgumentException("layout: no method " + name + " at " + path);
            var generic = evt.GetType();
            while (generic != null && !generic.IsGenericType) generic = generic.BaseType;
            var methods = target.GetType().GetMethods().Where(m => m.Name == name).ToList();
            var method = methods.FirstOrDefault(m => m.GetParameters().Length == (arg != null || generic != null ? 1 : 0)) ?? methods[0];
            var ps = method.GetParameters();
            Func<object, object[]> args = v => arg != null ? new[] { Parse(root, ps[0].ParameterType, arg) } : ps.Length == 1 ? new[] { v } : new object[0];
            var saved = new SavedCall { target = target, method = method, args = args };
            if (generic == null) ((UnityEngine.Events.UnityEvent)evt).AddListener(saved.Run);
            else typeof(Layout).GetMethod("Listen", BindingFlags.NonPublic | BindingFlags.Static).MakeGenericMethod(generic.GetGenericArguments())
                .Invoke(null, new object[] { evt, saved });
        }

        static void Listen<T>(UnityEngine.Events.UnityEvent<T> evt, SavedCall call) { evt.AddListener(call.Run<T>); }

        /// <summary>A call saved with a prefab: Instantiate gives the copy's event the same call on the copied target (Engine.Clone).</summary>
        internal class SavedCall
        {
            public Object target; public MethodInfo method; public Func<object, object[]> args;
            public void Run() { method.Invoke(target, args(null)); }
            public void Run<T>(T v) { method.Invoke(target, args(v)); }
            public Delegate For(Delegate listener, Func<object, object> map)
            {
                return Delegate.CreateDelegate(listener.GetType(), new SavedCall { target = (Object)map(target), method = method, args = args }, listener.Method);
            }
        }

        static object Parse(GameObject root, Type type, string text)
        {
            if (type.IsArray)
            {
                var items = text.Length == 0 ? new string[0] : text.Split(',').Select(x => x.Trim()).ToArray();
                var array = Array.CreateInstance(type.GetElementType(), items.Length);
                for (int i = 0; i < items.Length; i++) array.SetValue(Parse(root, type.GetElementType(), items[i]), i);
                return array;
            }
            if (text.StartsWith("@"))
            {
                var path = text.Substring(1);
                var t = path.Length == 0 ? root.transform : root.transform.Find(path);
                if (t == null) throw new ArgumentException("layout: no object at " + path);
                if (type.IsValueType)
                {
                    var item = Activator.CreateInstance(type);
                    foreach (var sf in type.GetFields()) if (t.Find(sf.Name) != null) sf.SetValue(item, Parse(root, sf.FieldType, text + "/" + sf.Name));
                    return item;
                }
                if (type == typeof(GameObject)) return t.gameObject;
                if (type == typeof(Transform)) return t;
                return t.gameObject.GetComponent(type);
            }
            if (type == typeof(string)) return text;
            if (type == typeof(Vector3) || type == typeof(Vector2))
            {
                var n = text.Split(',').Select(x => float.Parse(x, CultureInfo.InvariantCulture)).ToArray();
                var v = new Vector3(n[0], n[1], n.Length > 2 ? n[2] : 0f);
                return type == typeof(Vector2) ? (object)(Vector2)v : v;
            }
            if (type == typeof(bool)) return bool.Parse(text);
            if (type.IsEnum) return Enum.Parse(type, text);
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
    }
}
