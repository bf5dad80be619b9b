// Stand-in for the GameDataEditor (GDE) runtime: a small working replacement written for this
// project from its callers in src (not the library's code). GDEDataManager holds the items of the
// JSON data file and keeps changed values in PlayerPrefs under "<item>_<field>"; ResetToDefault
// drops the saved value, so the file's value applies again.
//
// Data file format (src/Resources/Data/gde_data.json, loaded by GDEHelper through Init):
//   { "<item name>": { "_gdeSchema": "<schema>", "<field>": <value>, ... }, ... }
// Item names are unique across all schemas; GetAllDataKeysBySchema returns them in file order.
// A value is a bool, a number (int or float), a string, a Vector3 {"x":..,"y":..,"z":..} or a
// list (a JSON array of those). Saved values: bool/int/float/string as PlayerPrefs values, a
// Vector3 as "x,y,z", a list as a JSON array text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;
using UnityEngine;

namespace GameDataEditor
{
    /// <summary>Base of the generated data classes: one item of the data file, by its key.</summary>
    public abstract class IGDEData
    {
        protected string _key;
        public string Key { get { return _key; } set { _key = value; } }

        public abstract void LoadFromDict(string dataKey, Dictionary<string, object> dict);
        public abstract void LoadFromSavedData(string dataKey);
    }

    public static class GDEDataManager
    {
        public const string SchemaKey = "_gdeSchema";
        static Dictionary<string, object> dataDictionary;
        static List<string> itemOrder = new List<string>();

        /// <summary>Every item by name; null until Init / InitFromText has run.</summary>
        public static Dictionary<string, object> DataDictionary { get { return dataDictionary; } }

        /// <summary>Loads the data file: a TextAsset path under Resources (without extension).</summary>
        public static bool Init(string dataFilePath)
        {
            var asset = Resources.Load<TextAsset>(dataFilePath);
            if (asset == null || string.IsNullOrEmpty(asset.text))
            {
                Debug.LogError("GDE: data file not found: " + dataFilePath);
                return false;
            }
            InitFromText(asset.text);
            return true;
        }

        /// <summary>Replaces the loaded items with those of a JSON text (the format above).</summary>
        public static bool InitFromText(string json)
        {
            var root = JsonDocument.Parse(json).RootElement;
            var dict = new Dictionary<string, object>();
            var order = new List<string>();
            foreach (var p in root.EnumerateObject())
            {
                dict[p.Name] = FromJson(p.Value);
                if (!order.Contains(p.Name)) order.Add(p.Name);
            }
            dataDictionary = dict;
            itemOrder = order;
            return true;
        }

        static object FromJson(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    var d = new Dictionary<string, object>();
                    foreach (var p in e.EnumerateObject()) d[p.Name] = FromJson(p.Value);
                    return d;
                case JsonValueKind.Array: return e.EnumerateArray().Select(FromJson).ToList();
                case JsonValueKind.String: return e.GetString();
                case JsonValueKind.Number: return e.TryGetInt32(out var i) ? (object)i : e.GetSingle();
                case JsonValueKind.True: return true;
                case JsonValueKind.False: return false;
                default: return null;
            }
        }

        /// <summary>The field dictionary of one item, or false when the file has no such item.</summary>
        public static bool Get(string key, out Dictionary<string, object> data)
        {
            object o = null;
            data = dataDictionary != null && key != null && dataDictionary.TryGetValue(key, out o) ? o as Dictionary<string, object> : null;
            return data != null;
        }

        /// <summary>The item names of one schema, in file order (an empty list when there are none).</summary>
        public static bool GetAllDataKeysBySchema(string schema, out List<string> dataKeys)
        {
            dataKeys = new List<string>();
            if (dataDictionary == null) return false;
            foreach (var name in itemOrder)
            {
                Dictionary<string, object> item; string s;
                if (Get(name, out item) && item.TryGetString(SchemaKey, out s) && s == schema) dataKeys.Add(name);
            }
            return dataKeys.Count > 0;
        }

        /// <summary>The schema of one item, or null.</summary>
        public static string GetSchema(string key)
        {
            Dictionary<string, object> item; string s;
            return Get(key, out item) && item.TryGetString(SchemaKey, out s) ? s : null;
        }

        public static bool GetBool(string key, bool defaultVal) { return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetInt(key) != 0 : defaultVal; }
        public static void SetBool(string key, bool val) { PlayerPrefs.SetInt(key, val ? 1 : 0); }
        public static int GetInt(string key, int defaultVal) { return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetInt(key, defaultVal) : defaultVal; }
        public static void SetInt(string key, int val) { PlayerPrefs.SetInt(key, val); }
        public static float GetFloat(string key, float defaultVal) { return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetFloat(key, defaultVal) : defaultVal; }
        public static void SetFloat(string key, float val) { PlayerPrefs.SetFloat(key, val); }
        public static string GetString(string key, string defaultVal) { return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetString(key) : defaultVal; }
        public static void SetString(string key, string val) { PlayerPrefs.SetString(key, val); }

        public static Vector3 GetVector3(string key, Vector3 defaultVal)
        {
            Vector3 v;
            return PlayerPrefs.HasKey(key) && GDEExtensions.ParseVector3(PlayerPrefs.GetString(key), out v) ? v : defaultVal;
        }

