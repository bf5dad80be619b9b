// Stand-in for the GameDataEditor (GDE) runtime: a small working replacement written for this
// project from its callers in src. GDEDataManager holds the items of the JSON data file (item name
// -> field -> value, "_gdeSchema" naming the schema) and keeps changed values in PlayerPrefs under
// "<item>_<field>"; ResetToDefault drops the saved value. Only the members that src calls so far.
using System;
using System.Collections.Generic;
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
        static Dictionary<string, object> dataDictionary = new Dictionary<string, object>();

        public static Dictionary<string, object> DataDictionary { get { return dataDictionary; } }

        /// <summary>Loads the data file: a TextAsset path under Resources (without extension).</summary>
        public static bool Init(string dataFilePath)
        {
            var asset = Resources.Load<TextAsset>(dataFilePath);
            if (asset == null || string.IsNullOrEmpty(asset.text)) return false;
            InitFromText(asset.text);
            return true;
        }

        public static void InitFromText(string json)
        {
            dataDictionary = (Dictionary<string, object>)FromJson(JsonDocument.Parse(json).RootElement);
        }

        static object FromJson(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object: return e.EnumerateObject().ToDictionary(p => p.Name, p => FromJson(p.Value));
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
            object o;
            data = dataDictionary.TryGetValue(key, out o) ? o as Dictionary<string, object> : null;
            return data != null;
        }

        public static bool GetBool(string key, bool defaultVal)
        {
            return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetInt(key) != 0 : defaultVal;
        }

        public static void SetBool(string key, bool val)
        {
            PlayerPrefs.SetInt(key, val ? 1 : 0);
        }

        public static int GetInt(string key, int defaultVal) { return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetInt(key) : defaultVal; }
        public static void SetInt(string key, int val) { PlayerPrefs.SetInt(key, val); }
        public static string GetString(string key, string defaultVal) { return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetString(key) : defaultVal; }
        public static void SetString(string key, string val) { PlayerPrefs.SetString(key, val); }

        public static Vector3 GetVector3(string key, Vector3 defaultVal)
        {
            Vector3 v;
            return PlayerPrefs.HasKey(key) && GDEExtensions.ParseVector3(PlayerPrefs.GetString(key), out v) ? v : defaultVal;
        }

        public static void SetVector3(string key, Vector3 val)
        {
            var c = System.Globalization.CultureInfo.InvariantCulture;
            PlayerPrefs.SetString(key, val.x.ToString("R", c) + "," + val.y.ToString("R", c) + "," + val.z.ToString("R", c));
        }

        /// <summary>Drops the saved value of one field, so the file's default applies again.</summary>
        public static void ResetToDefault(string itemName, string fieldName)
        {
            PlayerPrefs.DeleteKey(itemName + "_" + fieldName);
        }
    }

    public static class GDEExtensions
    {
        static bool TryGetValue(Dictionary<string, object> dict, string key, out object o) { o = null; return dict != null && dict.TryGetValue(key, out o) && o != null; }

        public static bool TryGetInt(this Dictionary<string, object> dict, string key, out int result)
        {
            result = 0; object o;
            if (!TryGetValue(dict, key, out o)) return false;
            if (o is int i) { result = i; return true; }
            return int.TryParse(o.ToString(), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out result);
        }

        public static bool TryGetString(this Dictionary<string, object> dict, string key, out string result)
        {
            result = null; object o;
            if (!TryGetValue(dict, key, out o)) return false;
            result = o.ToString();
            return true;
        }

        /// <summary>A Vector3 field: {"x":..,"y":..,"z":..} in the data file, "x,y,z" when saved.</summary>
        public static bool TryGetVector3(this Dictionary<string, object> dict, string key, out Vector3 result)
        {
            result = Vector3.zero; object o;
            if (!TryGetValue(dict, key, out o)) return false;
            var d = o as Dictionary<string, object>;
            if (d == null) return ParseVector3(o.ToString(), out result);
            Func<string, float> f = n => { object v; return d.TryGetValue(n, out v) && v != null ? Convert.ToSingle(v, System.Globalization.CultureInfo.InvariantCulture) : 0f; };
            result = new Vector3(f("x"), f("y"), f("z"));
            return true;
        }

        internal static bool ParseVector3(string s, out Vector3 v)
        {
            v = Vector3.zero;
            var p = (s ?? "").Split(',');
            float x, y, z; var c = System.Globalization.CultureInfo.InvariantCulture; var st = System.Globalization.NumberStyles.Float;
            if (p.Length != 3 || !float.TryParse(p[0], st, c, out x) || !float.TryParse(p[1], st, c, out y) || !float.TryParse(p[2], st, c, out z)) return false;
            v = new Vector3(x, y, z);
            return true;
        }

        public static bool TryGetBool(this Dictionary<string, object> dict, string key, out bool result)
        {
            result = false;
            object o;
            if (dict == null || !dict.TryGetValue(key, out o) || o == null) return false;
            if (o is bool b) { result = b; return true; }
            return bool.TryParse(o.ToString(), out result);
        }
    }
}
