// Stand-in for the Dialogue System's runtime (PixelCrushers.DialogueSystem: DialogueManager,
// DialogueSystemController, ConversationModel / ConversationState, Subtitle, Response, the dialogue
// and bark UI bases, BarkHistory, Lua observers, OverrideActorName, PersistentDataManager): a small
// replacement written for this project from its callers in src (not the library's code).
//
// How a conversation plays (DialogueManager.StartConversation): the dialogue UI (displaySettings
// .dialogueUI, else the active AbstractDialogueUI in the scene, else none) is opened and the
// participants (actor, conversant and their children) and the manager get OnConversationStart.
// Each entry entered runs its Lua script; its links are followed when their destination's Lua
// condition is true. An entry with text is a line: OnConversationLine(subtitle), ShowSubtitle, its
// sequence played (default "Delay({{end}})"); it moves on when the UI calls OnContinue (continue
// button mode Always, the default) or, with no UI or mode Never, when the sequence ends. An entry
// without text only plays its sequence and moves on when it ends. Next: the first valid NPC entry,
// else the only valid player entry, else a response menu (ShowResponses; the UI answers with
// OnClick(response)), else the conversation ends (Close, OnConversationEnd). Entries spoken by an
// actor whose IsPlayer field is true are player entries.
// A bark (DialogueManager.Bark) picks one valid entry linked from the conversation's START entry
// by the BarkHistory's order, runs its script, sends OnBarkStart / OnBarkLine / OnBarkEnd to the
// speaker and the listener (and their children), shows it on the speaker's IBarkUI, and plays its
// sequence (default "Delay({{end}})").
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using MoonSharp.Interpreter;
using UnityEngine;

namespace PixelCrushers.DialogueSystem
{
    /// <summary>
    /// Backs the game's Dialogue System calls with a small runtime. A static DialogueManager owns
    /// one DialogueSystemController, found in the scene or created when needed, which holds the Lua
    /// observers and at most one ActiveConversation. ConversationModel turns database entries into
    /// ConversationState objects. ActiveConversation and the bark coroutine play those states
    /// through Sequencer components added to the manager's GameObject and removed when they end.
    /// PersistentDataManager writes the Lua tables out as Lua code and reruns that code to restore
    /// them.
    /// </summary>
    public enum DatabaseResetOptions { RevertToDefault, KeepAllLoaded }
    public enum BarkOrder { Random, Sequential, FirstValid, Sequence = Sequential }
    public enum LuaWatchFrequency { EveryUpdate, EveryDialogueEntry, EndOfConversation }
    /// <summary>
    /// Only two modes exist in this stub; the Dialogue System's enum has more, such as Optional and
    /// NotBeforeResponseMenu.
    /// </summary>
    public enum ContinueButtonMode { Never, Always }

    /// <summary>Which line a speaker barks next.</summary>
    public class BarkHistory
    {
        static readonly System.Random random = new System.Random(0);
        public BarkOrder order;
        public int index;

        public BarkHistory(BarkOrder order) { this.order = order; }

        public int GetNextIndex(int numEntries)
        {
            if (numEntries <= 0) return 0;
            switch (order)
            {
                // Random order draws from one generator that all histories share, seeded with 0,
                // so the picks come in the same order on every run; the Dialogue System draws from
                // UnityEngine.Random instead.
                case BarkOrder.Random: return random.Next(numEntries);
                case BarkOrder.FirstValid: return 0;
                default:
                    if (index >= numEntries) index = 0;
                    return index++;
            }
        }
    }

    public delegate void LuaChangedDelegate(LuaWatchItem luaWatchItem, Lua.Result newValue);

    /// <summary>A Lua expression whose value is compared at each check; a change calls the handler.</summary>
    public class LuaWatchItem
    {
        public string luaExpression;
        public LuaWatchFrequency frequency;
        public LuaChangedDelegate luaChangedHandler;
        string currentValue;

        public LuaWatchItem(string luaExpression, LuaWatchFrequency frequency, LuaChangedDelegate luaChangedHandler)
        {
            this.luaExpression = luaExpression;
            this.frequency = frequency;
            this.luaChangedHandler = luaChangedHandler;
            currentValue = Evaluate().AsString;
        }

