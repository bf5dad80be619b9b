/*
 * Holds one dialogue illustration record of nine string fields and keeps it in step with
 * GDEDataManager's store. Loading goes through LoadFromDict, which copies values from a data
 * dictionary and then calls LoadFromSavedData, so a value saved under the record's key replaces
 * the dictionary value. Each setter writes a changed value back under a name built from the record
 * key, an underscore and the field's key name. The Reset methods have the manager restore
 * defaults, fetch the record's dictionary again and re-read the fields from it.
 */
using UnityEngine;
using System.Collections.Generic;

namespace GameDataEditor
{
	/// <summary>
	/// Each stored field pairs a static key name with a private backing field. The key name is both
	/// the lookup key in the data dictionary and the suffix of the saved-data name.
	/// </summary>
	public class GDEGame_DialogueIllustrationData : IGDEData
	{
		public GDEGame_DialogueIllustrationData() { _key = string.Empty; }
		/// <summary>
		/// The key given here prefixes every saved-data name. The parameterless constructor leaves
		/// it empty until a Load method assigns one.
		/// </summary>
		public GDEGame_DialogueIllustrationData(string key) { _key = key; }
		
		#region Keys
		/// <summary>
		/// Changing any of these names changes the composed saved-data names, so values saved under
		/// the old names are no longer looked up, and dictionary entries under the old name are no
		/// longer read.
		/// </summary>
		private static string dialogueIllustrationSpriteKeyKey = "dialogueIllustrationSpriteKey";
		private static string faceNameKey = "faceName";
		private static string faceNumKey = "faceNum";
		private static string emotionNormalSpriteKeyKey = "emotionNormalSpriteKey";
		private static string emotionJoySpriteKeyKey = "emotionJoySpriteKey";
		private static string emotionSadnessSpriteKeyKey = "emotionSadnessSpriteKey";
		private static string emotionAngerSpriteKeyKey = "emotionAngerSpriteKey";
		private static string emotionFearSpriteKeyKey = "emotionFearSpriteKey";
		private static string emotionSurpriseSpriteKeyKey = "emotionSurpriseSpriteKey";
		#endregion
		
		#region Members
		private string _dialogueIllustrationSpriteKey;
		private string _faceName;
		private string _faceNum;
		private string _emotionNormalSpriteKey;
		private string _emotionJoySpriteKey;
		private string _emotionSadnessSpriteKey;
		private string _emotionAngerSpriteKey;
		private string _emotionFearSpriteKey;
		private string _emotionSurpriseSpriteKey;

		/// <summary>
		/// Example: with key "hero", setting this writes under
		/// "hero_dialogueIllustrationSpriteKey". The inequality check compares string contents and
		/// skips the store write when the value is unchanged.
		/// </summary>
		public string dialogueIllustrationSpriteKey
		{
			get { return _dialogueIllustrationSpriteKey; }
			set
			{
				if (_dialogueIllustrationSpriteKey != value)
				{
					_dialogueIllustrationSpriteKey = value;
					GDEDataManager.SetString(_key + "_" + dialogueIllustrationSpriteKeyKey, _dialogueIllustrationSpriteKey);
				}
			}
		}

		public string faceName
		{
			get { return _faceName; }
			set
			{
				if (_faceName != value)
				{
					_faceName = value;
					GDEDataManager.SetString(_key + "_" + faceNameKey, _faceName);
				}
			}
		}

		public string faceNum
		{
			get { return _faceNum; }
			set
			{
				if (_faceNum != value)
				{
					_faceNum = value;
					GDEDataManager.SetString(_key + "_" + faceNumKey, _faceNum);
				}
			}
		}

		public string emotionNormalSpriteKey
		{
			get { return _emotionNormalSpriteKey; }
			set
			{
				if (_emotionNormalSpriteKey != value)
				{
					_emotionNormalSpriteKey = value;
					GDEDataManager.SetString(_key + "_" + emotionNormalSpriteKeyKey, _emotionNormalSpriteKey);
				}
			}
		}

