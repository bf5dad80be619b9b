/*
 * Holds one field-info record of five strings (fieldName, backgroundImage, defaultPlayPoint,
 * alterPlayPoint and alterPlayCondition) and keeps it in step with GDEDataManager's store. Loading
 * copies values from the record's data dictionary and then overlays any values saved under the
 * record key, so saved values take precedence. Every setter persists a changed value immediately
 * under the record key, an underscore and the field's key name. The Reset methods ask the manager
 * to restore defaults and then re-read the affected fields from the record's freshly fetched
 * dictionary.
 */
using UnityEngine;
using System.Collections.Generic;

namespace GameDataEditor
{
	public class GDEGame_FieldInfoData : IGDEData
	{
		public GDEGame_FieldInfoData() { _key = string.Empty; }
		public GDEGame_FieldInfoData(string key) { _key = key; }
		
		#region Keys
		/// <summary>
		/// These names are both the dictionary keys and the suffixes of saved-data names. Renaming
		/// one means values saved under the old composed name are no longer read.
		/// </summary>
		private static string fieldNameKey = "fieldName";
		private static string backgroundImageKey = "backgroundImage";
		private static string defaultPlayPointKey = "defaultPlayPoint";
		private static string alterPlayPointKey = "alterPlayPoint";
		private static string alterPlayConditionKey = "alterPlayCondition";
		#endregion
		
		#region Members
		private string _fieldName;
		private string _backgroundImage;
		private string _defaultPlayPoint;
		private string _alterPlayPoint;
		private string _alterPlayCondition;

		public string fieldName
		{
			get { return _fieldName; }
			set
			{
				if (_fieldName != value)
				{
					_fieldName = value;
					// Example: with key "forest", a changed value is written under
					// "forest_fieldName". Assigning the same string again writes nothing.
					GDEDataManager.SetString(_key + "_" + fieldNameKey, _fieldName);
				}
			}
		}

		public string backgroundImage
		{
			get { return _backgroundImage; }
			set
			{
				if (_backgroundImage != value)
				{
					_backgroundImage = value;
					GDEDataManager.SetString(_key + "_" + backgroundImageKey, _backgroundImage);
				}
			}
		}

		public string defaultPlayPoint
		{
			get { return _defaultPlayPoint; }
			set
			{
				if (_defaultPlayPoint != value)
				{
					_defaultPlayPoint = value;
					GDEDataManager.SetString(_key + "_" + defaultPlayPointKey, _defaultPlayPoint);
				}
			}
		}

		public string alterPlayPoint
		{
			get { return _alterPlayPoint; }
			set
			{
				if (_alterPlayPoint != value)
				{
					_alterPlayPoint = value;
					GDEDataManager.SetString(_key + "_" + alterPlayPointKey, _alterPlayPoint);
				}
			}
		}

		public string alterPlayCondition
		{
			get { return _alterPlayCondition; }
			set
			{
				if (_alterPlayCondition != value)
				{
					_alterPlayCondition = value;
					GDEDataManager.SetString(_key + "_" + alterPlayConditionKey, _alterPlayCondition);
				}
			}
		}
		#endregion
		/// <summary>
		/// A null dictionary skips the copy, so the saved-data read starts from the fields'
		/// previous values rather than from dictionary defaults.
		/// </summary>
		public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
		{
			_key = dataKey;

			if (dict == null)
			{
				LoadFromSavedData(dataKey);
				return;
			}

			dict.TryGetString(fieldNameKey, out _fieldName);
			dict.TryGetString(backgroundImageKey, out _backgroundImage);
			dict.TryGetString(defaultPlayPointKey, out _defaultPlayPoint);
			dict.TryGetString(alterPlayPointKey, out _alterPlayPoint);
			dict.TryGetString(alterPlayConditionKey, out _alterPlayCondition);

			// Must follow the dictionary reads, because LoadFromSavedData uses the current field
			// values as the defaults for its lookups.
			LoadFromSavedData(dataKey);
				
		}

		/// <summary>
		/// Reassigns _key before building any names, so calling this with a different key rebinds
		/// the object to that record.
		/// </summary>
		public override void LoadFromSavedData(string dataKey)
		{
			_key = dataKey;
			
			_fieldName = GDEDataManager.GetString(_key + "_" + fieldNameKey, _fieldName);
			_backgroundImage = GDEDataManager.GetString(_key + "_" + backgroundImageKey, _backgroundImage);
			_defaultPlayPoint = GDEDataManager.GetString(_key + "_" + defaultPlayPointKey, _defaultPlayPoint);
			_alterPlayPoint = GDEDataManager.GetString(_key + "_" + alterPlayPointKey, _alterPlayPoint);
			_alterPlayCondition = GDEDataManager.GetString(_key + "_" + alterPlayConditionKey, _alterPlayCondition);

		}

		/// <summary>
		/// Re-reads only this field after the manager resets it, writing the backing field directly
		/// so no setter write follows. The other four fields keep their in-memory values.
		/// </summary>
		public void Reset_fieldName()
		{
			GDEDataManager.ResetToDefault(_key, fieldNameKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetString(fieldNameKey, out _fieldName);
		}

		public void Reset_backgroundImage()
		{
			GDEDataManager.ResetToDefault(_key, backgroundImageKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetString(backgroundImageKey, out _backgroundImage);
		}

		public void Reset_defaultPlayPoint()
		{
			GDEDataManager.ResetToDefault(_key, defaultPlayPointKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetString(defaultPlayPointKey, out _defaultPlayPoint);
		}

		public void Reset_alterPlayPoint()
		{
			GDEDataManager.ResetToDefault(_key, alterPlayPointKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetString(alterPlayPointKey, out _alterPlayPoint);
		}

		public void Reset_alterPlayCondition()
		{
			GDEDataManager.ResetToDefault(_key, alterPlayConditionKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetString(alterPlayConditionKey, out _alterPlayCondition);
		}

		/// <summary>
		/// Resets all five fields and then reloads them through LoadFromDict, which also re-reads
		/// saved data after the dictionary, or reads saved data alone when the dictionary is null.
		/// </summary>
		public void ResetAll()
		{
			GDEDataManager.ResetToDefault(_key, fieldNameKey);
			GDEDataManager.ResetToDefault(_key, backgroundImageKey);
			GDEDataManager.ResetToDefault(_key, defaultPlayPointKey);
			GDEDataManager.ResetToDefault(_key, alterPlayPointKey);
			GDEDataManager.ResetToDefault(_key, alterPlayConditionKey);
			
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			LoadFromDict(_key, data);
		}
	}
}
