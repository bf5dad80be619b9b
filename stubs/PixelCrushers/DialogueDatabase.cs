// Stand-in for the Dialogue System's database classes (PixelCrushers.DialogueSystem): a small
// replacement written for this project from its callers in src (not the library's code). The
// database is read from a plain JSON text asset in src/Resources (DialogueManager loads
// "OZDialogueDatabase", i.e. src/Resources/OZDialogueDatabase.json). Its format:
//
// {
//   "actors":    [ { "id": 1, "name": "Player", "fields": { "IsPlayer": true, "Name en": "Dorothy" } } ],
//   "items":     [ { "id": 1, "name": "Quest_1", "fields": { "State": "unassigned", "Entry Count": 2,
//                    "Entry 1 State": "unassigned", "EventName en": "..." } } ],
//   "locations": [ { "id": 1, "name": "Level_1", "fields": { "LevelGroup": "1", "IsLocked": false } } ],
//   "variables": { "CurLevelName": "", "Phase": "0" },
//   "conversations": [ {
//       "id": 1, "title": "Quest/Tinwoodman", "actor": 1, "conversant": 2, "fields": { },
//       "entries": [
//         { "id": 0, "title": "START", "links": [1] },
//         { "id": 1, "title": "Quest_1_1", "actor": 2, "conversant": 1, "text": "Hello.",
//           "condition": "CheckQuestEventCondition(\"Quest_1\")", "script": "Variable[\"X\"] = 1",
//           "sequence": "Delay(1); CharacterAnimation(Tinwoodman, Talk)@0.5",
//           "fields": { "en": "Hello.", "kr": "..." },
//           "links": [2, { "conversation": 3, "entry": 0 }] } ] } ]
// }
//
// - "fields" is an object of name -> value; a JSON string, number or true/false becomes a Lua
//   string, number or boolean in the element's Lua table (Actor / Item / Location), keyed by the
//   name with spaces and symbols turned to "_" ("Entry 1 State" -> Entry_1_State).
// - "name" is also the element's Name field. A localized field is named "<Field> <language>"
//   ("Name en"); an entry's localized text is the field named by the language code ("en").
// - "variables" is an object of name -> initial value (Variable["name"] in Lua).
// - Conversation "actor"/"conversant" and entry "actor"/"conversant" are actor ids (or actor
//   names); an entry without them takes the conversation's. "condition" is a Lua expression
//   (empty = true), "script" Lua code run when the entry is entered, "sequence" a sequence string
//   (see Sequencer.cs). "links" are entry ids in the same conversation, or
//   { "conversation": id, "entry": id } for another one. The first entry is the START entry.
// - "globalUserScript" (optional) is Lua run once when the database is loaded.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;
using UnityEngine;

namespace PixelCrushers.DialogueSystem
{
    public enum FieldType { Text, Number, Boolean }

    public class Field
    {
        public string title;
        public string value;
        public FieldType type;

        public Field() { }
        public Field(string title, string value, FieldType type) { this.title = title; this.value = value; this.type = type; }

        /// <summary>The value as Lua gets it: a string, a double or a bool.</summary>
        public object TypedValue
        {
            get
            {
                if (type == FieldType.Boolean) return string.Equals(value, "true", StringComparison.OrdinalIgnoreCase);
                double d;
                if (type == FieldType.Number && double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return d;
                return value ?? string.Empty;
            }
        }

        public static Field Lookup(List<Field> fields, string title)
        {
            return fields == null ? null : fields.Find(f => string.Equals(f.title, title));
        }

        public static string LookupValue(List<Field> fields, string title)
        {
            var f = Lookup(fields, title);
            return f == null ? null : f.value;
        }
    }

    /// <summary>A database element with an id and its fields.</summary>
    public class Asset
    {
        public int id;
        public List<Field> fields = new List<Field>();

        public string Name
        {
            get { return LookupValue("Name") ?? string.Empty; }
            set { SetField("Name", value, FieldType.Text); }
        }

