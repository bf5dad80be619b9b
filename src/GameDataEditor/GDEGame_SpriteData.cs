/*
 * Stores the thirteen string fields of a sprite lookup item and keeps them in step with
 * GDEDataManager. LoadFromDict copies each field from the item's default dictionary, then calls
 * LoadFromSavedData, which reads a saved value for every field under the item key, an underscore
 * and the field key. Each setter writes its field back only when the value changes. Each Reset_
 * method restores one field's default and re-reads it, and ResetAll restores all thirteen before
 * reloading. Nothing in this class picks which language pair applies; callers read the field they
 * need.
 */
using UnityEngine;
using System.Collections.Generic;

namespace GameDataEditor
{
	/// <summary>
	/// Where a sprite is found: a Resources path, a sheet and a sprite name, and a sheet and sprite
	/// name for each language (kr, jp, en, ge, fr).
	/// Values load from the item's defaults, then saved values; each setter saves under
	/// "&lt;key&gt;_&lt;field&gt;".
	/// </summary>
	public class GDEGame_SpriteData : IGDEData
	{
		public GDEGame_SpriteData() { _key = string.Empty; }
		public GDEGame_SpriteData(string key) { _key = key; }
		
		#region Keys
		/// <summary>
		/// Each key must match the field's entry name in the item's data and also forms the suffix
		/// of its saved-value key, so renaming one leaves values saved under the old name unread.
		/// </summary>
		private static string pathKey = "path";
		private static string sheetNameKey = "sheetName";
		private static string spriteNameKey = "spriteName";
		private static string sheetNameKrKey = "sheetNameKr";
		private static string spriteNameKrKey = "spriteNameKr";
		private static string sheetNameJpKey = "sheetNameJp";
		private static string spriteNameJpKey = "spriteNameJp";
		private static string sheetNameEnKey = "sheetNameEn";
		private static string spriteNameEnKey = "spriteNameEn";
		private static string sheetNameGeKey = "sheetNameGe";
		private static string spriteNameGeKey = "spriteNameGe";
		private static string sheetNameFrKey = "sheetNameFr";
		private static string spriteNameFrKey = "spriteNameFr";
		#endregion
		
		#region Members
		/// <summary>
		/// Backing fields hold the loaded values; LoadFromDict, LoadFromSavedData and the Reset
		/// methods assign them directly, bypassing the setters, so loading never triggers a save.
		/// </summary>
		private string _path;
		private string _sheetName;
		private string _spriteName;
		private string _sheetNameKr;
		private string _spriteNameKr;
		private string _sheetNameJp;
		private string _spriteNameJp;
		private string _sheetNameEn;
		private string _spriteNameEn;
		private string _sheetNameGe;
		private string _spriteNameGe;
		private string _sheetNameFr;
		private string _spriteNameFr;

		public string path
		{
			get { return _path; }
			set
			{
				// Example: with item key "icon_sword", a new path is saved under
				// "icon_sword_path"; assigning the same value twice saves once.
				if (_path != value)
				{
					_path = value;
					GDEDataManager.SetString(_key + "_" + pathKey, _path);
				}
			}
		}

		public string sheetName
		{
			get { return _sheetName; }
			set
			{
				if (_sheetName != value)
				{
					_sheetName = value;
					GDEDataManager.SetString(_key + "_" + sheetNameKey, _sheetName);
				}
			}
		}

		public string spriteName
		{
			get { return _spriteName; }
			set
			{
				if (_spriteName != value)
				{
					_spriteName = value;
					GDEDataManager.SetString(_key + "_" + spriteNameKey, _spriteName);
				}
			}
		}

		/// <summary>
		/// The language properties follow the same pattern as the base sheet and sprite names, and
		/// each has its own saved key, so changing spriteNameKr leaves spriteName and the other
		/// languages untouched.
		/// </summary>
		public string sheetNameKr
		{
			get { return _sheetNameKr; }
			set
			{
				if (_sheetNameKr != value)
				{
					_sheetNameKr = value;
					GDEDataManager.SetString(_key + "_" + sheetNameKrKey, _sheetNameKr);
				}
			}
		}

		public string spriteNameKr
		{
			get { return _spriteNameKr; }
			set
			{
				if (_spriteNameKr != value)
				{
					_spriteNameKr = value;
					GDEDataManager.SetString(_key + "_" + spriteNameKrKey, _spriteNameKr);
				}
			}
		}

		public string sheetNameJp
		{
			get { return _sheetNameJp; }
			set
			{
				if (_sheetNameJp != value)
				{
					_sheetNameJp = value;
					GDEDataManager.SetString(_key + "_" + sheetNameJpKey, _sheetNameJp);
				}
			}
		}