		public string emotionJoySpriteKey
		{
			get { return _emotionJoySpriteKey; }
			set
			{
				if (_emotionJoySpriteKey != value)
				{
					_emotionJoySpriteKey = value;
					GDEDataManager.SetString(_key + "_" + emotionJoySpriteKeyKey, _emotionJoySpriteKey);
				}
			}
		}

		public string emotionSadnessSpriteKey
		{
			get { return _emotionSadnessSpriteKey; }
			set
			{
				if (_emotionSadnessSpriteKey != value)
				{
					_emotionSadnessSpriteKey = value;
					GDEDataManager.SetString(_key + "_" + emotionSadnessSpriteKeyKey, _emotionSadnessSpriteKey);
				}
			}
		}

		public string emotionAngerSpriteKey
		{
			get { return _emotionAngerSpriteKey; }
			set
			{
				if (_emotionAngerSpriteKey != value)
				{
					_emotionAngerSpriteKey = value;
					GDEDataManager.SetString(_key + "_" + emotionAngerSpriteKeyKey, _emotionAngerSpriteKey);
				}
			}
		}

		public string emotionFearSpriteKey
		{
			get { return _emotionFearSpriteKey; }
			set
			{
				if (_emotionFearSpriteKey != value)
				{
					_emotionFearSpriteKey = value;
					GDEDataManager.SetString(_key + "_" + emotionFearSpriteKeyKey, _emotionFearSpriteKey);
				}
			}
		}

		public string emotionSurpriseSpriteKey
		{
			get { return _emotionSurpriseSpriteKey; }
			set
			{
				if (_emotionSurpriseSpriteKey != value)
				{
					_emotionSurpriseSpriteKey = value;
					GDEDataManager.SetString(_key + "_" + emotionSurpriseSpriteKeyKey, _emotionSurpriseSpriteKey);
				}
			}
		}
		#endregion
		/// <summary>
		/// Reads dictionary values first and then overlays saved data, so the dictionary supplies
		/// defaults and saved values take precedence. A null dictionary skips the copy, and the
		/// saved-data read then starts from whatever the fields already held.
		/// </summary>
		public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
		{
			_key = dataKey;

			if (dict == null)
			{
				LoadFromSavedData(dataKey);
				return;
			}

			// Each TryGetString writes straight into a backing field and bypasses the setters, so
			// loading never writes anything back to the store.
			dict.TryGetString(dialogueIllustrationSpriteKeyKey, out _dialogueIllustrationSpriteKey);
			dict.TryGetString(faceNameKey, out _faceName);
			dict.TryGetString(faceNumKey, out _faceNum);
			dict.TryGetString(emotionNormalSpriteKeyKey, out _emotionNormalSpriteKey);
			dict.TryGetString(emotionJoySpriteKeyKey, out _emotionJoySpriteKey);
			dict.TryGetString(emotionSadnessSpriteKeyKey, out _emotionSadnessSpriteKey);
			dict.TryGetString(emotionAngerSpriteKeyKey, out _emotionAngerSpriteKey);
			dict.TryGetString(emotionFearSpriteKeyKey, out _emotionFearSpriteKey);
			dict.TryGetString(emotionSurpriseSpriteKeyKey, out _emotionSurpriseSpriteKey);

			// This call must come after the dictionary reads. LoadFromSavedData passes each
			// field's current value as the default, and those are the values just read.
			LoadFromSavedData(dataKey);
				
		}

		/// <summary>
		/// This method can also be called directly. It reassigns _key, so it can rebind the object
		/// to another record. Each GetString looks up the composed name, with the field's current
		/// value as the default argument.
		/// </summary>
		public override void LoadFromSavedData(string dataKey)
		{
			_key = dataKey;
			
			_dialogueIllustrationSpriteKey = GDEDataManager.GetString(_key + "_" + dialogueIllustrationSpriteKeyKey, _dialogueIllustrationSpriteKey);
			_faceName = GDEDataManager.GetString(_key + "_" + faceNameKey, _faceName);
			_faceNum = GDEDataManager.GetString(_key + "_" + faceNumKey, _faceNum);
			_emotionNormalSpriteKey = GDEDataManager.GetString(_key + "_" + emotionNormalSpriteKeyKey, _emotionNormalSpriteKey);
			_emotionJoySpriteKey = GDEDataManager.GetString(_key + "_" + emotionJoySpriteKeyKey, _emotionJoySpriteKey);
			_emotionSadnessSpriteKey = GDEDataManager.GetString(_key + "_" + emotionSadnessSpriteKeyKey, _emotionSadnessSpriteKey);
			_emotionAngerSpriteKey = GDEDataManager.GetString(_key + "_" + emotionAngerSpriteKeyKey, _emotionAngerSpriteKey);
			_emotionFearSpriteKey = GDEDataManager.GetString(_key + "_" + emotionFearSpriteKeyKey, _emotionFearSpriteKey);
			_emotionSurpriseSpriteKey = GDEDataManager.GetString(_key + "_" + emotionSurpriseSpriteKeyKey, _emotionSurpriseSpriteKey);

		}