        public string LookupValue(string title) { return Field.LookupValue(fields, title); }
        public bool LookupBool(string title) { return string.Equals(LookupValue(title), "true", StringComparison.OrdinalIgnoreCase); }
        public bool IsFieldAssigned(string title) { return !string.IsNullOrEmpty(LookupValue(title)); }
        public Field AssignedField(string title) { return IsFieldAssigned(title) ? Field.Lookup(fields, title) : null; }

        internal void SetField(string title, string value, FieldType type)
        {
            var f = Field.Lookup(fields, title);
            if (f == null) fields.Add(new Field(title, value, type));
            else { f.value = value; f.type = type; }
        }

        /// <summary>"Title lang" for the current language when set, else the field itself.</summary>
        protected string LocalizedValue(string title)
        {
            var language = Localization.Language;
            if (!string.IsNullOrEmpty(language))
            {
                var localized = LookupValue(title + " " + language);
                if (!string.IsNullOrEmpty(localized)) return localized;
            }
            return LookupValue(title) ?? string.Empty;
        }
    }

    public class Actor : Asset
    {
        public bool IsPlayer { get { return LookupBool("IsPlayer"); } }
        public string LocalizedName { get { return LocalizedValue("Name"); } }
    }

    public class Item : Asset { }
    public class Location : Asset { }

    public class Variable : Asset
    {
        public object InitialValue { get { var f = Field.Lookup(fields, "Initial Value"); return f == null ? null : f.TypedValue; } }
    }

    public class Link
    {
        public int originConversationID, originDialogueID, destinationConversationID, destinationDialogueID;

        public Link() { }
        public Link(int originConversationID, int originDialogueID, int destinationConversationID, int destinationDialogueID)
        {
            this.originConversationID = originConversationID; this.originDialogueID = originDialogueID;
            this.destinationConversationID = destinationConversationID; this.destinationDialogueID = destinationDialogueID;
        }
    }

    public class DialogueEntry : Asset
    {
        public int conversationID;
        public string conditionsString = string.Empty;
        public string userScript = string.Empty;
        public List<Link> outgoingLinks = new List<Link>();

        public string Title { get { return LookupValue("Title") ?? string.Empty; } set { SetField("Title", value, FieldType.Text); } }
        public int ActorID { get { return IntField("Actor"); } set { SetField("Actor", value.ToString(CultureInfo.InvariantCulture), FieldType.Number); } }
        public int ConversantID { get { return IntField("Conversant"); } set { SetField("Conversant", value.ToString(CultureInfo.InvariantCulture), FieldType.Number); } }
        public string DialogueText { get { return LookupValue("Dialogue Text") ?? string.Empty; } set { SetField("Dialogue Text", value, FieldType.Text); } }
        public string Sequence { get { return LookupValue("Sequence") ?? string.Empty; } set { SetField("Sequence", value, FieldType.Text); } }

        /// <summary>The text in the current language (the field named by its code), else the text.</summary>
        public string LocalizedDialogueText
        {
            get
            {
                var language = Localization.Language;
                var localized = string.IsNullOrEmpty(language) ? null : LookupValue(language);
                return string.IsNullOrEmpty(localized) ? DialogueText : localized;
            }
        }

        int IntField(string title)
        {
            int i;
            return int.TryParse(LookupValue(title), NumberStyles.Integer, CultureInfo.InvariantCulture, out i) ? i : 0;
        }
    }

    public class Conversation : Asset
    {
        public List<DialogueEntry> dialogueEntries = new List<DialogueEntry>();

        public string Title { get { return LookupValue("Title") ?? string.Empty; } set { SetField("Title", value, FieldType.Text); } }
        public int ActorID { get { return IntField("Actor"); } set { SetField("Actor", value.ToString(CultureInfo.InvariantCulture), FieldType.Number); } }
        public int ConversantID { get { return IntField("Conversant"); } set { SetField("Conversant", value.ToString(CultureInfo.InvariantCulture), FieldType.Number); } }