        public bool Matches(string expression, LuaWatchFrequency frequency, LuaChangedDelegate handler)
        {
            return luaExpression == expression && this.frequency == frequency && Equals(luaChangedHandler, handler);
        }

        Lua.Result Evaluate()
        {
            var code = luaExpression ?? string.Empty;
            if (!code.TrimStart().StartsWith("return ", StringComparison.Ordinal)) code = "return " + code;
            try { return new Lua.Result(Lua.Environment.DoString(code)); }
            catch (InterpreterException) { return Lua.NoResult; }
        }

        public void Check()
        {
            var result = Evaluate();
            if (result.AsString == currentValue) return;
            currentValue = result.AsString;
            if (luaChangedHandler != null) luaChangedHandler(this, result);
        }
    }

    /// <summary>A name shown for the actor on this GameObject instead of its database name.</summary>
    public class OverrideActorName : MonoBehaviour
    {
        public string overrideName;
        public string internalName;

        public string GetOverrideName() { return string.IsNullOrEmpty(overrideName) ? name : overrideName; }
    }

    /// <summary>The player's usable-object selector; the game only requires it on the player.</summary>
    public class Selector : MonoBehaviour { }

    /// <summary>A line's text with its tags done: [var=Name] and [lua(code)] give their values,
    /// emphasis tags [em1]..[/em1] are removed.</summary>
    public class FormattedText
    {
        public string text = string.Empty;

        public FormattedText(string text) { this.text = text ?? string.Empty; }

        public static FormattedText Parse(string rawText)
        {
            if (string.IsNullOrEmpty(rawText)) return new FormattedText(string.Empty);
            var s = Regex.Replace(rawText, @"\[var=([^\]]+)\]", m => DialogueLua.GetVariable(m.Groups[1].Value).AsString);
            s = Regex.Replace(s, @"\[lua\((.*?)\)\]", m => Lua.Run("return " + m.Groups[1].Value).AsString);
            // Emphasis tags are simply removed in this stub; the Dialogue System turns them into
            // the rich-text styling set in the database's emphasis settings.
            s = Regex.Replace(s, @"\[/?em\d\]", string.Empty);
            return new FormattedText(s);
        }
    }

    /// <summary>An actor taking part in a line: database actor and scene transform.</summary>
    public class CharacterInfo
    {
        public int id;
        public string nameInDatabase;
        public Transform transform;
        public bool isPlayer;
        string displayName;

        public CharacterInfo(int id, string nameInDatabase, Transform transform, bool isPlayer, string displayName)
        {
            this.id = id; this.nameInDatabase = nameInDatabase; this.transform = transform;
            this.isPlayer = isPlayer; this.displayName = displayName;
        }

        public string Name { get { return displayName; } }
        public bool IsPlayer { get { return isPlayer; } }
        public bool IsNPC { get { return !isPlayer; } }
    }

    public class Subtitle
    {
        public CharacterInfo speakerInfo;
        public CharacterInfo listenerInfo;
        public FormattedText formattedText;
        public string sequence;
        public DialogueEntry dialogueEntry;

        public Subtitle(CharacterInfo speakerInfo, CharacterInfo listenerInfo, FormattedText formattedText, string sequence, DialogueEntry dialogueEntry)
        {
            this.speakerInfo = speakerInfo; this.listenerInfo = listenerInfo; this.formattedText = formattedText;
            this.sequence = sequence; this.dialogueEntry = dialogueEntry;
        }
    }

    public class Response
    {
        public FormattedText formattedText;
        public DialogueEntry destinationEntry;
        public bool enabled = true;

        public Response(FormattedText formattedText, DialogueEntry destinationEntry)
        {
            this.formattedText = formattedText; this.destinationEntry = destinationEntry;
        }
    }

    public class ConversationState
    {
        public Subtitle subtitle;
        public Response[] npcResponses;
        public Response[] pcResponses;
        internal Response[] allResponses;

        public bool HasNPCResponse { get { return npcResponses.Length > 0; } }
        public bool HasPCResponses { get { return pcResponses.Length > 0; } }
        public bool HasAnyResponses { get { return HasNPCResponse || HasPCResponses; } }
        public Response FirstNPCResponse { get { return HasNPCResponse ? npcResponses[0] : null; } }
    }

