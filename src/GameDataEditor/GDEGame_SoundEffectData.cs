using UnityEngine;
using System.Collections.Generic;

namespace GameDataEditor
{
	/// <summary>
	/// A sound effect: its file name under Resources "SFX/". Items are keyed "SE_" plus the name.
	/// Values load from the item's defaults, then saved values; each setter saves under
	/// "&lt;key&gt;_&lt;field&gt;".
	/// </summary>
	public class GDEGame_SoundEffectData : IGDEData
	{
		public GDEGame_SoundEffectData() { _key = string.Empty; }
		public GDEGame_SoundEffectData(string key) { _key = key; }
		
		#region Keys
		private static string soundNameKey = "soundName";
		#endregion
		
		#region Members
		private string _soundName;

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

			dict.TryGetString(soundNameKey, out _soundName);

			LoadFromSavedData(dataKey);
		}

		public override void LoadFromSavedData(string dataKey)
		{
			_key = dataKey;
			
			_soundName = GDEDataManager.GetString(_key + "_" + soundNameKey, _soundName);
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
			GDEDataManager.ResetToDefault(_key, soundNameKey);
			
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			LoadFromDict(_key, data);
		}
	}
}