        /// <summary>The START entry: the first one.</summary>
        public DialogueEntry GetFirstDialogueEntry() { return dialogueEntries.Count > 0 ? dialogueEntries[0] : null; }
        public DialogueEntry GetDialogueEntry(int dialogueEntryID) { return dialogueEntries.Find(e => e.id == dialogueEntryID); }

        int IntField(string title)
        {
            int i;
            return int.TryParse(LookupValue(title), NumberStyles.Integer, CultureInfo.InvariantCulture, out i) ? i : 0;
        }
    }

    public class DialogueDatabase
    {
        public List<Actor> actors = new List<Actor>();
        public List<Item> items = new List<Item>();
        public List<Location> locations = new List<Location>();
        public List<Variable> variables = new List<Variable>();
        public List<Conversation> conversations = new List<Conversation>();
        /// <summary>Lua run once when the database is loaded (the functions its scripts and the game call).</summary>
        public string globalUserScript = string.Empty;

        public Actor GetActor(int id) { return actors.Find(a => a.id == id); }
        public Actor GetActor(string actorName) { return actors.Find(a => a.Name == actorName); }
        public Item GetItem(string itemName) { return items.Find(a => a.Name == itemName); }
        public Item GetQuest(string questName) { return GetItem(questName); }
        public Location GetLocation(string locationName) { return locations.Find(a => a.Name == locationName); }
        public Variable GetVariable(string variableName) { return variables.Find(a => a.Name == variableName); }
        public Conversation GetConversation(int id) { return conversations.Find(c => c.id == id); }
        public Conversation GetConversation(string title) { return string.IsNullOrEmpty(title) ? null : conversations.Find(c => c.Title == title); }

        public DialogueEntry GetDialogueEntry(int conversationID, int dialogueEntryID)
        {
            var c = GetConversation(conversationID);
            return c == null ? null : c.GetDialogueEntry(dialogueEntryID);
        }

        public DialogueEntry GetDialogueEntry(Link link)
        {
            return link == null ? null : GetDialogueEntry(link.destinationConversationID, link.destinationDialogueID);
        }

        /// <summary>True when the actor of that name is marked IsPlayer.</summary>
        public bool IsPlayer(string actorName)
        {
            var actor = GetActor(actorName);
            return actor != null && actor.IsPlayer;
        }

        // ---- loading ----

        /// <summary>Reads the database from the JSON text asset at that Resources path; an empty one if missing.</summary>
        public static DialogueDatabase Load(string resourcePath)
        {
            var asset = Resources.Load<TextAsset>(resourcePath);
            if (asset == null)
            {
                Debug.LogWarning("Dialogue System: no dialogue database at Resources/" + resourcePath + "; using an empty one");
                return new DialogueDatabase();
            }
            return FromJson(asset.text);
        }

        public static DialogueDatabase FromJson(string json)
        {
            var db = new DialogueDatabase();
            using (var doc = JsonDocument.Parse(json, new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true }))
            {
                var root = doc.RootElement;
                ReadAssets(root, "actors", db.actors);
                ReadAssets(root, "items", db.items);
                ReadAssets(root, "locations", db.locations);
                JsonElement vars;
                if (root.TryGetProperty("variables", out vars) && vars.ValueKind == JsonValueKind.Object)
                {
                    int id = 0;
                    foreach (var p in vars.EnumerateObject())
                    {
                        var v = new Variable { id = ++id, Name = p.Name };
                        v.fields.Add(ToField("Initial Value", p.Value));
                        db.variables.Add(v);
                    }
                }
                JsonElement script;
                if (root.TryGetProperty("globalUserScript", out script)) db.globalUserScript = script.GetString();
                JsonElement convs;
                if (root.TryGetProperty("conversations", out convs))
                    foreach (var c in convs.EnumerateArray()) db.conversations.Add(ReadConversation(db, c));
            }
            return db;
        }