    public delegate bool IsDialogueEntryValidDelegate(DialogueEntry dialogueEntry);

    /// <summary>A conversation's entries as states: entering one runs its script and evaluates the
    /// conditions of its links.</summary>
    public class ConversationModel
    {
        readonly DialogueDatabase database;
        readonly Conversation conversation;
        readonly Transform actor, conversant;
        readonly bool allowLuaExceptions;
        readonly IsDialogueEntryValidDelegate isDialogueEntryValid;

        public ConversationState FirstState { get; private set; }
        public bool HasValidEntry { get { return FirstState != null && FirstState.HasAnyResponses; } }
        public Conversation Conversation { get { return conversation; } }

        public ConversationModel(DialogueDatabase database, string title, Transform actor, Transform conversant,
            bool allowLuaExceptions, IsDialogueEntryValidDelegate isDialogueEntryValid, int initialDialogueEntryID = -1, bool stopAtFirstValid = false)
        {
            this.database = database;
            this.actor = actor;
            this.conversant = conversant;
            this.allowLuaExceptions = allowLuaExceptions;
            this.isDialogueEntryValid = isDialogueEntryValid;
            conversation = database == null ? null : database.GetConversation(title);
            if (conversation == null) return;
            var first = initialDialogueEntryID >= 0 ? conversation.GetDialogueEntry(initialDialogueEntryID) : null;
            FirstState = GetState(first ?? conversation.GetFirstDialogueEntry(), stopAtFirstValid);
        }

        public ConversationState GetState(DialogueEntry entry) { return GetState(entry, false); }

        public ConversationState GetState(DialogueEntry entry, bool stopAtFirstValid)
        {
            if (entry == null) return null;
            if (!string.IsNullOrEmpty(entry.userScript)) Lua.Run(entry.userScript, false, allowLuaExceptions);
            var all = new List<Response>();
            foreach (var link in entry.outgoingLinks)
            {
                var destination = database.GetDialogueEntry(link);
                if (destination == null || !IsValid(destination)) continue;
                all.Add(new Response(FormattedText.Parse(destination.LocalizedDialogueText), destination));
                if (stopAtFirstValid) break;
            }
            return new ConversationState
            {
                subtitle = new Subtitle(GetCharacterInfo(entry.ActorID), GetCharacterInfo(entry.ConversantID),
                    FormattedText.Parse(entry.LocalizedDialogueText), entry.Sequence, entry),
                allResponses = all.ToArray(),
                npcResponses = all.Where(r => !IsPlayerEntry(r.destinationEntry)).ToArray(),
                pcResponses = all.Where(r => IsPlayerEntry(r.destinationEntry)).ToArray()
            };
        }

        bool IsValid(DialogueEntry entry)
        {
            if (!Lua.IsTrue(entry.conditionsString, false, allowLuaExceptions)) return false;
            return isDialogueEntryValid == null || isDialogueEntryValid(entry);
        }

        bool IsPlayerEntry(DialogueEntry entry)
        {
            var a = database.GetActor(entry.ActorID);
            return a != null && a.IsPlayer;
        }

        /// <summary>The actor of that id, with the conversation's participant transform or the scene
        /// object of its name; the name shown is an OverrideActorName's, else the localized name.</summary>
        public CharacterInfo GetCharacterInfo(int actorID)
        {
            var a = database.GetActor(actorID);
            Transform t = null;
            if (conversation != null && actorID == conversation.ActorID) t = actor;
            else if (conversation != null && actorID == conversation.ConversantID) t = conversant;
            if (t == null && a != null && !string.IsNullOrEmpty(a.Name))
            {
                var go = GameObject.Find(a.Name);
                if (go != null) t = go.transform;
            }
            string display = a != null ? a.LocalizedName : string.Empty;
            var over = t != null ? t.GetComponent<OverrideActorName>() : null;
            if (over != null && !string.IsNullOrEmpty(over.overrideName)) display = over.overrideName;
            return new CharacterInfo(actorID, a != null ? a.Name : string.Empty, t, a != null && a.IsPlayer, display);
        }
    }

