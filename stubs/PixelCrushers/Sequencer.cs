// Stand-in for the Dialogue System's sequencer (PixelCrushers.DialogueSystem.Sequencer and
// PixelCrushers.DialogueSystem.SequencerCommands.SequencerCommand): a small replacement written for
// this project from its callers in src (not the library's code).
//
// A sequence is a string of commands separated by ';':
//     Name(param, param, ...)[@seconds | @Message(name)][->Message(name)]
// e.g. "CharacterMove(Player, Position, Door)@1.5; Fx(Rain)@Message(Arrived)->Message(Done)".
// Each command is run by the class named "SequencerCommand" + Name (any namespace, any loaded
// assembly) deriving from SequencerCommand: it is added as a component to the sequencer's
// GameObject (Awake), given its parameters, then the frame loop calls its Start and Update; it ends
// when it calls Stop() and is then destroyed (OnDestroy). "@seconds" delays the start (real time
// since the sequence started), "@Message(x)" waits for Sequencer.Message("x"), "->Message(y)" sends
// Sequencer.Message("y") when the command ends. A leading "required " is accepted and ignored.
// "{{end}}" in a parameter is the sequencer's SubtitleEndTime. Built in: None(), Delay(seconds),
// SetActive(objectName[, true|false|flip]). A sequence ends when no command is waiting or running.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using PixelCrushers.DialogueSystem.SequencerCommands;

namespace PixelCrushers.DialogueSystem
{
    public class Sequencer : MonoBehaviour
    {
        class QueuedCommand
        {
            public string name, waitMessage, endMessage;
            public string[] parameters;
            public float startTime;
        }

        class ActiveCommand
        {
            public SequencerCommand command;
            public string endMessage;
        }

        static readonly List<Sequencer> sequencers = new List<Sequencer>();
        static readonly Dictionary<string, Type> commandTypes = new Dictionary<string, Type>();

        readonly List<QueuedCommand> queued = new List<QueuedCommand>();
        readonly List<ActiveCommand> active = new List<ActiveCommand>();
        bool pendingFinish;

        public Transform Speaker { get; set; }
        public Transform Listener { get; set; }
        /// <summary>The value of "{{end}}" in parameters: how long the current subtitle shows.</summary>
        public float SubtitleEndTime { get; set; }
        /// <summary>Removes the component once its sequence has finished (DialogueManager.PlaySequence).</summary>
        public bool destroyWhenDone;

        /// <summary>Raised each time a played sequence has finished (not when it is stopped).</summary>
        public event Action FinishedSequenceHandler;
        internal Action SequenceEnded;

        public bool IsPlaying { get { return queued.Count > 0 || active.Count > 0; } }

        public void PlaySequence(string sequence) { PlaySequence(sequence, Speaker, Listener); }

        public void PlaySequence(string sequence, Transform speaker, Transform listener)
        {
            Speaker = speaker; Listener = listener;
            if (!sequencers.Contains(this)) sequencers.Add(this);
            float now = Time.realtimeSinceStartup;
            foreach (var part in SplitTopLevel(sequence ?? string.Empty, ';'))
            {
                var q = Parse(part);
                if (q == null) continue;
                q.startTime += now;
                queued.Add(q);
            }
            pendingFinish = true;
            Dispatch(null);
        }

        /// <summary>Ends every running command and drops the waiting ones.</summary>
        public void Stop()
        {
            queued.Clear();
            pendingFinish = false;
            foreach (var a in active.ToList()) if (a.command != null) Destroy(a.command);
            active.Clear();
        }

        /// <summary>Starts the commands of every playing sequence that wait for this message.</summary>
        public static void Message(string message)
        {
            sequencers.RemoveAll(s => s == null);
            foreach (var s in sequencers.ToList()) s.OnSequencerMessage(message);
        }

        public void OnSequencerMessage(string message) { Dispatch(message); }

        void Update()
        {
            Dispatch(null);
            foreach (var a in active.ToList())
            {
                if (a.command != null && a.command.IsPlaying) continue;
                active.Remove(a);
                if (a.command != null) Destroy(a.command);
                if (!string.IsNullOrEmpty(a.endMessage)) Message(a.endMessage);
            }
            if (pendingFinish && !IsPlaying)
            {
                pendingFinish = false;
                if (FinishedSequenceHandler != null) FinishedSequenceHandler();
                if (SequenceEnded != null) SequenceEnded();
                if (destroyWhenDone && !IsPlaying && !pendingFinish) Destroy(this);
            }
        }

        void OnDestroy()
        {
            Stop();
            sequencers.Remove(this);
        }