		/// <summary>
		/// Restores only this field. The manager resets it, the record's dictionary is fetched
		/// again, and the field is re-read from it without going through the setter. All other
		/// fields keep their in-memory values.
		/// </summary>
		public void Reset_dialogueIllustrationSpriteKey()
		{
			GDEDataManager.ResetToDefault(_key, dialogueIllustrationSpriteKeyKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetString(dialogueIllustrationSpriteKeyKey, out _dialogueIllustrationSpriteKey);
		}

		public void Reset_faceName()
		{
			GDEDataManager.ResetToDefault(_key, faceNameKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetString(faceNameKey, out _faceName);
		}

		public void Reset_faceNum()
		{
			GDEDataManager.ResetToDefault(_key, faceNumKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetString(faceNumKey, out _faceNum);
		}

		public void Reset_emotionNormalSpriteKey()
		{
			GDEDataManager.ResetToDefault(_key, emotionNormalSpriteKeyKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetString(emotionNormalSpriteKeyKey, out _emotionNormalSpriteKey);
		}

		public void Reset_emotionJoySpriteKey()
		{
			GDEDataManager.ResetToDefault(_key, emotionJoySpriteKeyKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetString(emotionJoySpriteKeyKey, out _emotionJoySpriteKey);
		}

		public void Reset_emotionSadnessSpriteKey()
		{
			GDEDataManager.ResetToDefault(_key, emotionSadnessSpriteKeyKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetString(emotionSadnessSpriteKeyKey, out _emotionSadnessSpriteKey);
		}

		public void Reset_emotionAngerSpriteKey()
		{
			GDEDataManager.ResetToDefault(_key, emotionAngerSpriteKeyKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetString(emotionAngerSpriteKeyKey, out _emotionAngerSpriteKey);
		}

		public void Reset_emotionFearSpriteKey()
		{
			GDEDataManager.ResetToDefault(_key, emotionFearSpriteKeyKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetString(emotionFearSpriteKeyKey, out _emotionFearSpriteKey);
		}

		public void Reset_emotionSurpriseSpriteKey()
		{
			GDEDataManager.ResetToDefault(_key, emotionSurpriseSpriteKeyKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetString(emotionSurpriseSpriteKeyKey, out _emotionSurpriseSpriteKey);
		}

		/// <summary>
		/// Resets all nine fields in the store and then reloads every field through LoadFromDict.
		/// If the fetched dictionary is null, LoadFromDict falls back to reading saved data alone.
		/// </summary>
		public void ResetAll()
		{
			GDEDataManager.ResetToDefault(_key, dialogueIllustrationSpriteKeyKey);
			GDEDataManager.ResetToDefault(_key, faceNameKey);
			GDEDataManager.ResetToDefault(_key, faceNumKey);
			GDEDataManager.ResetToDefault(_key, emotionNormalSpriteKeyKey);
			GDEDataManager.ResetToDefault(_key, emotionJoySpriteKeyKey);
			GDEDataManager.ResetToDefault(_key, emotionSadnessSpriteKeyKey);
			GDEDataManager.ResetToDefault(_key, emotionAngerSpriteKeyKey);
			GDEDataManager.ResetToDefault(_key, emotionFearSpriteKeyKey);
			GDEDataManager.ResetToDefault(_key, emotionSurpriseSpriteKeyKey);
			
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			LoadFromDict(_key, data);
		}
	}
}