    public class SelectedResponseEventArgs : EventArgs
    {
        public Response response;
        public SelectedResponseEventArgs(Response response) { this.response = response; }
        public DialogueEntry DestinationEntry { get { return response == null ? null : response.destinationEntry; } }
    }

    /// <summary>What a conversation asks of its dialogue UI.</summary>
    public interface IDialogueUI
    {
        event EventHandler<SelectedResponseEventArgs> SelectedResponseHandler;
        void Open();
        void Close();
        void ShowSubtitle(Subtitle subtitle);
        void HideSubtitle(Subtitle subtitle);
        void ShowResponses(Subtitle subtitle, Response[] responses, float timeout);
        void HideResponses();
        void ShowAlert(string message, float duration);
        void HideAlert();
    }

    /// <summary>Base of a dialogue UI: override what it shows; call OnContinue to go on from a
    /// line, OnClick(response) to answer a response menu.</summary>
    public abstract class AbstractDialogueUI : MonoBehaviour, IDialogueUI
    {
        public event EventHandler<SelectedResponseEventArgs> SelectedResponseHandler;
        public bool isOpen { get; protected set; }

        public virtual void Open() { isOpen = true; }
        public virtual void Close() { isOpen = false; }
        public virtual void ShowSubtitle(Subtitle subtitle) { }
        public virtual void HideSubtitle(Subtitle subtitle) { }
        public virtual void ShowResponses(Subtitle subtitle, Response[] responses, float timeout) { }
        public virtual void HideResponses() { }
        public virtual void ShowAlert(string message, float duration) { }
        public virtual void HideAlert() { }

        public virtual void OnContinue() { OnClick(null); }

        public virtual void OnClick(object data)
        {
            if (SelectedResponseHandler != null) SelectedResponseHandler(this, new SelectedResponseEventArgs(data as Response));
        }
    }

    /// <summary>Shows a bark over its speaker.</summary>
    public interface IBarkUI
    {
        bool IsPlaying { get; }
        void Bark(Subtitle subtitle);
    }

    public abstract class AbstractBarkUI : MonoBehaviour, IBarkUI
    {
        public virtual bool IsPlaying { get { return false; } }
        public virtual void Bark(Subtitle subtitle) { }
    }

    public class LocalizationSettings { public string language = string.Empty; }

    public class SubtitleSettings
    {
        public ContinueButtonMode continueButton = ContinueButtonMode.Always;
        public float minSubtitleSeconds = 2f;
        public float subtitleCharsPerSecond = 30f;
        /// <summary>Played for a line or bark whose entry has no sequence.</summary>
        public string defaultSequence = "Delay({{end}})";
    }

    public class DisplaySettings
    {
        public GameObject dialogueUI;
        public LocalizationSettings localizationSettings = new LocalizationSettings();
        public SubtitleSettings subtitleSettings = new SubtitleSettings();
    }

    /// <summary>The dialogue manager's component: loads the database on Awake, runs conversations,
    /// barks, sequences and Lua observers.</summary>
    public class DialogueSystemController : MonoBehaviour
    {
        public DisplaySettings displaySettings = new DisplaySettings();
        /// <summary>Resources path of the JSON dialogue database (src/Resources/OZDialogueDatabase.json).</summary>
        public string databaseResource = DialogueManager.DefaultDatabaseResource;
        public bool dontDestroyOnLoad = true;

        internal readonly List<LuaWatchItem> observers = new List<LuaWatchItem>();
        internal ActiveConversation conversation;

        public DialogueDatabase MasterDatabase { get { return DialogueManager.MasterDatabase; } }

        void Awake()
        {
            if (!DialogueManager.Register(this)) return;
            if (dontDestroyOnLoad && transform.parent == null) DontDestroyOnLoad(gameObject);
            DialogueManager.LoadDatabase(databaseResource);
        }

        void Update() { CheckObservers(LuaWatchFrequency.EveryUpdate); }

        internal void CheckObservers(LuaWatchFrequency frequency)
        {
            foreach (var o in observers.Where(x => x.frequency == frequency).ToList()) o.Check();
        }
    }

    public static class DialogueManager
    {
        public const string DefaultDatabaseResource = "OZDialogueDatabase";

        static DialogueSystemController instance;
        static DialogueDatabase masterDatabase;
        static IDialogueUI dialogueUIOverride;

