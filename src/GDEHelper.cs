using System;
using System.Collections.Generic;
using GameDataEditor;
using UnityEngine;

/// <summary>
/// Gives the typed GDE data objects by item key. InitManager loads the data file (Resources
/// "Data/gde_data", the same path as ResourceManager.OZ_GDEDATA_PATH) unless GDEDataManager already
/// holds data. GetData builds an object once per key and type (new T(key), then LoadFromDict with
/// the item and the saved values) and hands the same object out after that, so every caller sees
/// the others' changes. The cache starts over when GDEDataManager loads data again.
/// </summary>
public class GDEHelper : AutoSingletonManager<GDEHelper>
{
    public const string GDE_DATA_PATH = "Data/gde_data";

    private readonly Dictionary<string, IGDEData> _dataCache = new Dictionary<string, IGDEData>();
    private Dictionary<string, object> _cachedFrom;

    public override void InitManager()
    {
        base.InitManager();

        if (GDEDataManager.DataDictionary == null)
        {
            GDEDataManager.Init(GDE_DATA_PATH);
        }
    }

    /// <summary>
    /// The data object of one item, or null when the key is empty, unknown, or names an item of
    /// another schema than T's (GDEGame_SpriteData reads schema "Game_Sprite").
    /// </summary>
    public T GetData<T>(string key) where T : IGDEData
    {
        if (string.IsNullOrEmpty(key))
        {
            return null;
        }

        if (GDEDataManager.DataDictionary == null)
        {
            GDEDataManager.Init(GDE_DATA_PATH);
        }

        if (!ReferenceEquals(_cachedFrom, GDEDataManager.DataDictionary))
        {
            _dataCache.Clear();
            _cachedFrom = GDEDataManager.DataDictionary;
        }

        string cacheKey = typeof(T).Name + ":" + key;
        IGDEData cached;
        if (_dataCache.TryGetValue(cacheKey, out cached))
        {
            return (T)cached;
        }

        Dictionary<string, object> dict;
        if (!GDEDataManager.Get(key, out dict))
        {
            return null;
        }

        string schema = GDEDataManager.GetSchema(key);
        if (schema != null && schema != SchemaOf(typeof(T)))
        {
            return null;
        }

        T data = (T)Activator.CreateInstance(typeof(T), key);
        data.LoadFromDict(key, dict);
        _dataCache.Add(cacheKey, data);
        return data;
    }

    /// <summary>"GDEGame_SpriteData" -> "Game_Sprite", "GDEGame_ObjectStatusDataData" -> "Game_ObjectStatusData".</summary>
    public static string SchemaOf(Type dataType)
    {
        string name = dataType.Name;
        if (name.StartsWith("GDE"))
        {
            name = name.Substring(3);
        }
        if (name.EndsWith("Data"))
        {
            name = name.Substring(0, name.Length - 4);
        }
        return name;
    }
}
