/*
 * Holds one texture swap row as six strings: a set name, the bone parts it applies to, and the old
 * and new atlas and texture names. This class only stores and loads the six values; nothing here
 * groups rows by name or applies a swap. Values come from the item's default dictionary first and
 * then from saved per-field values through GDEDataManager. Setters save each change at once, and
 * the Reset methods restore defaults and re-read them.
 */
using UnityEngine;
using System.Collections.Generic;

namespace GameDataEditor
{
	/// <summary>
	/// One texture swap of a character texture set: on bone "parts", the old atlas and texture
	/// are replaced with the new ones. Rows with the same name form one set.
	/// Values load from the item's defaults, then saved values; each setter saves under
	/// "&lt;key&gt;_&lt;field&gt;".
	/// </summary>
	public class GDEGame_TextureSwitchDataData : IGDEData
	{
		public GDEGame_TextureSwitchDataData() { _key = string.Empty; }
		public GDEGame_TextureSwitchDataData(string key) { _key = key; }
		
		#region Keys
		/// <summary>
		/// Each key names a field in the item's default data and is the suffix of that field's
		/// saved key, so these strings must stay matched to the data.
		/// </summary>
		private static string nameKey = "name";
		private static string partsKey = "parts";
		private static string oldAtlasNameKey = "oldAtlasName";
		private static string oldTextureKey = "oldTexture";
		private static string newAtlasNameKey = "newAtlasName";
		private static string newTextureKey = "newTexture";
		#endregion
		
		#region Members
		/// <summary>
		/// Load and Reset methods assign these fields directly, not through the setters, so reading
		/// data never writes it back.
		/// </summary>
		private string _name;
		private string _parts;
		private string _oldAtlasName;
		private string _oldTexture;
		private string _newAtlasName;
		private string _newTexture;

		public string name
		{
			get { return _name; }
			set
			{
				// Saved only when changed; for an item key of "hero_swap_1" a new name is saved
				// under "hero_swap_1_name".
				if (_name != value)
				{
					_name = value;
					GDEDataManager.SetString(_key + "_" + nameKey, _name);
				}
			}
		}

		public string parts
		{
			get { return _parts; }
			set
			{
				if (_parts != value)
				{
					_parts = value;
					GDEDataManager.SetString(_key + "_" + partsKey, _parts);
				}
			}
		}

		public string oldAtlasName
		{
			get { return _oldAtlasName; }
			set
			{
				if (_oldAtlasName != value)
				{
					_oldAtlasName = value;
					GDEDataManager.SetString(_key + "_" + oldAtlasNameKey, _oldAtlasName);
				}
			}
		}

		public string oldTexture
		{
			get { return _oldTexture; }
			set
			{
				if (_oldTexture != value)
				{
					_oldTexture = value;
					GDEDataManager.SetString(_key + "_" + oldTextureKey, _oldTexture);
				}
			}
		}

		public string newAtlasName
		{
			get { return _newAtlasName; }
			set
			{
				// The old and new atlas and texture names are separate properties, each saved
				// under its own key; changing one never updates another.
				if (_newAtlasName != value)
				{
					_newAtlasName = value;
					GDEDataManager.SetString(_key + "_" + newAtlasNameKey, _newAtlasName);
				}
			}
		}

		public string newTexture
		{
			get { return _newTexture; }
			set
			{
				if (_newTexture != value)
				{
					_newTexture = value;
					GDEDataManager.SetString(_key + "_" + newTextureKey, _newTexture);
				}
			}
		}
		#endregion

		public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
		{
			_key = dataKey;

			// A null dictionary skips the defaults, so the six fields keep earlier values unless
			// saved ones replace them.
			if (dict == null)
			{
				LoadFromSavedData(dataKey);
				return;
			}

			dict.TryGetString(nameKey, out _name);
			dict.TryGetString(partsKey, out _parts);
			dict.TryGetString(oldAtlasNameKey, out _oldAtlasName);
			dict.TryGetString(oldTextureKey, out _oldTexture);
			dict.TryGetString(newAtlasNameKey, out _newAtlasName);
			dict.TryGetString(newTextureKey, out _newTexture);

			LoadFromSavedData(dataKey);
		}

		public override void LoadFromSavedData(string dataKey)
		{
			// Assigning _key here too keeps the saved-value keys right when this method is called
			// without LoadFromDict, as in the null branch above.
			_key = dataKey;
			
			_name = GDEDataManager.GetString(_key + "_" + nameKey, _name);
			_parts = GDEDataManager.GetString(_key + "_" + partsKey, _parts);
			_oldAtlasName = GDEDataManager.GetString(_key + "_" + oldAtlasNameKey, _oldAtlasName);
			_oldTexture = GDEDataManager.GetString(_key + "_" + oldTextureKey, _oldTexture);
			_newAtlasName = GDEDataManager.GetString(_key + "_" + newAtlasNameKey, _newAtlasName);
			_newTexture = GDEDataManager.GetString(_key + "_" + newTextureKey, _newTexture);
		}

		public void Reset_name()
		{
			// The default is restored before the dictionary is fetched again, so only name is
			// re-read and the other five fields are left as they were.
			GDEDataManager.ResetToDefault(_key, nameKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetString(nameKey, out _name);
		}

		public void Reset_parts()
		{
			GDEDataManager.ResetToDefault(_key, partsKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetString(partsKey, out _parts);
		}

		public void Reset_oldAtlasName()
		{
			GDEDataManager.ResetToDefault(_key, oldAtlasNameKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetString(oldAtlasNameKey, out _oldAtlasName);
		}

		public void Reset_oldTexture()
		{
			GDEDataManager.ResetToDefault(_key, oldTextureKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetString(oldTextureKey, out _oldTexture);
		}

		public void Reset_newAtlasName()
		{
			GDEDataManager.ResetToDefault(_key, newAtlasNameKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetString(newAtlasNameKey, out _newAtlasName);
		}

		public void Reset_newTexture()
		{
			GDEDataManager.ResetToDefault(_key, newTextureKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetString(newTextureKey, out _newTexture);
		}

		public void ResetAll()
		{
			// All six stored values are reset before the single reload, so LoadFromDict then
			// refreshes every field from the defaults.
			GDEDataManager.ResetToDefault(_key, nameKey);
			GDEDataManager.ResetToDefault(_key, partsKey);
			GDEDataManager.ResetToDefault(_key, oldAtlasNameKey);
			GDEDataManager.ResetToDefault(_key, oldTextureKey);
			GDEDataManager.ResetToDefault(_key, newAtlasNameKey);
			GDEDataManager.ResetToDefault(_key, newTextureKey);
			
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			LoadFromDict(_key, data);
		}
	}
}