        public static DialogueSystemController Instance
        {
            get
            {
                if (instance == null) instance = UnityEngine.Object.FindObjectOfType<DialogueSystemController>();
                return instance;
            }
        }

        public static bool HasInstance { get { return Instance != null; } }

        /// <summary>Lets Lua errors in conditions and scripts of conversations through.</summary>
        public static bool AllowLuaExceptions { get; set; }

        public static DialogueDatabase MasterDatabase { get { EnsureDatabaseLoaded(); return masterDatabase; } }

        internal static bool Register(DialogueSystemController controller)
        {
            if (Instance != null && Instance != controller) return false;
            instance = controller;
            return true;
        }

        internal static DialogueSystemController EnsureInstance()
        {
            return Instance ?? new GameObject("Dialogue Manager").AddComponent<DialogueSystemController>();
        }

        internal static void EnsureDatabaseLoaded()
        {
            if (masterDatabase == null) LoadDatabase(Instance != null ? Instance.databaseResource : DefaultDatabaseResource);
        }

        /// <summary>Reads the database, fills the Lua tables from it and runs its global user script.</summary>
        internal static void LoadDatabase(string resourcePath)
        {
            masterDatabase = DialogueDatabase.Load(resourcePath);
            DialogueLua.InitializeTables(masterDatabase);
            if (!string.IsNullOrEmpty(masterDatabase.globalUserScript)) Lua.Run(masterDatabase.globalUserScript);
        }

        /// <summary>Puts the Lua tables back to the database's values (registered functions stay).</summary>
        public static void ResetDatabase(DatabaseResetOptions databaseResetOptions = DatabaseResetOptions.RevertToDefault)
        {
            // The reset option is ignored in this stub, and the tables are always rebuilt from the
            // one master database; in the Dialogue System the option chooses whether databases
            // loaded after the initial one are kept.
            DialogueLua.InitializeTables(MasterDatabase);
        }

        // ---- conversations ----

        /// <summary>The UI of conversations: the one set here, displaySettings.dialogueUI, else the
        /// active AbstractDialogueUI in the scene.</summary>
        public static IDialogueUI DialogueUI
        {
            get
            {
                if (dialogueUIOverride != null && !(dialogueUIOverride is UnityEngine.Object && (UnityEngine.Object)dialogueUIOverride == null)) return dialogueUIOverride;
                var go = Instance != null ? Instance.displaySettings.dialogueUI : null;
                var ui = go != null ? go.GetComponent<IDialogueUI>() : null;
                return ui ?? UnityEngine.Object.FindObjectOfType<AbstractDialogueUI>();
            }
            set { dialogueUIOverride = value; }
        }

        public static bool IsConversationActive { get { return Instance != null && Instance.conversation != null; } }

        public static ConversationState CurrentConversationState
        {
            get { return IsConversationActive ? Instance.conversation.state : null; }
        }

        public static bool ConversationHasValidEntry(string title, Transform actor = null, Transform conversant = null)
        {
            return new ConversationModel(MasterDatabase, title, actor, conversant, AllowLuaExceptions, null, -1, true).HasValidEntry;
        }

        public static void StartConversation(string title, Transform actor = null, Transform conversant = null, int initialDialogueEntryID = -1)
        {
            var owner = EnsureInstance();
            if (owner.conversation != null)
            {
                Debug.LogWarning("Dialogue System: another conversation is already active; not starting '" + title + "'");
                return;
            }
            if (MasterDatabase.GetConversation(title) == null)
            {
                Debug.LogWarning("Dialogue System: conversation '" + title + "' not found in database");
                return;
            }
            var model = new ConversationModel(MasterDatabase, title, actor, conversant, AllowLuaExceptions, null, initialDialogueEntryID);
            if (model.FirstState == null) return;
            var c = new ActiveConversation(owner, model, actor, conversant, DialogueUI);
            owner.conversation = c;
            c.Start();
        }

        public static void StopConversation()
        {
            if (IsConversationActive) Instance.conversation.End();
        }

        // ---- barks ----

        public static void Bark(string conversationTitle, Transform speaker, BarkHistory barkHistory) { Bark(conversationTitle, speaker, null, barkHistory); }