        public static void SetVector3(string key, Vector3 val)
        {
            var c = CultureInfo.InvariantCulture;
            PlayerPrefs.SetString(key, val.x.ToString("R", c) + "," + val.y.ToString("R", c) + "," + val.z.ToString("R", c));
        }

        public static List<string> GetStringList(string key, List<string> defaultVal) { return GetList(key, defaultVal); }
        public static void SetStringList(string key, List<string> val) { SetList(key, val); }
        public static List<int> GetIntList(string key, List<int> defaultVal) { return GetList(key, defaultVal); }
        public static void SetIntList(string key, List<int> val) { SetList(key, val); }

        static List<T> GetList<T>(string key, List<T> defaultVal)
        {
            if (!PlayerPrefs.HasKey(key)) return defaultVal;
            try { return JsonSerializer.Deserialize<List<T>>(PlayerPrefs.GetString(key)) ?? defaultVal; }
            catch (JsonException) { return defaultVal; }
        }

        static void SetList<T>(string key, List<T> val) { PlayerPrefs.SetString(key, JsonSerializer.Serialize(val ?? new List<T>())); }

        /// <summary>Drops the saved value of one field, so the file's default applies again.</summary>
        public static void ResetToDefault(string itemName, string fieldName)
        {
            PlayerPrefs.DeleteKey(itemName + "_" + fieldName);
        }
    }

    /// <summary>Typed reads of an item's field dictionary; false (and the type's default) when absent.</summary>
    public static class GDEExtensions
    {
        static readonly CultureInfo C = CultureInfo.InvariantCulture;

        static bool TryGetValue(Dictionary<string, object> dict, string key, out object o) { o = null; return dict != null && key != null && dict.TryGetValue(key, out o) && o != null; }

        public static bool TryGetInt(this Dictionary<string, object> dict, string key, out int result)
        {
            result = 0; object o;
            if (!TryGetValue(dict, key, out o)) return false;
            return ToInt(o, out result);
        }

        static bool ToInt(object o, out int result)
        {
            result = 0;
            if (o is int i) { result = i; return true; }
            if (o is float || o is double) { result = Convert.ToInt32(o, C); return true; }
            return int.TryParse(o.ToString(), NumberStyles.Integer, C, out result);
        }

        public static bool TryGetFloat(this Dictionary<string, object> dict, string key, out float result)
        {
            result = 0f; object o;
            if (!TryGetValue(dict, key, out o)) return false;
            if (o is float || o is int || o is double) { result = Convert.ToSingle(o, C); return true; }
            return float.TryParse(o.ToString(), NumberStyles.Float, C, out result);
        }

        /// <summary>Also for a Dictionary&lt;string, string&gt; (ResourceManager's dependency table).</summary>
        public static bool TryGetString<TValue>(this Dictionary<string, TValue> dict, string key, out string result)
        {
            result = null; TValue v;
            if (dict == null || key == null || !dict.TryGetValue(key, out v) || v == null) return false;
            object o = v;
            result = o is float f ? f.ToString("R", C) : o is bool b ? (b ? "true" : "false") : o.ToString();
            return true;
        }

        public static bool TryGetBool(this Dictionary<string, object> dict, string key, out bool result)
        {
            result = false; object o;
            if (!TryGetValue(dict, key, out o)) return false;
            if (o is bool b) { result = b; return true; }
            if (o is int i) { result = i != 0; return true; }
            return bool.TryParse(o.ToString(), out result);
        }

        /// <summary>A Vector3 field: {"x":..,"y":..,"z":..} in the data file, "x,y,z" when saved.</summary>
        public static bool TryGetVector3(this Dictionary<string, object> dict, string key, out Vector3 result)
        {
            result = Vector3.zero; object o;
            if (!TryGetValue(dict, key, out o)) return false;
            var d = o as Dictionary<string, object>;
            if (d == null) return ParseVector3(o.ToString(), out result);
            Func<string, float> f = n => { float v; return d.TryGetFloat(n, out v) ? v : 0f; };
            result = new Vector3(f("x"), f("y"), f("z"));
            return true;
        }

        /// <summary>A list field: a fresh copy, so changing it leaves the file's defaults alone.</summary>
        public static bool TryGetStringList(this Dictionary<string, object> dict, string key, out List<string> result)
        {
            result = null; object o;
            if (!TryGetValue(dict, key, out o) || !(o is List<object> list)) return false;
            result = list.Select(x => x == null ? null : x.ToString()).ToList();
            return true;
        }

        public static bool TryGetIntList(this Dictionary<string, object> dict, string key, out List<int> result)
        {
            result = null; object o;
            if (!TryGetValue(dict, key, out o) || !(o is List<object> list)) return false;
            result = new List<int>();
            foreach (var x in list) { int v; result.Add(x != null && ToInt(x, out v) ? v : 0); }
            return true;
        }

        internal static bool ParseVector3(string s, out Vector3 v)
        {
            v = Vector3.zero;
            var p = (s ?? "").Split(',');
            float x, y, z; var st = NumberStyles.Float;
            if (p.Length != 3 || !float.TryParse(p[0], st, C, out x) || !float.TryParse(p[1], st, C, out y) || !float.TryParse(p[2], st, C, out z)) return false;
            v = new Vector3(x, y, z);
            return true;
        }
    }
}
