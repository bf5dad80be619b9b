/*
 * Keeps one basket buff's two text keys in memory and mirrors each change into GDEDataManager's
 * saved store. LoadFromDict reads the item's dictionary, then LoadFromSavedData overrides each
 * field with its saved value when one exists, using the current value as the fallback. The Reset_
 * methods and ResetAll clear saved values and re-read the fields from the item's data.
 */
using UnityEngine;
using System.Collections.Generic;

namespace GameDataEditor
{
	/// <summary>
	/// One basket buff of the status screen: its name and description text keys.
	/// Values load from the item's defaults, then saved values; each setter saves under
	/// "&lt;key&gt;_&lt;field&gt;".
	/// </summary>
	public class GDEUser_StatusUIBasketData : IGDEData
	{
		public GDEUser_StatusUIBasketData() { _key = string.Empty; }
		public GDEUser_StatusUIBasketData(string key) { _key = key; }
		
		#region Keys
		private static string buffNameKey = "buffName";
		private static string buffDescriptionKey = "buffDescription";
		#endregion
		
		#region Members
		private string _buffName;
		private string _buffDescription;

		public string buffName
		{
			get { return _buffName; }
			set
			{
				// Assigning an equal string writes nothing to storage.
				if (_buffName != value)
				{
					_buffName = value;
					GDEDataManager.SetString(_key + "_" + buffNameKey, _buffName);
				}
			}
		}

		public string buffDescription
		{
			get { return _buffDescription; }
			set
			{
				if (_buffDescription != value)
				{
					_buffDescription = value;
					GDEDataManager.SetString(_key + "_" + buffDescriptionKey, _buffDescription);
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

			// These are out arguments, so the fields are overwritten by the helper's result even
			// when a key is missing.
			dict.TryGetString(buffNameKey, out _buffName);
			dict.TryGetString(buffDescriptionKey, out _buffDescription);

			LoadFromSavedData(dataKey);
		}

		public override void LoadFromSavedData(string dataKey)
		{
			_key = dataKey;
			
			_buffName = GDEDataManager.GetString(_key + "_" + buffNameKey, _buffName);
			_buffDescription = GDEDataManager.GetString(_key + "_" + buffDescriptionKey, _buffDescription);
		}

		public void Reset_buffName()
		{
			GDEDataManager.ResetToDefault(_key, buffNameKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetString(buffNameKey, out _buffName);
		}

		public void Reset_buffDescription()
		{
			GDEDataManager.ResetToDefault(_key, buffDescriptionKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetString(buffDescriptionKey, out _buffDescription);
		}

		public void ResetAll()
		{
			GDEDataManager.ResetToDefault(_key, buffNameKey);
			GDEDataManager.ResetToDefault(_key, buffDescriptionKey);
			
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			// Reloading through LoadFromDict refreshes both fields and leaves _key unchanged,
			// since the same key is passed back.
			LoadFromDict(_key, data);
		}
	}
}
