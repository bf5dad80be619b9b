/*
 * Keeps the user record's three settings in memory and mirrors each change into GDEDataManager's
 * saved store, keyed by _key plus the field name. Loading reads the item's dictionary and then
 * lets saved values override it. Each Reset_ method clears one saved value and re-reads that
 * field, and ResetAll clears all three before reloading through LoadFromDict.
 */
using UnityEngine;
using System.Collections.Generic;

namespace GameDataEditor
{
	/// <summary>
	/// The user record: the chosen language, the last version that ran and the rating flag.
	/// Values load from the item's defaults, then saved values; each setter saves under
	/// "&lt;key&gt;_&lt;field&gt;".
	/// </summary>
	public class GDEUser_InfoData : IGDEData
	{
		public GDEUser_InfoData() { _key = string.Empty; }
		public GDEUser_InfoData(string key) { _key = key; }
		
		#region Keys
		private static string LanguageKey = "Language";
		private static string versionKey = "version";
		private static string didRateAppKey = "didRateApp";
		#endregion
		
		#region Members
		private string _Language;
		private string _version;
		private bool _didRateApp;

		public string Language
		{
			get { return _Language; }
			set
			{
				// Only a changed value is written, so assigning the current language or version
				// again causes no save.
				if (_Language != value)
				{
					_Language = value;
					GDEDataManager.SetString(_key + "_" + LanguageKey, _Language);
				}
			}
		}

		public string version
		{
			get { return _version; }
			set
			{
				if (_version != value)
				{
					_version = value;
					GDEDataManager.SetString(_key + "_" + versionKey, _version);
				}
			}
		}

		public bool didRateApp
		{
			get { return _didRateApp; }
			set
			{
				if (_didRateApp != value)
				{
					_didRateApp = value;
					GDEDataManager.SetBool(_key + "_" + didRateAppKey, _didRateApp);
				}
			}
		}
		#endregion

		public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
		{
			_key = dataKey;

			// Without a dictionary, the current field values act as the fallbacks for the saved
			// lookup.
			if (dict == null)
			{
				LoadFromSavedData(dataKey);
				return;
			}

			dict.TryGetString(LanguageKey, out _Language);
			dict.TryGetString(versionKey, out _version);
			dict.TryGetBool(didRateAppKey, out _didRateApp);

			// Saved values override the dictionary values just read, because each saved lookup
			// uses the field's current value as its default.
			LoadFromSavedData(dataKey);
		}

		public override void LoadFromSavedData(string dataKey)
		{
			_key = dataKey;
			
			_Language = GDEDataManager.GetString(_key + "_" + LanguageKey, _Language);
			_version = GDEDataManager.GetString(_key + "_" + versionKey, _version);
			_didRateApp = GDEDataManager.GetBool(_key + "_" + didRateAppKey, _didRateApp);
		}

		public void Reset_Language()
		{
			// Only Language is reset here; version and didRateApp keep their in-memory values.
			GDEDataManager.ResetToDefault(_key, LanguageKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetString(LanguageKey, out _Language);
		}

		public void Reset_version()
		{
			GDEDataManager.ResetToDefault(_key, versionKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetString(versionKey, out _version);
		}

		public void Reset_didRateApp()
		{
			GDEDataManager.ResetToDefault(_key, didRateAppKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetBool(didRateAppKey, out _didRateApp);
		}

		public void ResetAll()
		{
			GDEDataManager.ResetToDefault(_key, LanguageKey);
			GDEDataManager.ResetToDefault(_key, versionKey);
			GDEDataManager.ResetToDefault(_key, didRateAppKey);
			
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			LoadFromDict(_key, data);
		}
	}
}
