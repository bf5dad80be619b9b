/*
 * Holds one map's nesting record, with the map name, an inner map and an outer map as strings,
 * backed by GDEDataManager under the item's key. Loading reads defaults from the item dictionary
 * and then any saved value per field. Setters save on change, and the Reset methods restore
 * defaults and re-read them. Only names are stored; nothing in this class resolves them to maps or
 * checks that they agree with each other.
 */
using UnityEngine;
using System.Collections.Generic;

namespace GameDataEditor
{
	/// <summary>
	/// Map nesting for the stone navigator: a map, one map inside it, and the map around it.
	/// Values load from the item's defaults, then saved values; each setter saves under
	/// "&lt;key&gt;_&lt;field&gt;".
	/// </summary>
	public class GDEGame_StoneNavigationInfoData : IGDEData
	{
		public GDEGame_StoneNavigationInfoData() { _key = string.Empty; }
		public GDEGame_StoneNavigationInfoData(string key) { _key = key; }
		
		#region Keys
		private static string mapNameKey = "mapName";
		private static string innerMapKey = "innerMap";
		private static string outerMapKey = "outerMap";
		#endregion
		
		#region Members
		private string _mapName;
		private string _innerMap;
		private string _outerMap;

		public string mapName
		{
			get { return _mapName; }
			set
			{
				if (_mapName != value)
				{
					_mapName = value;
					GDEDataManager.SetString(_key + "_" + mapNameKey, _mapName);
				}
			}
		}

		public string innerMap
		{
			get { return _innerMap; }
			set
			{
				// Saved only on change; for an item key of "forest" a new inner map name goes
				// under "forest_innerMap".
				if (_innerMap != value)
				{
					_innerMap = value;
					GDEDataManager.SetString(_key + "_" + innerMapKey, _innerMap);
				}
			}
		}

		public string outerMap
		{
			get { return _outerMap; }
			set
			{
				if (_outerMap != value)
				{
					_outerMap = value;
					GDEDataManager.SetString(_key + "_" + outerMapKey, _outerMap);
				}
			}
		}
		#endregion

		public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
		{
			_key = dataKey;

			// With no dictionary, the three fields keep their previous values unless a saved value
			// replaces them.
			if (dict == null)
			{
				LoadFromSavedData(dataKey);
				return;
			}

			dict.TryGetString(mapNameKey, out _mapName);
			dict.TryGetString(innerMapKey, out _innerMap);
			dict.TryGetString(outerMapKey, out _outerMap);

			LoadFromSavedData(dataKey);
		}

		public override void LoadFromSavedData(string dataKey)
		{
			_key = dataKey;
			
			_mapName = GDEDataManager.GetString(_key + "_" + mapNameKey, _mapName);
			_innerMap = GDEDataManager.GetString(_key + "_" + innerMapKey, _innerMap);
			_outerMap = GDEDataManager.GetString(_key + "_" + outerMapKey, _outerMap);
		}

		public void Reset_mapName()
		{
			// The reset comes before the fetch, so the field is re-read from the item data after
			// its default is restored.
			GDEDataManager.ResetToDefault(_key, mapNameKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetString(mapNameKey, out _mapName);
		}

		public void Reset_innerMap()
		{
			GDEDataManager.ResetToDefault(_key, innerMapKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetString(innerMapKey, out _innerMap);
		}

		public void Reset_outerMap()
		{
			GDEDataManager.ResetToDefault(_key, outerMapKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetString(outerMapKey, out _outerMap);
		}

		public void ResetAll()
		{
			GDEDataManager.ResetToDefault(_key, mapNameKey);
			GDEDataManager.ResetToDefault(_key, innerMapKey);
			GDEDataManager.ResetToDefault(_key, outerMapKey);
			
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			// The reload runs LoadFromDict, which also applies LoadFromSavedData to all three
			// fields after the resets.
			LoadFromDict(_key, data);
		}
	}
}
