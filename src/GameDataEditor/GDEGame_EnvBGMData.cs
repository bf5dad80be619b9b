/*
 * Holds environment background-music settings: a minimum and maximum loop delay as floats, and a
 * play point and sound name as strings, mirrored in GDEDataManager's store. LoadFromDict copies
 * dictionary values into the fields, and LoadFromSavedData then replaces them with saved values,
 * passing each current value as the default. Setters write changed values under the record key, an
 * underscore and the field's key name. The Reset methods restore one field from a re-fetched
 * dictionary, and ResetAll reloads all four fields.
 */
using UnityEngine;
using System.Collections.Generic;

namespace GameDataEditor
{
	public class GDEGame_EnvBGMData : IGDEData
	{
		public GDEGame_EnvBGMData() { _key = string.Empty; }
		public GDEGame_EnvBGMData(string key) { _key = key; }
		
		#region Keys
		private static string loopDelayMinKey = "loopDelayMin";
		private static string loopDelayMaxKey = "loopDelayMax";
		private static string playPointKey = "playPoint";
		private static string soundNameKey = "soundName";
		#endregion
		
		#region Members
		/// <summary>
		/// Nothing here checks that _loopDelayMin is at most _loopDelayMax. Each value is loaded
		/// and set on its own.
		/// </summary>
		private float _loopDelayMin;
		private float _loopDelayMax;
		private string _playPoint;
		private string _soundName;

		public float loopDelayMin
		{
			get { return _loopDelayMin; }
			set
			{
				// Float inequality compares exact values, so any change, however small, is written
				// to the store. Assigning NaN writes every time because NaN never equals itself.
				if (_loopDelayMin != value)
				{
					_loopDelayMin = value;
					GDEDataManager.SetFloat(_key + "_" + loopDelayMinKey, _loopDelayMin);
				}
			}
		}

		public float loopDelayMax
		{
			get { return _loopDelayMax; }
			set
			{
				if (_loopDelayMax != value)
				{
					_loopDelayMax = value;
					GDEDataManager.SetFloat(_key + "_" + loopDelayMaxKey, _loopDelayMax);
				}
			}
		}

		public string playPoint
		{
			get { return _playPoint; }
			set
			{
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

			if (dict == null)
			{
				LoadFromSavedData(dataKey);
				return;
			}

			// TryGetFloat fills the backing fields directly, so loading never triggers the
			// setters' store writes. The saved-data overlay below must run after these reads.
			dict.TryGetFloat(loopDelayMinKey, out _loopDelayMin);
			dict.TryGetFloat(loopDelayMaxKey, out _loopDelayMax);
			dict.TryGetString(playPointKey, out _playPoint);
			dict.TryGetString(soundNameKey, out _soundName);

			LoadFromSavedData(dataKey);
				
		}

		public override void LoadFromSavedData(string dataKey)
		{
			_key = dataKey;
			
			// Example: with key "rain", this reads "rain_loopDelayMin", with the dictionary value
			// just loaded as the default.
			_loopDelayMin = GDEDataManager.GetFloat(_key + "_" + loopDelayMinKey, _loopDelayMin);
			_loopDelayMax = GDEDataManager.GetFloat(_key + "_" + loopDelayMaxKey, _loopDelayMax);
			_playPoint = GDEDataManager.GetString(_key + "_" + playPointKey, _playPoint);
			_soundName = GDEDataManager.GetString(_key + "_" + soundNameKey, _soundName);

		}

		public void Reset_loopDelayMin()
		{
			GDEDataManager.ResetToDefault(_key, loopDelayMinKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetFloat(loopDelayMinKey, out _loopDelayMin);
		}

		public void Reset_loopDelayMax()
		{
			GDEDataManager.ResetToDefault(_key, loopDelayMaxKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetFloat(loopDelayMaxKey, out _loopDelayMax);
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

		/// <summary>
		/// Resets the four fields in a different order from their declarations, then reloads all of
		/// them through LoadFromDict. LoadFromDict falls back to saved data alone when the fetched
		/// dictionary is null.
		/// </summary>
		public void ResetAll()
		{
			GDEDataManager.ResetToDefault(_key, playPointKey);
			GDEDataManager.ResetToDefault(_key, soundNameKey);
			GDEDataManager.ResetToDefault(_key, loopDelayMinKey);
			GDEDataManager.ResetToDefault(_key, loopDelayMaxKey);
			
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			LoadFromDict(_key, data);
		}
	}
}
