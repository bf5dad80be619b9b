/*
 * Holds one gallery entry's editable state in memory and keeps it in step with GDEDataManager's
 * saved store. The three scalar properties are saved when assigned. The two list fields are public
 * and are saved only through their Set_ methods. LoadFromDict fills the fields from the item's
 * dictionary and then lets LoadFromSavedData override them. Each Reset_ method clears one saved
 * value and re-reads that field from the item's data, and ResetAll clears all five before
 * reloading through LoadFromDict. Every storage key depends on _key, which a constructor or a load
 * sets.
 */
using UnityEngine;
using System.Collections.Generic;

namespace GameDataEditor
{
	/// <summary>
	/// One gallery entry: its name and description text keys, the new-unlock mark, and the field
	/// and object name lists (same length, paired by index) that place its gallery objects.
	/// Values load from the item's defaults, then saved values; each setter saves under
	/// "&lt;key&gt;_&lt;field&gt;".
	/// </summary>
	public class GDEUser_GalleryUIData : IGDEData
	{
		public GDEUser_GalleryUIData() { _key = string.Empty; }
		public GDEUser_GalleryUIData(string key) { _key = key; }
		
		#region Keys
		/// <summary>
		/// Each name is both the lookup key in the item's dictionary and the suffix of the saved
		/// key, so renaming one leaves values saved under the old name unread.
		/// </summary>
		private static string galleryNameKey = "galleryName";
		private static string descriptionsKey = "descriptions";
		private static string newUnlockKey = "newUnlock";
		private static string fieldNameListKey = "fieldNameList";
		private static string objectNameListKey = "objectNameList";
		#endregion
		
		#region Members
		private string _galleryName;
		private string _descriptions;
		private bool _newUnlock;
		public List<string> fieldNameList;
		public List<string> objectNameList;

		public string galleryName
		{
			get { return _galleryName; }
			set
			{
				// An equal assignment writes nothing, and strings compare by value here, so
				// setting the same text again does not touch storage.
				if (_galleryName != value)
				{
					_galleryName = value;
					GDEDataManager.SetString(_key + "_" + galleryNameKey, _galleryName);
				}
			}
		}

		public string descriptions
		{
			get { return _descriptions; }
			set
			{
				if (_descriptions != value)
				{
					_descriptions = value;
					GDEDataManager.SetString(_key + "_" + descriptionsKey, _descriptions);
				}
			}
		}

		public bool newUnlock
		{
			get { return _newUnlock; }
			set
			{
				if (_newUnlock != value)
				{
					_newUnlock = value;
					GDEDataManager.SetBool(_key + "_" + newUnlockKey, _newUnlock);
				}
			}
		}

		/// <summary>
		/// Saves the whole current list; call it after changing fieldNameList.
		/// </summary>
		public void Set_fieldNameList()
		{
			GDEDataManager.SetStringList(_key + "_" + fieldNameListKey, fieldNameList);
		}

		/// <summary>
		/// Saves the whole current list; call it after changing objectNameList.
		/// </summary>
		public void Set_objectNameList()
		{
			GDEDataManager.SetStringList(_key + "_" + objectNameListKey, objectNameList);
		}
		#endregion

		public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
		{
			_key = dataKey;

			// With no item dictionary the fields keep their current values, which then act as
			// fallbacks for the saved-data lookup.
			if (dict == null)
			{
				LoadFromSavedData(dataKey);
				return;
			}

			// These are out arguments, so each field is overwritten by whatever the helper
			// assigns, even when the key is absent.
			dict.TryGetString(galleryNameKey, out _galleryName);
			dict.TryGetString(descriptionsKey, out _descriptions);
			dict.TryGetBool(newUnlockKey, out _newUnlock);
			dict.TryGetStringList(fieldNameListKey, out fieldNameList);
			dict.TryGetStringList(objectNameListKey, out objectNameList);

			// Runs after the dictionary reads so that saved values, where present, win over the
			// item's defaults.
			LoadFromSavedData(dataKey);
		}

		public override void LoadFromSavedData(string dataKey)
		{
			_key = dataKey;
			
			// Each getter receives the current field as its fallback, which is why the dictionary
			// must be read first.
			_galleryName = GDEDataManager.GetString(_key + "_" + galleryNameKey, _galleryName);
			_descriptions = GDEDataManager.GetString(_key + "_" + descriptionsKey, _descriptions);
			_newUnlock = GDEDataManager.GetBool(_key + "_" + newUnlockKey, _newUnlock);
			// The list fields are reassigned here and in their Reset_ methods, so callers should
			// read them again rather than keep an earlier reference.
			fieldNameList = GDEDataManager.GetStringList(_key + "_" + fieldNameListKey, fieldNameList);
			objectNameList = GDEDataManager.GetStringList(_key + "_" + objectNameListKey, objectNameList);
		}

		public void Reset_galleryName()
		{
			// Clears the saved value first, then re-reads only this field from the item's data;
			// the other fields keep their in-memory values.
			GDEDataManager.ResetToDefault(_key, galleryNameKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetString(galleryNameKey, out _galleryName);
		}

		public void Reset_descriptions()
		{
			GDEDataManager.ResetToDefault(_key, descriptionsKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetString(descriptionsKey, out _descriptions);
		}

		public void Reset_newUnlock()
		{
			GDEDataManager.ResetToDefault(_key, newUnlockKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetBool(newUnlockKey, out _newUnlock);
		}

		public void Reset_fieldNameList()
		{
			GDEDataManager.ResetToDefault(_key, fieldNameListKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetStringList(fieldNameListKey, out fieldNameList);
		}

		public void Reset_objectNameList()
		{
			GDEDataManager.ResetToDefault(_key, objectNameListKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetStringList(objectNameListKey, out objectNameList);
		}

		public void ResetAll()
		{
			GDEDataManager.ResetToDefault(_key, galleryNameKey);
			GDEDataManager.ResetToDefault(_key, descriptionsKey);
			GDEDataManager.ResetToDefault(_key, newUnlockKey);
			GDEDataManager.ResetToDefault(_key, fieldNameListKey);
			GDEDataManager.ResetToDefault(_key, objectNameListKey);
			
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			LoadFromDict(_key, data);
		}
	}
}