		public string spriteNameJp
		{
			get { return _spriteNameJp; }
			set
			{
				if (_spriteNameJp != value)
				{
					_spriteNameJp = value;
					GDEDataManager.SetString(_key + "_" + spriteNameJpKey, _spriteNameJp);
				}
			}
		}

		public string sheetNameEn
		{
			get { return _sheetNameEn; }
			set
			{
				if (_sheetNameEn != value)
				{
					_sheetNameEn = value;
					GDEDataManager.SetString(_key + "_" + sheetNameEnKey, _sheetNameEn);
				}
			}
		}

		public string spriteNameEn
		{
			get { return _spriteNameEn; }
			set
			{
				if (_spriteNameEn != value)
				{
					_spriteNameEn = value;
					GDEDataManager.SetString(_key + "_" + spriteNameEnKey, _spriteNameEn);
				}
			}
		}

		public string sheetNameGe
		{
			get { return _sheetNameGe; }
			set
			{
				if (_sheetNameGe != value)
				{
					_sheetNameGe = value;
					GDEDataManager.SetString(_key + "_" + sheetNameGeKey, _sheetNameGe);
				}
			}
		}

		public string spriteNameGe
		{
			get { return _spriteNameGe; }
			set
			{
				if (_spriteNameGe != value)
				{
					_spriteNameGe = value;
					GDEDataManager.SetString(_key + "_" + spriteNameGeKey, _spriteNameGe);
				}
			}
		}

		public string sheetNameFr
		{
			get { return _sheetNameFr; }
			set
			{
				if (_sheetNameFr != value)
				{
					_sheetNameFr = value;
					GDEDataManager.SetString(_key + "_" + sheetNameFrKey, _sheetNameFr);
				}
			}
		}

		public string spriteNameFr
		{
			get { return _spriteNameFr; }
			set
			{
				if (_spriteNameFr != value)
				{
					_spriteNameFr = value;
					GDEDataManager.SetString(_key + "_" + spriteNameFrKey, _spriteNameFr);
				}
			}
		}
		#endregion

		public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
		{
			_key = dataKey;

			// No dictionary: defaults are skipped and only saved values are applied, over whatever
			// the fields held before.
			if (dict == null)
			{
				LoadFromSavedData(dataKey);
				return;
			}

			// This pass covers all thirteen fields in the order of the keys above; a new field
			// needs a line here, in LoadFromSavedData, a Reset method and in ResetAll.
			dict.TryGetString(pathKey, out _path);
			dict.TryGetString(sheetNameKey, out _sheetName);
			dict.TryGetString(spriteNameKey, out _spriteName);
			dict.TryGetString(sheetNameKrKey, out _sheetNameKr);
			dict.TryGetString(spriteNameKrKey, out _spriteNameKr);
			dict.TryGetString(sheetNameJpKey, out _sheetNameJp);
			dict.TryGetString(spriteNameJpKey, out _spriteNameJp);
			dict.TryGetString(sheetNameEnKey, out _sheetNameEn);
			dict.TryGetString(spriteNameEnKey, out _spriteNameEn);
			dict.TryGetString(sheetNameGeKey, out _sheetNameGe);
			dict.TryGetString(spriteNameGeKey, out _spriteNameGe);
			dict.TryGetString(sheetNameFrKey, out _sheetNameFr);
			dict.TryGetString(spriteNameFrKey, out _spriteNameFr);

			LoadFromSavedData(dataKey);
		}

		public override void LoadFromSavedData(string dataKey)
		{
			// Setting _key here as well lets this method be called on its own, as the
			// null-dictionary branch above does, and still read the right keys.
			_key = dataKey;
			
			_path = GDEDataManager.GetString(_key + "_" + pathKey, _path);
			_sheetName = GDEDataManager.GetString(_key + "_" + sheetNameKey, _sheetName);
			_spriteName = GDEDataManager.GetString(_key + "_" + spriteNameKey, _spriteName);
			_sheetNameKr = GDEDataManager.GetString(_key + "_" + sheetNameKrKey, _sheetNameKr);
			_spriteNameKr = GDEDataManager.GetString(_key + "_" + spriteNameKrKey, _spriteNameKr);
			_sheetNameJp = GDEDataManager.GetString(_key + "_" + sheetNameJpKey, _sheetNameJp);
			_spriteNameJp = GDEDataManager.GetString(_key + "_" + spriteNameJpKey, _spriteNameJp);
			_sheetNameEn = GDEDataManager.GetString(_key + "_" + sheetNameEnKey, _sheetNameEn);
			_spriteNameEn = GDEDataManager.GetString(_key + "_" + spriteNameEnKey, _spriteNameEn);
			_sheetNameGe = GDEDataManager.GetString(_key + "_" + sheetNameGeKey, _sheetNameGe);
			_spriteNameGe = GDEDataManager.GetString(_key + "_" + spriteNameGeKey, _spriteNameGe);
			_sheetNameFr = GDEDataManager.GetString(_key + "_" + sheetNameFrKey, _sheetNameFr);
			_spriteNameFr = GDEDataManager.GetString(_key + "_" + spriteNameFrKey, _spriteNameFr);
		}

