// Stand-in for the Dialogue System's Lua layer (PixelCrushers.DialogueSystem): a small replacement
// written for this project from its callers in src, over the MoonSharp Lua interpreter. The game's
// dialogue variables live in the Lua global table Variable["Name"], actors in Actor["Name"],
// quests (and directions) in Item["Name"] (also reachable as Quest), locations in Location["Name"],
// as the Dialogue System keeps them. The tables are filled from the dialogue database
// (DialogueManager.MasterDatabase) when the environment is first made and on ResetDatabase.
// Only the members that src calls (and the quest functions the dialogue data may call).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using MoonSharp.Interpreter;

namespace PixelCrushers.DialogueSystem
{
    /// <summary>Runs Lua code in the one environment that holds the dialogue tables.</summary>
    public static class Lua
    {
        static Script environment;

        /// <summary>The interpreter, with the Actor, Item, Location and Variable tables of the database.</summary>
        public static Script Environment
        {
            get
            {
                if (environment == null)
                {
                    // MoonSharp takes the UnityEngine stand-in for Unity and says so on the console
                    // while it sets up; that setup is kept quiet and its file loader replaced.
                    var console = Console.Out;
                    Console.SetOut(System.IO.TextWriter.Null);
                    try { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Script).TypeHandle); }
                    finally { Console.SetOut(console); }
                    Script.DefaultOptions.ScriptLoader = new MoonSharp.Interpreter.Loaders.FileSystemScriptLoader();
                    environment = new Script(CoreModules.Preset_SoftSandbox);
                    environment.DoString("Actor = {} Item = {} Location = {} Variable = {} Quest = Item");
                    RegisterQuestFunctions();
                    DialogueManager.EnsureDatabaseLoaded();
                }
                return environment;
            }
        }

        /// <summary>The value of a Lua run or a table lookup, read as the caller needs it.</summary>
        public struct Result
        {
            readonly DynValue value;
            public Result(DynValue value) { this.value = value; }

            internal DynValue Value { get { return value ?? DynValue.Nil; } }
            public bool HasReturnValue { get { return value != null && !value.IsNil(); } }
            public string AsString
            {
                get
                {
                    if (!HasReturnValue) return "nil";
                    if (value.Type == DataType.String) return value.String;
                    if (value.Type == DataType.Number) return value.Number.ToString(CultureInfo.InvariantCulture);
                    if (value.Type == DataType.Boolean) return value.Boolean ? "true" : "false";
                    return value.ToPrintString();
                }
            }
            /// <summary>A Lua boolean, or the text "true" in any case.</summary>
            public bool AsBool
            {
                get
                {
                    if (!HasReturnValue) return false;
                    if (value.Type == DataType.Boolean) return value.Boolean;
                    return value.Type == DataType.String && string.Equals(value.String.Trim(), "true", StringComparison.OrdinalIgnoreCase);
                }
            }
            public float AsFloat
            {
                get
                {
                    if (!HasReturnValue) return 0f;
                    if (value.Type == DataType.Number) return (float)value.Number;
                    float f;
                    return float.TryParse(AsString, NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : 0f;
                }
            }
            public int AsInt
            {
                get
                {
                    if (!HasReturnValue) return 0;
                    if (value.Type == DataType.Number) return (int)value.Number;
                    int i;
                    if (int.TryParse(AsString, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) return i;
                    return (int)AsFloat;
                }
            }
        }

        public static readonly Result NoResult = new Result(DynValue.Nil);

        /// <summary>Runs the code; with "return" in front it gives the code's value. An error is
        /// logged and gives no result, unless allowExceptions lets it through.</summary>
        public static Result Run(string luaCode, bool debug = false, bool allowExceptions = false)
        {
            if (string.IsNullOrEmpty(luaCode)) return NoResult;
            if (debug) UnityEngine.Debug.Log("Dialogue System: Lua(" + luaCode + ")");
            try { return new Result(Environment.DoString(luaCode)); }
            catch (Exception e)
            {
                if (allowExceptions) throw;
                var inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                UnityEngine.Debug.LogError("Dialogue System: Lua code '" + luaCode + "' threw exception '" + Message(inner) + "'");
                return NoResult;
            }
        }

        static string Message(Exception e)
        {
            var lua = e as InterpreterException;
            return lua != null && !string.IsNullOrEmpty(lua.DecoratedMessage) ? lua.DecoratedMessage : e.Message;
        }

        /// <summary>True when the condition is empty or its value is neither nil nor false.</summary>
        public static bool IsTrue(string luaCondition, bool debug = false, bool allowExceptions = false)
        {
            if (string.IsNullOrEmpty(luaCondition) || luaCondition.Trim().Length == 0) return true;
            var r = Run("return " + luaCondition, debug, allowExceptions);
            return r.HasReturnValue && r.Value.CastToBool();
        }

        /// <summary>Makes a C# method callable from Lua by name; arguments are converted to its parameter types.</summary>
        public static void RegisterFunction(string functionName, object target, MethodInfo method)
        {
            if (string.IsNullOrEmpty(functionName)) return;
            if (method == null)
            {
                UnityEngine.Debug.LogWarning("Dialogue System: no method to register as Lua function " + functionName);
                return;
            }
            var parameters = method.GetParameters();
            Environment.Globals[functionName] = DynValue.NewCallback((context, args) =>
            {
                var values = new object[parameters.Length];
                for (int i = 0; i < parameters.Length; i++)
                    values[i] = FromLua(i < args.Count ? args[i] : DynValue.Nil, parameters[i].ParameterType);
                object result;
                try { result = method.Invoke(method.IsStatic ? null : target, values); }
                catch (TargetInvocationException e) when (e.InnerException != null)
                {
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                    throw;
                }
                return method.ReturnType == typeof(void) ? DynValue.Nil : DialogueLua.ToLua(result);
            }, functionName);
        }

        public static void RegisterFunction(string functionName, Delegate function)
        {
            if (function != null) RegisterFunction(functionName, function.Target, function.Method);
        }

        public static void UnregisterFunction(string functionName)
        {
            if (!string.IsNullOrEmpty(functionName)) Environment.Globals[functionName] = DynValue.Nil;
        }

        static object FromLua(DynValue v, Type type)
        {
            if (type == typeof(DynValue)) return v;
            if (type == typeof(string)) return v.IsNil() ? null : v.Type == DataType.String ? v.String : new Result(v).AsString;
            if (type == typeof(bool)) return v.CastToBool();
            if (type == typeof(double)) return (double)new Result(v).AsFloat;
            if (type == typeof(float)) return new Result(v).AsFloat;
            if (type == typeof(int)) return new Result(v).AsInt;
            if (type == typeof(long)) return (long)new Result(v).AsInt;
            if (type == typeof(object)) return v.ToObject();
            return v.IsNil() ? null : v.ToObject(type);
        }

        // The quest functions of the Dialogue System's Lua, for scripts and conditions in the data.
        static void RegisterQuestFunctions()
        {
            RegisterFunction("CurrentQuestState", new Func<string, string>(q => QuestLog.CurrentQuestState(q)));
            RegisterFunction("SetQuestState", new Action<string, string>((q, s) => QuestLog.SetQuestState(q, s)));
            RegisterFunction("CurrentQuestEntryState", new Func<string, int, string>((q, n) => QuestLog.CurrentQuestEntryState(q, n)));
            RegisterFunction("SetQuestEntryState", new Action<string, int, string>((q, n, s) => QuestLog.SetQuestEntryState(q, n, s)));
        }
    }

    /// <summary>Reads and writes the dialogue tables: variables, actor, quest (item) and location fields.</summary>
    public static class DialogueLua
    {
        /// <summary>Table key of a name: spaces, hyphens and other symbols become underscores.</summary>
        public static string StringToTableIndex(string s)
        {
            if (string.IsNullOrEmpty(s)) return string.Empty;
            var chars = s.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
                if (!(char.IsLetterOrDigit(chars[i]) || chars[i] == '_')) chars[i] = '_';
            return new string(chars);
        }

        internal static Table GetTable(string tableName)
        {
            var t = Lua.Environment.Globals.Get(tableName);
            if (t.Type != DataType.Table)
            {
                t = DynValue.NewTable(Lua.Environment);
                Lua.Environment.Globals.Set(tableName, t);
            }
            return t.Table;
        }

        static Table GetElement(string tableName, string element, bool create)
        {
            var table = GetTable(tableName);
            var key = StringToTableIndex(element);
            var e = table.Get(key);
            if (e.Type == DataType.Table) return e.Table;
            if (!create) return null;
            var t = new Table(Lua.Environment);
            table.Set(key, DynValue.NewTable(t));
            return t;
        }

        internal static DynValue ToLua(object value)
        {
            if (value == null) return DynValue.Nil;
            if (value is DynValue d) return d;
            if (value is string s) return DynValue.NewString(s);
            if (value is bool b) return DynValue.NewBoolean(b);
            if (value is Enum) return DynValue.NewString(value.ToString());
            if (value is IConvertible) return DynValue.NewNumber(Convert.ToDouble(value, CultureInfo.InvariantCulture));
            return DynValue.FromObject(Lua.Environment, value);
        }

        public static void SetVariable(string variable, object value)
        {
            GetTable("Variable").Set(StringToTableIndex(variable), ToLua(value));
        }

        public static Lua.Result GetVariable(string variable)
        {
            return new Lua.Result(GetTable("Variable").Get(StringToTableIndex(variable)));
        }

        /// <summary>A field of an element of Actor, Item or Location; nil when either is missing.</summary>
        public static Lua.Result GetTableField(string tableName, string element, string fieldName)
        {
            var e = GetElement(tableName, element, false);
            return new Lua.Result(e == null ? DynValue.Nil : e.Get(StringToTableIndex(fieldName)));
        }

        public static void SetTableField(string tableName, string element, string fieldName, object value)
        {
            GetElement(tableName, element, true).Set(StringToTableIndex(fieldName), ToLua(value));
        }

        /// <summary>The field "Field lang" of the current Localization.Language, else the field itself.</summary>
        public static Lua.Result GetLocalizedTableField(string tableName, string element, string fieldName)
        {
            var language = Localization.Language;
            if (!string.IsNullOrEmpty(language))
            {
                var localized = GetTableField(tableName, element, fieldName + " " + language);
                if (localized.HasReturnValue && localized.AsString.Length > 0) return localized;
            }
            return GetTableField(tableName, element, fieldName);
        }

        public static void SetQuestField(string questName, string fieldName, object value) { SetTableField("Item", questName, fieldName, value); }
        public static Lua.Result GetQuestField(string questName, string fieldName) { return GetTableField("Item", questName, fieldName); }
        public static Lua.Result GetLocalizedQuestField(string questName, string fieldName) { return GetLocalizedTableField("Item", questName, fieldName); }
        public static Lua.Result GetItemField(string itemName, string fieldName) { return GetTableField("Item", itemName, fieldName); }
        public static void SetActorField(string actorName, string fieldName, object value) { SetTableField("Actor", actorName, fieldName, value); }
        public static Lua.Result GetActorField(string actorName, string fieldName) { return GetTableField("Actor", actorName, fieldName); }
        public static Lua.Result GetLocalizedActorField(string actorName, string fieldName) { return GetLocalizedTableField("Actor", actorName, fieldName); }
        public static void SetLocationField(string locationName, string fieldName, object value) { SetTableField("Location", locationName, fieldName, value); }
        public static Lua.Result GetLocationField(string locationName, string fieldName) { return GetTableField("Location", locationName, fieldName); }
        public static Lua.Result GetLocalizedLocationField(string locationName, string fieldName) { return GetLocalizedTableField("Location", locationName, fieldName); }

        /// <summary>Fresh Actor, Item (= Quest), Location and Variable tables from the database's fields.</summary>
        internal static void InitializeTables(DialogueDatabase database)
        {
            var script = Lua.Environment;
            var item = AssetTable(script, database.items);
            script.Globals["Actor"] = AssetTable(script, database.actors);
            script.Globals["Item"] = item;
            script.Globals["Quest"] = item;
            script.Globals["Location"] = AssetTable(script, database.locations);
            var variables = new Table(script);
            foreach (var v in database.variables) variables.Set(StringToTableIndex(v.Name), ToLua(v.InitialValue));
            script.Globals["Variable"] = variables;
        }

        static Table AssetTable<T>(Script script, List<T> assets) where T : Asset
        {
            var table = new Table(script);
            foreach (var asset in assets)
            {
                var element = new Table(script);
                foreach (var f in asset.fields) element.Set(StringToTableIndex(f.title), ToLua(f.TypedValue));
                table.Set(StringToTableIndex(asset.Name), DynValue.NewTable(element));
            }
            return table;
        }
    }

    public enum QuestState { Unassigned, Active, Success, Failure, Abandoned }

    /// <summary>Quests as the dialogue tables hold them: Item["Quest"].State and "Entry n State",
    /// written in lower case ("unassigned", "active", "success", "failure", "abandoned").</summary>
    public static class QuestLog
    {
        public static string StateToString(QuestState state) { return state.ToString().ToLowerInvariant(); }

        public static QuestState StringToState(string s)
        {
            switch ((s ?? string.Empty).Trim().ToLowerInvariant())
            {
                case "active": return QuestState.Active;
                case "success": case "done": return QuestState.Success;
                case "failure": return QuestState.Failure;
                case "abandoned": return QuestState.Abandoned;
                default: return QuestState.Unassigned;
            }
        }

        /// <summary>The quest's "Entry Count" field, 0 when it has none.</summary>
        public static int GetQuestEntryCount(string questName)
        {
            return DialogueLua.GetQuestField(questName, "Entry Count").AsInt;
        }

        public static string CurrentQuestState(string questName)
        {
            var r = DialogueLua.GetQuestField(questName, "State");
            return r.HasReturnValue ? r.AsString : StateToString(QuestState.Unassigned);
        }

        public static QuestState GetQuestState(string questName) { return StringToState(CurrentQuestState(questName)); }
        public static void SetQuestState(string questName, QuestState state) { SetQuestState(questName, StateToString(state)); }
        public static void SetQuestState(string questName, string state) { DialogueLua.SetQuestField(questName, "State", state); }

        public static string CurrentQuestEntryState(string questName, int entryNumber)
        {
            var r = DialogueLua.GetQuestField(questName, "Entry " + entryNumber + " State");
            return r.HasReturnValue ? r.AsString : StateToString(QuestState.Unassigned);
        }

        public static QuestState GetQuestEntryState(string questName, int entryNumber) { return StringToState(CurrentQuestEntryState(questName, entryNumber)); }
        public static void SetQuestEntryState(string questName, int entryNumber, QuestState state) { SetQuestEntryState(questName, entryNumber, StateToString(state)); }
        public static void SetQuestEntryState(string questName, int entryNumber, string state) { DialogueLua.SetQuestField(questName, "Entry " + entryNumber + " State", state); }

        public static bool IsQuestUnassigned(string questName) { return GetQuestState(questName) == QuestState.Unassigned; }
        public static bool IsQuestActive(string questName) { return GetQuestState(questName) == QuestState.Active; }
        public static bool IsQuestSuccessful(string questName) { return GetQuestState(questName) == QuestState.Success; }

        /// <summary>Names of the Item table's elements that have a State field, in table order.</summary>
        public static string[] GetAllQuests()
        {
            var names = new List<string>();
            foreach (var pair in DialogueLua.GetTable("Item").Pairs)
                if (pair.Value.Type == DataType.Table && !pair.Value.Table.Get("State").IsNil())
                {
                    var name = pair.Value.Table.Get("Name");
                    names.Add(name.Type == DataType.String ? name.String : pair.Key.ToPrintString());
                }
            return names.ToArray();
        }
    }

    /// <summary>The language of localized fields and texts ("" = the base fields).</summary>
    public static class Localization
    {
        static string language = string.Empty;
        public static string Language { get { return language; } set { language = value ?? string.Empty; } }
    }
}
