// The start of the game: it plays the engine's part. It points the engine stand-in at a work
// folder, builds the kernel scene, gives SceneManager the table of every scene the code loads,
// loads "IntroScene" and runs frames, taking one command a line (see README).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Host
{
    /// <summary>
    /// Boot must run before Run, Frames or Dump, because it resets the engine and fills
    /// SceneManager.Table with one builder per scene name before the two loads at its end. Program
    /// calls Boot, runs one frame, then calls Run once per input line until Run returns false.
    /// </summary>
    public static class GameHost
    {
        /// <summary>
        /// Every game type is looked up in the assembly that holds uFrameKernel.
        /// </summary>
        static readonly Assembly game = typeof(uFrameKernel).Assembly;

        /// <summary>The scenes the code loads, with every Resources/Scenes/Level_* folder. Each is its root plus the layouts in Resources/Scenes/&lt;name&gt;/.</summary>
        static readonly string[] scenes = { "IntroScene", "MainMenuScene", "LoadingScene", "EndingScene" };

        /// <summary>
        /// Assembly.GetType takes a full type name, so a bare name finds only a type in the global
        /// namespace, and a miss returns null. BuildScene and BuildKernelScene rely on that null to
        /// fall back.
        /// </summary>
        public static Type GameType(string name) { return game.GetType(name); }

        /// <summary>A fresh start: engine and kernel state dropped, the kernel scene built, IntroScene loaded.</summary>
        public static void Boot(string workFolder)
        {
            // Engine, kernel and static scene references are all reset here, so a second Boot in
            // one process starts like a new launch.
            Engine.Reset();
            uFrameKernel.DestroyKernel();
            ForgetSceneObjects();
            // The work folder is made absolute and then created. Directory.CreateDirectory does
            // nothing when the folder already exists.
            Application.WorkFolder = System.IO.Path.GetFullPath(workFolder);
            Directory.CreateDirectory(Application.WorkFolder);
            // Clearing the table drops scenes a previous Boot registered, such as a Level_ folder
            // that no longer exists.
            SceneManager.Table.Clear();
            SceneManager.Table["KernelScene"] = BuildKernelScene;
            // Each Resources/Scenes/Level_* folder becomes a scene of its own name, so a folder
            // Level_03 adds "Level_03". Without a Scenes folder, only the four fixed scenes are
            // registered.
            var levels = Directory.Exists(System.IO.Path.Combine(Resources.Root, "Scenes"))
                ? Directory.GetDirectories(System.IO.Path.Combine(Resources.Root, "Scenes"), "Level_*").Select(d => System.IO.Path.GetFileName(d))
                : Enumerable.Empty<string>();
            // The loop variable is copied into name so each lambda builds its own scene.
            foreach (var s in scenes.Concat(levels)) { var name = s; SceneManager.Table[name] = () => BuildScene(name); }
            // The kernel scene is loaded on its own first. IntroScene is then added with Additive,
            // which keeps the kernel scene loaded instead of replacing it.
            SceneManager.LoadScene("KernelScene");
            SceneManager.LoadSceneAsync("IntroScene", LoadSceneMode.Additive);
        }

        /// <summary>
        /// As a new process would: the game's static caches of scene objects and view models
        /// (a singleton's instance, a cached view model) are dropped with the old scene.
        /// </summary>
        static void ForgetSceneObjects()
        {
            // Generic type definitions are skipped because their static fields cannot be set
            // without type arguments. Readonly and const fields are left alone. Any other static
            // field whose declared type is a UnityEngine.Object or a ViewModel (or derives from
            // one) is set to null. A field declared as object or as an interface is not matched,
            // whatever it holds.
            foreach (var t in game.GetTypes().Where(t => !t.ContainsGenericParameters))
                foreach (var f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                    if (!f.IsInitOnly && !f.IsLiteral && (typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType) || typeof(uFrame.MVVM.ViewModel).IsAssignableFrom(f.FieldType)))
                        f.SetValue(null, null);
        }

        /// <summary>Every leaf class of the game that is a system loader or a service sits on the kernel.</summary>
        static void BuildKernelScene()
        {
            var kernel = new GameObject("_Kernel");
            kernel.AddComponent<uFrameKernel>();
            // A leaf is a concrete, non-generic MonoBehaviour whose name does not end in Base and
            // that no game type derives from directly. For example, AchievementService is a leaf,
            // while AchievementServiceBase is not.
            var leaves = game.GetTypes().Where(t => t.IsClass && !t.IsAbstract && !t.ContainsGenericParameters
                && !t.Name.EndsWith("Base") && typeof(MonoBehaviour).IsAssignableFrom(t) && !game.GetTypes().Any(d => d.BaseType == t)).ToList();
            // A type that implements both ISystemLoader and ISystemService is added under both
            // Systems and Services.
            Add(kernel, "Systems", leaves.Where(t => typeof(ISystemLoader).IsAssignableFrom(t)));
            Add(kernel, "Services", leaves.Where(t => typeof(ISystemService).IsAssignableFrom(t)));
            new GameObject("Dialogue Manager", typeof(PixelCrushers.DialogueSystem.DialogueSystemController)).transform.SetParent(kernel.transform);
            // The KernelScene layouts go under this tagged canvas, while the KernelScene/World
            // layouts go straight under the kernel object.
            var canvas = new GameObject("GameUICanvas", typeof(RectTransform), typeof(Canvas)) { tag = "GameUICanvas" };
            canvas.transform.SetParent(kernel.transform);
            AddLayouts("Scenes/KernelScene", canvas.transform);
            AddLayouts("Scenes/KernelScene/World", kernel.transform);
            // GameManager is created only when the game has a GameManagerView type;
            // GSExceptionHandler is added without such a check.
            var gameManagerView = GameType("GameManagerView");
            if (gameManagerView != null) new GameObject("GameManager", gameManagerView) { tag = "GameManager" }.transform.SetParent(kernel.transform);
            new GameObject("GSExceptionHandler", GameType("GSExceptionHandler")).transform.SetParent(kernel.transform);
        }

        /// <summary>
        /// Sorting by type name keeps creation order the same on every run, since GetTypes returns
        /// types in no set order. Each type gets its own object named after it, under a folder
        /// object.
        /// </summary>
        static void Add(GameObject kernel, string folder, IEnumerable<Type> types)
        {
            var parent = new GameObject(folder);
            parent.transform.SetParent(kernel.transform);
            foreach (var t in types.OrderBy(t => t.Name))
            {
                var go = new GameObject(t.Name);
                go.transform.SetParent(parent.transform);
                go.AddComponent(t);
            }
        }

        /// <summary>A scene: its root (the scene's own root type when the game has one) and its layouts.</summary>
        static void BuildScene(string name)
        {
            // The root type is chosen in three steps: a game type named like the scene, else
            // LevelScene for a name starting with Level_, else the plain uFrame Scene. For
            // example, "Level_2" with no Level_2 type gets LevelScene.
            var rootType = GameType(name) ?? GameType(name.StartsWith("Level_") ? "LevelScene" : name) ?? typeof(uFrame.Kernel.Scene);
            var root = new GameObject(name);
            // The chosen type must derive from uFrame.Kernel.Scene, or this cast throws.
            var scene = (uFrame.Kernel.Scene)root.AddComponent(rootType);
            scene.Name = name;
            // Layouts are loaded before the level fields are set, because levelField is looked up
            // among them at _GameSceneRoot/Field.
            AddLayouts("Scenes/" + name, root.transform);
            var level = scene as LevelScene;
            if (level != null)
            {
                level.levelName = name;
                var field = root.transform.Find("_GameSceneRoot/Field");
                // When that path is absent, levelField is left as it was.
                if (field != null) level.levelField = field.gameObject;
            }
        }

        /// <summary>Every layout file of a Resources folder, in name order, under parent.</summary>
        static void AddLayouts(string folder, Transform parent)
        {
            var dir = System.IO.Path.Combine(Resources.Root, folder);
            // A missing folder just means a scene with no layouts; it is not an error.
            if (!Directory.Exists(dir)) return;
            // Ordinal order gives the same load order everywhere, with "B.layout" before
            // "a.layout". Layout.Load receives the path without its extension, such as
            // "Scenes/IntroScene/Panel".
            foreach (var file in Directory.GetFiles(dir, "*.layout").OrderBy(f => f, StringComparer.Ordinal))
                Layout.Load(folder + "/" + System.IO.Path.GetFileNameWithoutExtension(file), parent);
        }

        /// <summary>
        /// A count of zero or less runs no frame.
        /// </summary>
        public static void Frames(int n) { for (int i = 0; i < n; i++) Engine.Frame(); }

        /// <summary>Runs one command line; false on quit.</summary>
        public static bool Run(string line, TextWriter output)
        {
            // The line is split at the first space into a command and its argument. The argument
            // is trimmed below because it may start with spaces.
            var parts = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            // Blank lines and lines starting with # do nothing and keep the loop going.
            if (parts.Length == 0 || parts[0].StartsWith("#")) return true;
            var arg = parts.Length > 1 ? parts[1].Trim() : "";
            switch (parts[0])
            {
                // int.Parse throws on a malformed count, and nothing here catches it.
                case "frames": Frames(int.Parse(arg)); break;
                // Seconds are rounded up to whole frames. If Engine.Step were 0.1, "seconds 0.25"
                // gives 2.5 and so runs 3 frames.
                case "seconds": Frames((int)Math.Ceiling(float.Parse(arg, CultureInfo.InvariantCulture) / Engine.Step)); break;
                // Each input command runs one frame afterwards so the game reacts before the next
                // line.
                case "click": Click(arg, output); Frames(1); break;
                // Key names are matched ignoring case, so "key escape" presses KeyCode.Escape. An
                // unknown name makes Enum.Parse throw.
                case "key": Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), arg, true)); Frames(1); break;
                case "tap": Tap(arg, output); Frames(1); break;
                case "type": TypeInto(arg, output); Frames(1); break;
                // When AdStandIn.Set rejects the word, the accepted words are printed. This
                // command runs no frame.
                case "ad": if (!UnityEngine.Advertisements.AdStandIn.Set(arg)) output.WriteLine("ad: finish|skip|fail|notready"); break;
                case "dump": output.Write(Dump(arg)); break;
                case "quit": return false;
                default: output.WriteLine("unknown command: " + parts[0]); break;
            }
            // A quit the game asks for ends the loop just as the quit command does.
            return !Application.QuitRequested;
        }

        static GameObject FindActive(string name)
        {
            // The search walks the active roots in order and returns the first object whose name
            // equals the argument, whose full path equals it, or whose path ends in "/" plus it.
            // So "Panel/OK" finds an OK object under any Panel.
            return Engine.ActiveRoots().SelectMany(r => r.GetComponentsInChildren<Transform>())
                .Select(t => t.gameObject).FirstOrDefault(g => g.name == name || Path(g) == name || Path(g).EndsWith("/" + name));
        }

        static void Click(string name, TextWriter output)
        {
            var go = FindActive(name);
            // A Button wins over a Toggle on the same object. If there is neither, only a message
            // is printed, and Run still advances a frame.
            var button = go == null ? null : go.GetComponent<UnityEngine.UI.Button>();
            var toggle = go == null ? null : go.GetComponent<UnityEngine.UI.Toggle>();
            if (button != null) button.Click();
            else if (toggle != null) toggle.Click();
            else output.WriteLine("no active button or toggle named " + name);
        }

        /// <summary>type NAME TEXT: the active InputField of that name gets the text, then its edit ends.</summary>
        static void TypeInto(string arg, TextWriter output)
        {
            // The name cannot contain spaces. The rest of the argument, spaces kept, is the text,
            // and a missing text enters an empty string.
            var parts = arg.Split(new[] { ' ' }, 2);
            var go = FindActive(parts[0]);
            var field = go == null ? null : go.GetComponent<UnityEngine.UI.InputField>();
            if (field != null) field.EndEdit(parts.Length > 1 ? parts[1] : "");
            else output.WriteLine("no active input field named " + parts[0]);
        }

        static void Tap(string arg, TextWriter output)
        {
            var xy = arg.Split(' ');
            float x, y;
            // Two invariant-culture numbers are taken as screen coordinates, so "tap 100 200"
            // touches (100, 200). Anything else is treated as an object name.
            if (xy.Length == 2 && float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x) && float.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
            { Input.AddTouch(new Vector2(x, y)); return; }
            var go = FindActive(arg);
            if (go == null) { output.WriteLine("no active object named " + arg); return; }
            // The object's position is converted to screen space through the main camera, or used
            // as it is when there is no main camera.
            Input.AddTouch(Camera.main != null ? (Vector2)Camera.main.WorldToScreenPoint(go.transform.position) : (Vector2)go.transform.position);
        }

        /// <summary>
        /// The path joins names with "/" from the root down, such as "_Kernel/Services/AdService".
        /// </summary>
        static string Path(GameObject g) { return g.transform.parent == null ? g.name : Path(g.transform.parent.gameObject) + "/" + g.name; }

        /// <summary>The screen: the active hierarchy (or the object named) with texts, sprites, alpha and states.</summary>
        public static string Dump(string name = "")
        {
            var sb = new StringBuilder();
            // With a name, only the first matching object is dumped, and an unknown name gives an
            // empty string. Without a name, every active root is dumped.
            var roots = string.IsNullOrEmpty(name) ? Engine.ActiveRoots() : new[] { FindActive(name) }.Where(g => g != null);
            // Only the top object receives rect; the recursive calls leave it false.
            foreach (var r in roots) DumpTree(r.transform, 0, sb, !string.IsNullOrEmpty(name));
            return sb.ToString();
        }

        /// <summary>
        /// These are the members read from each component, in the order they appear in the dump.
        /// Matching is case-sensitive, and a component that lacks a name simply skips it.
        /// </summary>
        static readonly string[] shown = { "text", "sprite", "alpha", "interactable", "isOn", "Name", "Position", "anchoredPosition", "offsetMax", "orthographicSize", "shakeEnd", "cornerColor", "focusSize" };

        /// <summary>rect: the object named in a dump shows its UI rect's place too.</summary>
        static void DumpTree(Transform t, int depth, StringBuilder sb, bool rect = false)
        {
            // An inactive object is left out together with its whole subtree.
            if (!t.gameObject.activeSelf) return;
            sb.Append(new string(' ', depth * 2)).Append(t.gameObject.name);
            // Transforms are left out, except a RectTransform on the named object when rect is
            // set.
            foreach (var c in t.gameObject.GetComponents<Component>().Where(c => !(c is Transform) || rect && c is RectTransform))
            {
                var state = shown.Select(p => Member(c, p)).Where(s => s != null).ToList();
                // Each component adds a bracket, for example "OK [Button interactable=True] [Image
                // sprite="btn_ok"]".
                sb.Append(" [").Append(c.GetType().Name).Append(state.Count > 0 ? " " + string.Join(" ", state) : "").Append(']');
            }
            sb.AppendLine();
            foreach (Transform child in t) DumpTree(child, depth + 1, sb);
        }

        static string Member(Component c, string name)
        {
            var type = c.GetType();
            // Only components from the UnityEngine, TMPro and uFrame namespaces, plus IsoObject,
            // CameraFilter and CameraMoveController, are read. Every other component shows its
            // type name alone.
            if (!(c is IsoObject || c is CameraFilter || c is CameraMoveController) && (type.Namespace == null || !(type.Namespace.StartsWith("UnityEngine") || type.Namespace.StartsWith("TMPro") || type.Namespace.StartsWith("uFrame")))) return null;
            object v = null;
            // A Camera's Position is shown in iso coordinates from IsoObject.WorldToIso at height
            // 0 rather than through its own member.
            if (c is Camera && name == "Position") return name + "=" + IsoObject.WorldToIso(c.transform.position, 0f);
            // Only public members are found. A field wins over a property of the same name, and
            // indexed properties are skipped.
            var f = type.GetField(name);
            var p = f == null ? type.GetProperty(name) : null;
            if (f != null) v = f.GetValue(c); else if (p != null && p.GetIndexParameters().Length == 0) v = p.GetValue(c);
            else return null;
            // A Unity object shows its name, or "none" when its bool test fails.
            if (v is UnityEngine.Object) v = ((UnityEngine.Object)v) ? ((UnityEngine.Object)v).name : "none";
            // Floats keep at most two decimals with a dot: 1.239 gives 1.24, and 3 gives 3.
            if (v is float) v = ((float)v).ToString("0.##", CultureInfo.InvariantCulture);
            // Strings are quoted. Other values use their own text, and a null value leaves nothing
            // after "=".
            return name + "=" + (v is string ? "\"" + v + "\"" : v);
        }
    }

    public static class Program
    {
        /// <summary>Host [--work DIR] [--debug] [SCRIPT]: commands from the script file, else from standard input.</summary>
        public static int Main(string[] args)
        {
            string work = "work", script = null;
            for (int i = 0; i < args.Length; i++)
            {
                // Any argument other than the two flags becomes the script, and a later one
                // replaces an earlier one. A "--work" given last has no folder after it, so it
                // becomes the script name.
                if (args[i] == "--work" && i + 1 < args.Length) work = args[++i];
                else if (args[i] == "--debug") Debug.isDebugBuild = true;
                else script = args[i];
            }
            GameHost.Boot(work);
            // One frame runs after Boot, before the first command, so the IntroScene load started
            // in Boot gets a frame.
            GameHost.Frames(1);
            var input = script != null ? new StreamReader(script) : Console.In;
            string line;
            while ((line = input.ReadLine()) != null)
            {
                // Each non-blank line, comments included, is echoed with "> " before its output.
                if (line.Trim().Length > 0) Console.WriteLine("> " + line.Trim());
                if (!GameHost.Run(line, Console.Out)) break;
            }
            // The exit code is 0 whether input ended, quit was given, or the game asked to quit.
            return 0;
        }
    }
}
