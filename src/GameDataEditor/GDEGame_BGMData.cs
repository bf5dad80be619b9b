/*
 * Holds a background-music item with two strings, a play point and a sound name, stored through
 * GDEDataManager under the item's key. Loading takes the dictionary defaults first and saved
 * per-field values second. Setters save each change at once, and the Reset methods restore a
 * default and re-read it from the item dictionary.
 */
using UnityEngine;
using System.Collections.Generic;

namespace GameDataEditor
{
	/// <summary>
	/// Field music: the sound file played at a play point.
	/// Values load from the item's defaults, then saved values; each setter saves under
	/// "&lt;key&gt;_&lt;field&gt;".
	/// </summary>
	public class GDEGame_BGMData : IGDEData
	{
		public GDEGame_BGMData() { _key = string.Empty; }
		public GDEGame_BGMData(string key) { _key = key; }
		
		#region Keys
		private static string playPointKey = "playPoint";
		private static string soundNameKey = "soundName";
		#endregion
		
		#region Members
		private string _playPoint;
		private string _soundName;

		public string playPoint
		{
			get { return _playPoint; }
			set
			{
				// Only a changed value is saved; for an item key of "town" the play point goes
				// under "town_playPoint".
				if (_playPoint != value)
				{
					_playPoint = value;
					GDEDataManager.SetString(_key + "_" + playPointKey, _playPoint);
				}
			}
		}

		public string soundName
		{
			get { return _soundName; }
			set
			{
				if (_soundName != value)
				{
					_soundName = value;
					GDEDataManager.SetString(_key + "_" + soundNameKey, _soundName);
				}
			}
		}
		#endregion

		public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
		{
			_key = dataKey;

			// A null dictionary skips the default step, leaving both fields as they were before
			// the saved values are read.
			if (dict == null)
			{
				LoadFromSavedData(dataKey);
				return;
			}

			dict.TryGetString(playPointKey, out _playPoint);
			dict.TryGetString(soundNameKey, out _soundName);

			LoadFromSavedData(dataKey);
		}

		public override void LoadFromSavedData(string dataKey)
		{
			_key = dataKey;
			
			_playPoint = GDEDataManager.GetString(_key + "_" + playPointKey, _playPoint);
			_soundName = GDEDataManager.GetString(_key + "_" + soundNameKey, _soundName);
		}

		public void Reset_playPoint()
		{
			GDEDataManager.ResetToDefault(_key, playPointKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetString(playPointKey, out _playPoint);
		}

		public void Reset_soundName()
		{
			GDEDataManager.ResetToDefault(_key, soundNameKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetString(soundNameKey, out _soundName);
		}

		public void ResetAll()
		{
			// Both stored values are reset before the item is reloaded, so the final LoadFromDict
			// sees the defaults.
			GDEDataManager.ResetToDefault(_key, playPointKey);
			GDEDataManager.ResetToDefault(_key, soundNameKey);
			
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			LoadFromDict(_key, data);
		}
	}
}