        void Dispatch(string message)
        {
            float now = Time.realtimeSinceStartup;
            foreach (var q in queued.ToList())
            {
                bool ready = q.waitMessage != null ? q.waitMessage == message : now >= q.startTime;
                if (!ready || !queued.Remove(q)) continue;
                Activate(q);
            }
        }

        void Activate(QueuedCommand q)
        {
            var type = FindCommandType(q.name);
            if (type == null)
            {
                Debug.LogWarning("Dialogue System: Sequencer: can't find any built-in sequencer command named " + q.name + "() or a sequencer command component named SequencerCommand" + q.name + "()");
                if (!string.IsNullOrEmpty(q.endMessage)) Message(q.endMessage);
                return;
            }
            var parameters = q.parameters.Select(p => p.Replace("{{end}}", SubtitleEndTime.ToString(CultureInfo.InvariantCulture))).ToArray();
            var command = (SequencerCommand)gameObject.AddComponent(type);
            command.Initialize(this, Speaker, Listener, parameters);
            active.Add(new ActiveCommand { command = command, endMessage = q.endMessage });
        }

        static Type FindCommandType(string name)
        {
            Type type;
            if (commandTypes.TryGetValue(name, out type)) return type;
            var typeName = "SequencerCommand" + name;
            // The game's own assembly first, then every other loaded one.
            var own = typeof(SequencerCommand).Assembly;
            foreach (var assembly in new[] { own }.Concat(AppDomain.CurrentDomain.GetAssemblies().Where(a => a != own && !a.IsDynamic)))
            {
                Type[] types;
                try { types = assembly.GetTypes(); }
                catch (System.Reflection.ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                type = types.FirstOrDefault(t => t.Name == typeName && typeof(SequencerCommand).IsAssignableFrom(t) && !t.IsAbstract);
                if (type != null) break;
            }
            commandTypes[name] = type;
            return type;
        }

        // ---- parsing ----

        static QueuedCommand Parse(string text)
        {
            text = text.Trim();
            if (text.StartsWith("required ", StringComparison.Ordinal)) text = text.Substring(9).Trim();
            if (text.Length == 0) return null;
            var q = new QueuedCommand();
            int open = text.IndexOf('(');
            int close = open < 0 ? -1 : CloseParen(text, open);
            string rest;
            if (open < 0)
            {
                int cut = IndexOfAny(text, "@-");
                q.name = (cut < 0 ? text : text.Substring(0, cut)).Trim();
                q.parameters = new string[0];
                rest = cut < 0 ? string.Empty : text.Substring(cut);
            }
            else
            {
                q.name = text.Substring(0, open).Trim();
                var inside = text.Substring(open + 1, (close < 0 ? text.Length : close) - open - 1);
                q.parameters = inside.Trim().Length == 0 ? new string[0] : SplitTopLevel(inside, ',').Select(p => p.Trim()).ToArray();
                rest = close < 0 ? string.Empty : text.Substring(close + 1);
            }
            int arrow = rest.IndexOf("->", StringComparison.Ordinal);
            if (arrow >= 0)
            {
                q.endMessage = MessageName(rest.Substring(arrow + 2));
                rest = rest.Substring(0, arrow);
            }
            rest = rest.Trim();
            if (rest.StartsWith("@", StringComparison.Ordinal))
            {
                var at = rest.Substring(1).Trim();
                if (at.StartsWith("Message", StringComparison.Ordinal)) q.waitMessage = MessageName(at);
                else
                {
                    float t;
                    if (float.TryParse(at, NumberStyles.Float, CultureInfo.InvariantCulture, out t)) q.startTime = t;
                }
            }
            return q;
        }

        static string MessageName(string text)
        {
            text = text.Trim();
            int open = text.IndexOf('('), close = text.LastIndexOf(')');
            return open >= 0 && close > open ? text.Substring(open + 1, close - open - 1).Trim() : text;
        }

        static int IndexOfAny(string text, string chars)
        {
            for (int i = 0; i < text.Length; i++) if (chars.IndexOf(text[i]) >= 0) return i;
            return -1;
        }

        static int CloseParen(string text, int open)
        {
            int depth = 0; bool quoted = false;
            for (int i = open; i < text.Length; i++)
            {
                char c = text[i];
                if (c == '"') quoted = !quoted;
                else if (quoted) continue;
                else if (c == '(') depth++;
                else if (c == ')' && --depth == 0) return i;
            }
            return -1;
        }

        /// <summary>Splits at the separator outside parentheses and double quotes.</summary>
        static List<string> SplitTopLevel(string text, char separator)
        {
            var parts = new List<string>();
            var sb = new StringBuilder();
            int depth = 0; bool quoted = false;
            foreach (char c in text)
            {
                if (c == '"') quoted = !quoted;
                else if (!quoted && c == '(') depth++;
                else if (!quoted && c == ')') depth--;
                if (c == separator && depth == 0 && !quoted) { parts.Add(sb.ToString()); sb.Clear(); }
                else sb.Append(c);
            }
            parts.Add(sb.ToString());
            return parts;
        }
    }
}

namespace PixelCrushers.DialogueSystem.SequencerCommands
{
    /// <summary>Base of the SequencerCommand&lt;Name&gt; components that a Sequencer runs.</summary>
    public class SequencerCommand : MonoBehaviour
    {
        protected Sequencer Sequencer { get; private set; }
        protected Transform speaker;
        protected Transform listener;
        protected string[] parameters = new string[0];