        public static void Bark(string conversationTitle, Transform speaker, Transform listener, BarkHistory barkHistory)
        {
            if (speaker == null)
            {
                Debug.LogWarning("Dialogue System: bark '" + conversationTitle + "' has no speaker");
                return;
            }
            var model = new ConversationModel(MasterDatabase, conversationTitle, speaker, listener, AllowLuaExceptions, null);
            if (model.FirstState == null)
            {
                Debug.LogWarning("Dialogue System: bark conversation '" + conversationTitle + "' not found in database");
                return;
            }
            var candidates = model.FirstState.allResponses;
            if (candidates.Length == 0) return;
            int index = barkHistory != null ? barkHistory.GetNextIndex(candidates.Length) : 0;
            var state = model.GetState(candidates[Mathf.Clamp(index, 0, candidates.Length - 1)].destinationEntry);
            var owner = EnsureInstance();
            owner.StartCoroutine(BarkRoutine(owner, state.subtitle, speaker, listener));
        }

        static IEnumerator BarkRoutine(DialogueSystemController owner, Subtitle subtitle, Transform speaker, Transform listener)
        {
            Broadcast(speaker, "OnBarkStart", listener != null ? listener : speaker);
            if (listener != null && listener != speaker) Broadcast(listener, "OnBarkStart", speaker);
            Broadcast(speaker, "OnBarkLine", subtitle);
            var barkUI = speaker.GetComponentInChildren<IBarkUI>();
            if (barkUI != null) barkUI.Bark(subtitle);
            bool done = false;
            var sequencer = owner.gameObject.AddComponent<Sequencer>();
            sequencer.SubtitleEndTime = SubtitleSeconds(subtitle.formattedText.text);
            sequencer.SequenceEnded = () => done = true;
            sequencer.PlaySequence(SequenceOf(subtitle), speaker, listener);
            while (!done) yield return null;
            UnityEngine.Object.Destroy(sequencer);
            while (barkUI != null && !(barkUI is UnityEngine.Object && (UnityEngine.Object)barkUI == null) && barkUI.IsPlaying) yield return null;
            if (speaker != null) Broadcast(speaker, "OnBarkEnd", listener != null ? listener : speaker);
            if (listener != null && listener != speaker) Broadcast(listener, "OnBarkEnd", speaker);
        }

        // ---- sequences ----

        /// <summary>Plays a sequence on a new Sequencer of the dialogue manager, removed when it ends.</summary>
        public static Sequencer PlaySequence(string sequence, Transform speaker = null, Transform listener = null)
        {
            var sequencer = EnsureInstance().gameObject.AddComponent<Sequencer>();
            sequencer.destroyWhenDone = true;
            sequencer.PlaySequence(sequence, speaker, listener);
            return sequencer;
        }

        // ---- Lua observers ----

        public static void AddLuaObserver(string luaExpression, LuaWatchFrequency frequency, LuaChangedDelegate luaChangedHandler)
        {
            EnsureInstance().observers.Add(new LuaWatchItem(luaExpression, frequency, luaChangedHandler));
        }

        public static void RemoveLuaObserver(string luaExpression, LuaWatchFrequency frequency, LuaChangedDelegate luaChangedHandler)
        {
            if (Instance != null) Instance.observers.RemoveAll(o => o.Matches(luaExpression, frequency, luaChangedHandler));
        }

        // ---- helpers ----

        internal static float SubtitleSeconds(string text)
        {
            var s = Instance != null ? Instance.displaySettings.subtitleSettings : new SubtitleSettings();
            return Mathf.Max(s.minSubtitleSeconds, (text ?? string.Empty).Length / Mathf.Max(1f, s.subtitleCharsPerSecond));
        }

        internal static string SequenceOf(Subtitle subtitle)
        {
            if (!string.IsNullOrEmpty(subtitle.sequence) && subtitle.sequence.Trim().Length > 0) return subtitle.sequence;
            return Instance != null ? Instance.displaySettings.subtitleSettings.defaultSequence : new SubtitleSettings().defaultSequence;
        }

