/*
 * Keeps four status-screen strings for one character in memory and mirrors each change into
 * GDEDataManager's saved store under _key plus the field name. Values arrive in two passes:
 * LoadFromDict takes the item's dictionary values, then LoadFromSavedData overrides each with its
 * saved value, falling back to the value just read. Each Reset_ method clears one saved value and
 * re-reads only that field. ResetAll clears all four and reloads them together.
 */
using UnityEngine;
using System.Collections.Generic;

namespace GameDataEditor
{
	/// <summary>
	/// Status screen info of one playable character in one status: the portrait item, the face
	/// offset ("x,y"), the description text key and the actor name.
	/// Values load from the item's defaults, then saved values; each setter saves under
	/// "&lt;key&gt;_&lt;field&gt;".
	/// </summary>
	public class GDEUser_StatusUIInfoData : IGDEData
	{
		public GDEUser_StatusUIInfoData() { _key = string.Empty; }
		public GDEUser_StatusUIInfoData(string key) { _key = key; }
		
		#region Keys
		private static string characterNameKey = "characterName";
		private static string statusImagePathKey = "statusImagePath";
		/// <summary>
		/// The face offset is kept as one string, and this class neither parses nor checks the
		/// "x,y" form, so a malformed value is stored and returned as given.
		/// </summary>
		private static string faceOffsetKey = "faceOffset";
		private static string statusDescriptionKey = "statusDescription";
		#endregion
		
		#region Members
		private string _characterName;
		private string _statusImagePath;
		private string _faceOffset;
		private string _statusDescription;

		public string characterName
		{
			get { return _characterName; }
			set
			{
				if (_characterName != value)
				{
					_characterName = value;
					GDEDataManager.SetString(_key + "_" + characterNameKey, _characterName);
				}
			}
		}

		public string statusImagePath
		{
			get { return _statusImagePath; }
			set
			{
				if (_statusImagePath != value)
				{
					_statusImagePath = value;
					GDEDataManager.SetString(_key + "_" + statusImagePathKey, _statusImagePath);
				}
			}
		}

		public string faceOffset
		{
			get { return _faceOffset; }
			set
			{
				// Only a changed value reaches storage; assigning the same offset text again does
				// nothing.
				if (_faceOffset != value)
				{
					_faceOffset = value;
					GDEDataManager.SetString(_key + "_" + faceOffsetKey, _faceOffset);
				}
			}
		}

		public string statusDescription
		{
			get { return _statusDescription; }
			set
			{
				if (_statusDescription != value)
				{
					_statusDescription = value;
					GDEDataManager.SetString(_key + "_" + statusDescriptionKey, _statusDescription);
				}
			}
		}
		#endregion

		public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
		{
			_key = dataKey;

			// With no dictionary the fields keep their current values, which become the fallbacks
			// for the saved lookup.
			if (dict == null)
			{
				LoadFromSavedData(dataKey);
				return;
			}

			dict.TryGetString(characterNameKey, out _characterName);
			dict.TryGetString(statusImagePathKey, out _statusImagePath);
			dict.TryGetString(faceOffsetKey, out _faceOffset);
			dict.TryGetString(statusDescriptionKey, out _statusDescription);

			LoadFromSavedData(dataKey);
		}

		public override void LoadFromSavedData(string dataKey)
		{
			_key = dataKey;
			
			// Reads happen in the same order as the dictionary pass. Each call needs the field's
			// current value as its default, so the dictionary pass must come first.
			_characterName = GDEDataManager.GetString(_key + "_" + characterNameKey, _characterName);
			_statusImagePath = GDEDataManager.GetString(_key + "_" + statusImagePathKey, _statusImagePath);
			_faceOffset = GDEDataManager.GetString(_key + "_" + faceOffsetKey, _faceOffset);
			_statusDescription = GDEDataManager.GetString(_key + "_" + statusDescriptionKey, _statusDescription);
		}

		public void Reset_characterName()
		{
			GDEDataManager.ResetToDefault(_key, characterNameKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetString(characterNameKey, out _characterName);
		}

		public void Reset_statusImagePath()
		{
			GDEDataManager.ResetToDefault(_key, statusImagePathKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetString(statusImagePathKey, out _statusImagePath);
		}

		public void Reset_faceOffset()
		{
			// Once the saved offset is cleared, the field takes whatever the item's data now holds
			// for it.
			GDEDataManager.ResetToDefault(_key, faceOffsetKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetString(faceOffsetKey, out _faceOffset);
		}

		public void Reset_statusDescription()
		{
			GDEDataManager.ResetToDefault(_key, statusDescriptionKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetString(statusDescriptionKey, out _statusDescription);
		}

		public void ResetAll()
		{
			GDEDataManager.ResetToDefault(_key, characterNameKey);
			GDEDataManager.ResetToDefault(_key, statusImagePathKey);
			GDEDataManager.ResetToDefault(_key, faceOffsetKey);
			GDEDataManager.ResetToDefault(_key, statusDescriptionKey);
			
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			LoadFromDict(_key, data);
		}
	}
}
