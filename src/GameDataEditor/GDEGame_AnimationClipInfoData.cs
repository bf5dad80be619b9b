/*
 * Holds one animation clip's settings (clip name, direction type, loop type and default duration)
 * as a data item backed by GDEDataManager. LoadFromDict fills the fields from the item's default
 * dictionary and then hands off to LoadFromSavedData, so a value saved for the item wins over its
 * default. For an item key of "walk", for example, the loop setting is read and written as
 * "walk_loopType". The item key in _key must be set, by the key constructor or a load call, before
 * any setter or Reset method is used.
 */
using UnityEngine;
using System.Collections.Generic;

namespace GameDataEditor
{
	/// <summary>
	/// How an animation clip plays: its direction type, loop type and default duration.
	/// Values load from the item's defaults, then saved values; each setter saves under
	/// "&lt;key&gt;_&lt;field&gt;".
	/// </summary>
	public class GDEGame_AnimationClipInfoData : IGDEData
	{
		public GDEGame_AnimationClipInfoData() { _key = string.Empty; }
		public GDEGame_AnimationClipInfoData(string key) { _key = key; }
		
		#region Keys
		/// <summary>
		/// Field keys serve twice: as entry names in the item's default dictionary and as the
		/// suffix of each saved-value key.
		/// </summary>
		private static string clipNameKey = "clipName";
		private static string directionTypeKey = "directionType";
		private static string loopTypeKey = "loopType";
		private static string defaultDurationKey = "defaultDuration";
		#endregion
		
		#region Members
		private string _clipName;
		private string _directionType;
		private string _loopType;
		private float _defaultDuration;

		public string clipName
		{
			get { return _clipName; }
			set
			{
				// Only a changed value is written, so assigning the same string again causes no
				// save; string != compares contents, not references.
				if (_clipName != value)
				{
					_clipName = value;
					GDEDataManager.SetString(_key + "_" + clipNameKey, _clipName);
				}
			}
		}

		public string directionType
		{
			get { return _directionType; }
			set
			{
				if (_directionType != value)
				{
					_directionType = value;
					GDEDataManager.SetString(_key + "_" + directionTypeKey, _directionType);
				}
			}
		}

		public string loopType
		{
			get { return _loopType; }
			set
			{
				if (_loopType != value)
				{
					_loopType = value;
					GDEDataManager.SetString(_key + "_" + loopTypeKey, _loopType);
				}
			}
		}

		public float defaultDuration
		{
			get { return _defaultDuration; }
			set
			{
				// Exact float comparison: any difference, even a tiny rounding one, triggers a
				// save.
				if (_defaultDuration != value)
				{
					_defaultDuration = value;
					GDEDataManager.SetFloat(_key + "_" + defaultDurationKey, _defaultDuration);
				}
			}
		}
		#endregion

		public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
		{
			_key = dataKey;

			// With no default dictionary the fields keep whatever they held before, and only saved
			// values can replace them.
			if (dict == null)
			{
				LoadFromSavedData(dataKey);
				return;
			}

			dict.TryGetString(clipNameKey, out _clipName);
			dict.TryGetString(directionTypeKey, out _directionType);
			dict.TryGetString(loopTypeKey, out _loopType);
			dict.TryGetFloat(defaultDurationKey, out _defaultDuration);

			LoadFromSavedData(dataKey);
		}

		public override void LoadFromSavedData(string dataKey)
		{
			_key = dataKey;
			
			// Each field's current value is passed as the second argument, the value kept when
			// nothing is saved under that key.
			_clipName = GDEDataManager.GetString(_key + "_" + clipNameKey, _clipName);
			_directionType = GDEDataManager.GetString(_key + "_" + directionTypeKey, _directionType);
			_loopType = GDEDataManager.GetString(_key + "_" + loopTypeKey, _loopType);
			_defaultDuration = GDEDataManager.GetFloat(_key + "_" + defaultDurationKey, _defaultDuration);
		}

		public void Reset_clipName()
		{
			// The stored value is reset before the item dictionary is fetched again, so the field
			// re-read on the last line reflects the reset.
			GDEDataManager.ResetToDefault(_key, clipNameKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetString(clipNameKey, out _clipName);
		}

		public void Reset_directionType()
		{
			GDEDataManager.ResetToDefault(_key, directionTypeKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetString(directionTypeKey, out _directionType);
		}

		public void Reset_loopType()
		{
			GDEDataManager.ResetToDefault(_key, loopTypeKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetString(loopTypeKey, out _loopType);
		}

		public void Reset_defaultDuration()
		{
			GDEDataManager.ResetToDefault(_key, defaultDurationKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetFloat(defaultDurationKey, out _defaultDuration);
		}

		public void ResetAll()
		{
			GDEDataManager.ResetToDefault(_key, clipNameKey);
			GDEDataManager.ResetToDefault(_key, directionTypeKey);
			GDEDataManager.ResetToDefault(_key, loopTypeKey);
			GDEDataManager.ResetToDefault(_key, defaultDurationKey);
			
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			// LoadFromDict also runs LoadFromSavedData, so all four fields are refreshed in one
			// pass after the resets above.
			LoadFromDict(_key, data);
		}
	}
}