        /// <summary>Sends the message to every active GameObject from this one down.</summary>
        internal static void Broadcast(Transform root, string message, object argument)
        {
            if (root == null) return;
            if (root.gameObject.activeInHierarchy) root.gameObject.SendMessage(message, argument);
            foreach (Transform child in root) Broadcast(child, message, argument);
        }
    }

    /// <summary>The conversation being played: which entry, the UI and the sequencer.</summary>
    internal class ActiveConversation
    {
        readonly DialogueSystemController owner;
        readonly ConversationModel model;
        readonly Transform actor, conversant;
        readonly IDialogueUI ui;
        Sequencer sequencer;
        internal ConversationState state;
        bool shown, waitingForContinue, waitingForResponse, ended;

        public ActiveConversation(DialogueSystemController owner, ConversationModel model, Transform actor, Transform conversant, IDialogueUI ui)
        {
            this.owner = owner; this.model = model; this.actor = actor; this.conversant = conversant; this.ui = ui;
        }

        bool UIAlive { get { return ui != null && !(ui is UnityEngine.Object && (UnityEngine.Object)ui == null); } }

        public void Start()
        {
            var actorInfo = model.GetCharacterInfo(model.Conversation.ActorID);
            var conversantInfo = model.GetCharacterInfo(model.Conversation.ConversantID);
            DialogueLua.SetVariable("Actor", actorInfo.nameInDatabase);
            DialogueLua.SetVariable("Conversant", conversantInfo.nameInDatabase);
            sequencer = owner.gameObject.AddComponent<Sequencer>();
            sequencer.SequenceEnded = OnSequenceEnded;
            if (UIAlive)
            {
                ui.SelectedResponseHandler += OnSelectedResponse;
                ui.Open();
            }
            Inform("OnConversationStart");
            GoTo(model.FirstState);
        }

        void Inform(string message)
        {
            DialogueManager.Broadcast(actor, message, conversant != null ? conversant : actor);
            if (conversant != null && conversant != actor) DialogueManager.Broadcast(conversant, message, actor != null ? actor : conversant);
            owner.gameObject.SendMessage(message, actor);
        }

        void GoTo(ConversationState next)
        {
            if (ended) return;
            if (next == null) { End(); return; }
            state = next;
            sequencer.Stop();
            var subtitle = next.subtitle;
            shown = subtitle.formattedText.text.Length > 0;
            waitingForContinue = shown && UIAlive && owner.displaySettings.subtitleSettings.continueButton != ContinueButtonMode.Never;
            if (shown)
            {
                DialogueManager.Broadcast(actor, "OnConversationLine", subtitle);
                if (conversant != null && conversant != actor) DialogueManager.Broadcast(conversant, "OnConversationLine", subtitle);
                owner.gameObject.SendMessage("OnConversationLine", subtitle);
                if (UIAlive) ui.ShowSubtitle(subtitle);
            }
            owner.CheckObservers(LuaWatchFrequency.EveryDialogueEntry);
            if (ended || state != next) return;
            sequencer.SubtitleEndTime = DialogueManager.SubtitleSeconds(subtitle.formattedText.text);
            var sequence = shown ? DialogueManager.SequenceOf(subtitle) : subtitle.sequence;
            var speaker = subtitle.speakerInfo.transform ?? actor;
            var listener = subtitle.listenerInfo.transform ?? conversant;
            sequencer.PlaySequence(sequence, speaker, listener);
        }

        void OnSequenceEnded()
        {
            if (!ended && !waitingForContinue && !waitingForResponse) Advance();
        }

        void OnSelectedResponse(object sender, SelectedResponseEventArgs e)
        {
            if (ended) return;
            if (waitingForResponse)
            {
                if (e.response == null) return;
                waitingForResponse = false;
                if (UIAlive) ui.HideResponses();
                GoTo(model.GetState(e.response.destinationEntry));
            }
            else if (shown) Advance();
        }

        void Advance()
        {
            if (ended) return;
            if (shown && UIAlive) ui.HideSubtitle(state.subtitle);
            // After the NPC case, a single player entry is followed here without showing a menu;
            // with its default Always Force Response Menu input setting, the Dialogue System shows
            // a response menu even for one player response.
            if (state.HasNPCResponse) GoTo(model.GetState(state.npcResponses[0].destinationEntry));
            else if (state.pcResponses.Length == 1 || (state.pcResponses.Length > 1 && !UIAlive)) GoTo(model.GetState(state.pcResponses[0].destinationEntry));
            else if (state.pcResponses.Length > 1)
            {
                waitingForResponse = true;
                ui.ShowResponses(state.subtitle, state.pcResponses, 0f);
            }
            else End();
        }