		/// <summary>
		/// Resets one stored field to the item's default, then fetches the item dictionary again
		/// and re-reads only that field; the other twelve keep their current values, saved or not.
		/// </summary>
		public void Reset_path()
		{
			GDEDataManager.ResetToDefault(_key, pathKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetString(pathKey, out _path);
		}

		public void Reset_sheetName()
		{
			GDEDataManager.ResetToDefault(_key, sheetNameKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetString(sheetNameKey, out _sheetName);
		}

		public void Reset_spriteName()
		{
			GDEDataManager.ResetToDefault(_key, spriteNameKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetString(spriteNameKey, out _spriteName);
		}

		public void Reset_sheetNameKr()
		{
			GDEDataManager.ResetToDefault(_key, sheetNameKrKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetString(sheetNameKrKey, out _sheetNameKr);
		}

		public void Reset_spriteNameKr()
		{
			GDEDataManager.ResetToDefault(_key, spriteNameKrKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetString(spriteNameKrKey, out _spriteNameKr);
		}

		public void Reset_sheetNameJp()
		{
			GDEDataManager.ResetToDefault(_key, sheetNameJpKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetString(sheetNameJpKey, out _sheetNameJp);
		}

		public void Reset_spriteNameJp()
		{
			GDEDataManager.ResetToDefault(_key, spriteNameJpKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetString(spriteNameJpKey, out _spriteNameJp);
		}

		public void Reset_sheetNameEn()
		{
			GDEDataManager.ResetToDefault(_key, sheetNameEnKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetString(sheetNameEnKey, out _sheetNameEn);
		}

		public void Reset_spriteNameEn()
		{
			GDEDataManager.ResetToDefault(_key, spriteNameEnKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetString(spriteNameEnKey, out _spriteNameEn);
		}

		public void Reset_sheetNameGe()
		{
			GDEDataManager.ResetToDefault(_key, sheetNameGeKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetString(sheetNameGeKey, out _sheetNameGe);
		}

		public void Reset_spriteNameGe()
		{
			GDEDataManager.ResetToDefault(_key, spriteNameGeKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetString(spriteNameGeKey, out _spriteNameGe);
		}

		public void Reset_sheetNameFr()
		{
			GDEDataManager.ResetToDefault(_key, sheetNameFrKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetString(sheetNameFrKey, out _sheetNameFr);
		}

		public void Reset_spriteNameFr()
		{
			GDEDataManager.ResetToDefault(_key, spriteNameFrKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetString(spriteNameFrKey, out _spriteNameFr);
		}

		/// <summary>
		/// Every field's stored value is reset first and only then reloaded, so the single
		/// LoadFromDict call at the end sees defaults for all thirteen.
		/// </summary>
		public void ResetAll()
		{
			GDEDataManager.ResetToDefault(_key, pathKey);
			GDEDataManager.ResetToDefault(_key, sheetNameKey);
			GDEDataManager.ResetToDefault(_key, spriteNameKey);
			GDEDataManager.ResetToDefault(_key, sheetNameKrKey);
			GDEDataManager.ResetToDefault(_key, spriteNameKrKey);
			GDEDataManager.ResetToDefault(_key, sheetNameJpKey);
			GDEDataManager.ResetToDefault(_key, spriteNameJpKey);
			GDEDataManager.ResetToDefault(_key, sheetNameEnKey);
			GDEDataManager.ResetToDefault(_key, spriteNameEnKey);
			GDEDataManager.ResetToDefault(_key, sheetNameGeKey);
			GDEDataManager.ResetToDefault(_key, spriteNameGeKey);
			GDEDataManager.ResetToDefault(_key, sheetNameFrKey);
			GDEDataManager.ResetToDefault(_key, spriteNameFrKey);
			
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			LoadFromDict(_key, data);
		}
	}
}
