/*
 * Holds one dialogue item record with a single sprite key string. The value is loaded from a
 * dictionary, then overlaid with saved data, and written back to GDEDataManager under the record
 * key, an underscore and "spriteKey" whenever the setter changes it.
 */
using UnityEngine;
using System.Collections.Generic;

namespace GameDataEditor
{
	public class GDEGame_DialogueItemData : IGDEData
	{
		public GDEGame_DialogueItemData() { _key = string.Empty; }
		public GDEGame_DialogueItemData(string key) { _key = key; }
		
		#region Keys
		private static string spriteKeyKey = "spriteKey";
		#endregion
		
		#region Members
		private string _spriteKey;

		public string spriteKey
		{
			get { return _spriteKey; }
			set
			{
				if (_spriteKey != value)
				{
					_spriteKey = value;
					GDEDataManager.SetString(_key + "_" + spriteKeyKey, _spriteKey);
				}
			}
		}
		#endregion
		public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
		{
			_key = dataKey;

			if (dict == null)
			{
				LoadFromSavedData(dataKey);
				return;
			}

			dict.TryGetString(spriteKeyKey, out _spriteKey);

			LoadFromSavedData(dataKey);
				
		}

		public override void LoadFromSavedData(string dataKey)
		{
			_key = dataKey;
			
			_spriteKey = GDEDataManager.GetString(_key + "_" + spriteKeyKey, _spriteKey);

		}

		public void Reset_spriteKey()
		{
			GDEDataManager.ResetToDefault(_key, spriteKeyKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetString(spriteKeyKey, out _spriteKey);
		}

		/// <summary>
		/// Unlike Reset_spriteKey, this reloads through LoadFromDict, which re-reads saved data
		/// after reading the dictionary.
		/// </summary>
		public void ResetAll()
		{
			GDEDataManager.ResetToDefault(_key, spriteKeyKey);
			
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			LoadFromDict(_key, data);
		}
	}
}