        public void End()
        {
            if (ended) return;
            ended = true;
            if (sequencer != null) { sequencer.Stop(); UnityEngine.Object.Destroy(sequencer); }
            if (UIAlive)
            {
                ui.SelectedResponseHandler -= OnSelectedResponse;
                ui.Close();
            }
            if (owner.conversation == this) owner.conversation = null;
            Inform("OnConversationEnd");
            owner.CheckObservers(LuaWatchFrequency.EndOfConversation);
        }
    }

    /// <summary>The dialogue state as save text: Lua assignments of the Variable, Item and Actor
    /// tables' values, then the text of GetCustomSaveData's handlers (locations are not saved
    /// unless a handler adds them).</summary>
    public static class PersistentDataManager
    {
        public delegate string GetCustomSaveDataDelegate();
        public static GetCustomSaveDataDelegate GetCustomSaveData = null;

        // A fresh start of the game drops the handlers of the last one, as a new process would.
        static PersistentDataManager() { UnityEngine.Engine.Resetting += () => GetCustomSaveData = null; }

        public static string GetSaveData()
        {
            var sb = new StringBuilder();
            foreach (var pair in DialogueLua.GetTable("Variable").Pairs)
                if (IsSaved(pair.Value)) sb.Append("Variable[").Append(Key(pair.Key)).Append("]=").Append(Value(pair.Value)).Append("; ");
            foreach (var tableName in new[] { "Item", "Actor" })
                foreach (var pair in DialogueLua.GetTable(tableName).Pairs)
                    if (pair.Value.Type == DataType.Table) sb.Append(tableName).Append('[').Append(Key(pair.Key)).Append("]=").Append(Value(pair.Value)).Append("; ");
            if (GetCustomSaveData != null)
                foreach (GetCustomSaveDataDelegate handler in GetCustomSaveData.GetInvocationList())
                    sb.Append(handler());
            return sb.ToString();
        }

        /// <summary>Puts the tables back to the database's values, then runs the save text.</summary>
        public static void ApplySaveData(string saveData, DatabaseResetOptions databaseResetOptions = DatabaseResetOptions.KeepAllLoaded)
        {
            if (string.IsNullOrEmpty(saveData)) return;
            DialogueManager.ResetDatabase(databaseResetOptions);
            Lua.Run(saveData);
        }

        static bool IsSaved(DynValue v)
        {
            return v.Type == DataType.String || v.Type == DataType.Number || v.Type == DataType.Boolean || v.Type == DataType.Table;
        }

        static string Key(DynValue key)
        {
            return key.Type == DataType.Number ? key.Number.ToString("R", CultureInfo.InvariantCulture) : Quote(key.Type == DataType.String ? key.String : key.ToPrintString());
        }

        static string Value(DynValue v)
        {
            switch (v.Type)
            {
                case DataType.String: return Quote(v.String);
                case DataType.Number: return v.Number.ToString("R", CultureInfo.InvariantCulture);
                case DataType.Boolean: return v.Boolean ? "true" : "false";
                case DataType.Table:
                    var sb = new StringBuilder("{");
                    foreach (var pair in v.Table.Pairs)
                        if (IsSaved(pair.Value)) sb.Append('[').Append(Key(pair.Key)).Append("]=").Append(Value(pair.Value)).Append(", ");
                    return sb.Append('}').ToString();
                default: return "nil";
            }
        }

        static string Quote(string s)
        {
            var sb = new StringBuilder("\"");
            foreach (char c in s)
            {
                if (c == '\\' || c == '"') sb.Append('\\').Append(c);
                else if (c == '\n') sb.Append("\\n");
                else if (c == '\r') sb.Append("\\r");
                else if (c < ' ') sb.Append('\\').Append(((int)c).ToString("000", CultureInfo.InvariantCulture));
                else sb.Append(c);
            }
            return sb.Append('"').ToString();
        }
    }
}