        /// <summary>True until the command calls Stop().</summary>
        public bool IsPlaying { get; private set; } = true;

        public void Initialize(Sequencer sequencer, Transform speaker, Transform listener, string[] parameters)
        {
            Sequencer = sequencer;
            this.speaker = speaker;
            this.listener = listener;
            this.parameters = parameters ?? new string[0];
        }

        /// <summary>Ends the command; the sequencer destroys it.</summary>
        public void Stop() { IsPlaying = false; }

        public string GetParameter(int i, string defaultValue = null)
        {
            return parameters != null && i >= 0 && i < parameters.Length && parameters[i] != null ? parameters[i] : defaultValue;
        }

        public T GetParameterAs<T>(int i, T defaultValue)
        {
            var p = GetParameter(i);
            if (string.IsNullOrEmpty(p)) return defaultValue;
            try
            {
                var type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
                if (type.IsEnum) return (T)Enum.Parse(type, p, true);
                return (T)Convert.ChangeType(p, type, CultureInfo.InvariantCulture);
            }
            catch (Exception) { return defaultValue; }
        }

        public float GetParameterAsFloat(int i, float defaultValue = 0f)
        {
            float f;
            return float.TryParse(GetParameter(i), NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : defaultValue;
        }

        public int GetParameterAsInt(int i, int defaultValue = 0)
        {
            int n;
            return int.TryParse(GetParameter(i), NumberStyles.Integer, CultureInfo.InvariantCulture, out n) ? n : defaultValue;
        }

        public bool GetParameterAsBool(int i, bool defaultValue = false)
        {
            bool b;
            return bool.TryParse(GetParameter(i), out b) ? b : defaultValue;
        }

        /// <summary>"speaker", "listener", or the GameObject of that name.</summary>
        public Transform GetSubject(int i, Transform defaultSubject = null) { return GetSubject(GetParameter(i), defaultSubject); }

        public Transform GetSubject(string specifier, Transform defaultSubject = null)
        {
            if (string.IsNullOrEmpty(specifier)) return defaultSubject;
            if (string.Equals(specifier, "speaker", StringComparison.OrdinalIgnoreCase)) return speaker ?? defaultSubject;
            if (string.Equals(specifier, "listener", StringComparison.OrdinalIgnoreCase)) return listener ?? defaultSubject;
            var go = GameObject.Find(specifier);
            return go != null ? go.transform : defaultSubject;
        }
    }

    /// <summary>None(): does nothing and ends at once.</summary>
    public class SequencerCommandNone : SequencerCommand
    {
        void Start() { Stop(); }
    }

    /// <summary>Delay(seconds): ends after that many seconds.</summary>
    public class SequencerCommandDelay : SequencerCommand
    {
        float stopTime;
        void Start() { stopTime = Time.realtimeSinceStartup + GetParameterAsFloat(0); }
        void Update() { if (Time.realtimeSinceStartup >= stopTime) Stop(); }
    }

    /// <summary>SetActive(objectName[, true|false|flip]): sets the GameObject active (default true).</summary>
    public class SequencerCommandSetActive : SequencerCommand
    {
        void Start()
        {
            // Finds inactive objects too, as the object to switch on usually is.
            var name = GetParameter(0);
            var go = Engine.LiveObjects().FirstOrDefault(g => g.name == name);
            var subject = go != null ? go.transform : GetSubject(0);
            var arg = (GetParameter(1) ?? "true").ToLowerInvariant();
            if (subject != null) subject.gameObject.SetActive(arg == "flip" ? !subject.gameObject.activeSelf : arg != "false");
            else Debug.LogWarning("Dialogue System: SetActive(): no GameObject named " + GetParameter(0));
            Stop();
        }
    }
}
