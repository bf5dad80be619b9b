// Stand-in for the Dialogue System's Lua layer (PixelCrushers.DialogueSystem): a small replacement
// written for this project from its callers in src, over the MoonSharp Lua interpreter. The game's
// dialogue variables live in the Lua global table Variable["Name"], actors in Actor["Name"],
// quests (and directions) in Item["Name"], as the Dialogue System keeps them. Only the members
// that src calls so far.
using System;
using MoonSharp.Interpreter;

namespace PixelCrushers.DialogueSystem
{
    /// <summary>Runs Lua code in the one environment that holds the dialogue tables.</summary>
    public static class Lua
    {
        static Script environment;

        /// <summary>The interpreter, created with empty Actor, Item, Location and Variable tables.</summary>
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
                    environment.DoString("Actor = {} Item = {} Location = {} Variable = {}");
                }
                return environment;
            }
        }

        /// <summary>The value of a Lua run or a table lookup, read as the caller needs it.</summary>
        public struct Result
        {
            readonly DynValue value;
            public Result(DynValue value) { this.value = value; }

            public bool HasReturnValue { get { return value != null && !value.IsNil(); } }
            public string AsString
            {
                get
                {
                    if (!HasReturnValue) return "nil";
                    if (value.Type == DataType.String) return value.String;
                    return value.ToPrintString();
                }
            }
        }

        /// <summary>Runs the code; with "return" in front it gives the code's value.</summary>
        public static Result Run(string luaCode)
        {
            if (string.IsNullOrEmpty(luaCode)) return new Result(DynValue.Nil);
            return new Result(Environment.DoString(luaCode));
        }
    }

    /// <summary>Reads and writes the dialogue tables: variables, quest fields.</summary>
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

        static Table GetTable(string tableName)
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

        static DynValue ToLua(object value)
        {
            if (value == null) return DynValue.Nil;
            if (value is string s) return DynValue.NewString(s);
            if (value is bool b) return DynValue.NewBoolean(b);
            if (value is Enum) return DynValue.NewString(value.ToString());
            if (value is IConvertible) return DynValue.NewNumber(Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture));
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

        public static void SetQuestField(string questName, string fieldName, object value)
        {
            GetElement("Item", questName, true).Set(StringToTableIndex(fieldName), ToLua(value));
        }

        public static Lua.Result GetQuestField(string questName, string fieldName)
        {
            var quest = GetElement("Item", questName, false);
            return new Lua.Result(quest == null ? DynValue.Nil : quest.Get(StringToTableIndex(fieldName)));
        }
    }

    /// <summary>Quests as the dialogue tables hold them.</summary>
    public static class QuestLog
    {
        /// <summary>The quest's "Entry Count" field, 0 when it has none.</summary>
        public static int GetQuestEntryCount(string questName)
        {
            int n;
            return int.TryParse(DialogueLua.GetQuestField(questName, "Entry Count").AsString, out n) ? n : 0;
        }
    }
}