        static void ReadAssets<T>(JsonElement root, string name, List<T> list) where T : Asset, new()
        {
            JsonElement array;
            if (!root.TryGetProperty(name, out array)) return;
            foreach (var e in array.EnumerateArray())
            {
                var asset = new T { id = Int(e, "id", list.Count + 1) };
                asset.Name = Str(e, "name");
                ReadFields(e, asset);
                list.Add(asset);
            }
        }

        static void ReadFields(JsonElement e, Asset asset)
        {
            JsonElement fields;
            if (!e.TryGetProperty("fields", out fields) || fields.ValueKind != JsonValueKind.Object) return;
            foreach (var p in fields.EnumerateObject())
            {
                var f = ToField(p.Name, p.Value);
                asset.SetField(f.title, f.value, f.type);
            }
        }

        static Field ToField(string title, JsonElement v)
        {
            switch (v.ValueKind)
            {
                case JsonValueKind.True: return new Field(title, "True", FieldType.Boolean);
                case JsonValueKind.False: return new Field(title, "False", FieldType.Boolean);
                case JsonValueKind.Number: return new Field(title, v.GetDouble().ToString(CultureInfo.InvariantCulture), FieldType.Number);
                case JsonValueKind.String: return new Field(title, v.GetString(), FieldType.Text);
                default: return new Field(title, string.Empty, FieldType.Text);
            }
        }

        static Conversation ReadConversation(DialogueDatabase db, JsonElement c)
        {
            var conv = new Conversation { id = Int(c, "id", db.conversations.Count + 1) };
            conv.Title = Str(c, "title");
            conv.ActorID = ActorRef(db, c, "actor", 0);
            conv.ConversantID = ActorRef(db, c, "conversant", 0);
            ReadFields(c, conv);
            JsonElement entries;
            if (!c.TryGetProperty("entries", out entries)) return conv;
            foreach (var e in entries.EnumerateArray())
            {
                var entry = new DialogueEntry { id = Int(e, "id", conv.dialogueEntries.Count), conversationID = conv.id };
                entry.Title = Str(e, "title");
                entry.ActorID = ActorRef(db, e, "actor", conv.ActorID);
                entry.ConversantID = ActorRef(db, e, "conversant", conv.ConversantID);
                entry.DialogueText = Str(e, "text");
                entry.Sequence = Str(e, "sequence");
                entry.conditionsString = Str(e, "condition");
                entry.userScript = Str(e, "script");
                ReadFields(e, entry);
                JsonElement links;
                if (e.TryGetProperty("links", out links))
                    foreach (var l in links.EnumerateArray())
                    {
                        if (l.ValueKind == JsonValueKind.Number) entry.outgoingLinks.Add(new Link(conv.id, entry.id, conv.id, l.GetInt32()));
                        else entry.outgoingLinks.Add(new Link(conv.id, entry.id, Int(l, "conversation", conv.id), Int(l, "entry", 0)));
                    }
                conv.dialogueEntries.Add(entry);
            }
            return conv;
        }

        static int ActorRef(DialogueDatabase db, JsonElement e, string name, int fallback)
        {
            JsonElement v;
            if (!e.TryGetProperty(name, out v)) return fallback;
            if (v.ValueKind == JsonValueKind.Number) return v.GetInt32();
            if (v.ValueKind == JsonValueKind.String)
            {
                var actor = db.GetActor(v.GetString());
                if (actor != null) return actor.id;
                Debug.LogWarning("Dialogue System: no actor named " + v.GetString());
            }
            return fallback;
        }

        static int Int(JsonElement e, string name, int fallback)
        {
            JsonElement v;
            return e.ValueKind == JsonValueKind.Object && e.TryGetProperty(name, out v) && v.ValueKind == JsonValueKind.Number ? v.GetInt32() : fallback;
        }

        static string Str(JsonElement e, string name)
        {
            JsonElement v;
            if (!e.TryGetProperty(name, out v) || v.ValueKind == JsonValueKind.Null) return string.Empty;
            return v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText();
        }
    }
}
