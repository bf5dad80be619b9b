/*
 * Holds a record of three strings, message, comments and comments2, and mirrors them in
 * GDEDataManager under keys of the form record key, underscore, field name. LoadFromDict reads a
 * dictionary and then overlays the saved values, setters write changes back, and Reset methods
 * restore defaults and re-read them.
 */
namespace GameDataEditor
{    
	
	public class GDEGame_MinigameMessageData : IGDEData
	{
		
		#region member fields
		/// <summary>
		/// All three fields start null until a load method fills them.
		/// </summary>
		string _message;
		string _comments;
		string _comments2;
		#endregion
			
		#region constructors
		public GDEGame_MinigameMessageData()
		{
			_key = string.Empty;
		}
		
		public GDEGame_MinigameMessageData (string key)
		{
			_key = key;
		}
		#endregion
		
		#region schema-info
		/// <summary>
		/// Bare names used as dictionary keys and as persisted-key suffixes: with key "m1", message
		/// is stored under "m1_message".
		/// </summary>
		private static string messageKey = "message";
		private static string commentsKey = "comments";
		private static string comments2Key = "comments2";
		#endregion
		
		#region properties
		public string message
		{
			get 
			{
				return _message;
			}
			set 
			{
				// Writes only when the text differs by ordinal comparison; null to "" counts as a
				// change.
				if (_message != value)
				{
					_message = value;
					GDEDataManager.SetString(_key + "_" + messageKey, _message);
				}
			}
		}
		
		public string comments
		{
			get 
			{
				return _comments;
			}
			set 
			{
				if (_comments != value)
				{
					_comments = value;
					GDEDataManager.SetString(_key + "_" + commentsKey, _comments);
				}
			}
		}
		
		public string comments2
		{
			get 
			{
				return _comments2;
			}
			set 
			{
				if (_comments2 != value)
				{
					_comments2 = value;
					GDEDataManager.SetString(_key + "_" + comments2Key, _comments2);
				}
			}
		}
		#endregion

		#region load-save-methods
		/// <summary>
		/// Dictionary values are read first, then LoadFromSavedData overlays them; a null dict
		/// skips the first stage.
		/// </summary>
		public override void LoadFromDict(string dataKey, System.Collections.Generic.Dictionary<string, object> dict)
		{
			_key = dataKey;

			if (dict == null)
			{
				LoadFromSavedData(dataKey);

				return;
			}

			dict.TryGetString(messageKey, out _message);
			dict.TryGetString(commentsKey, out _comments);
			dict.TryGetString(comments2Key, out _comments2);

			LoadFromSavedData(dataKey);
		}
		
		public override void LoadFromSavedData(string dataKey)
		{
			_key = dataKey;

			_message = GDEDataManager.GetString(_key + "_" +  messageKey, _message);
			_comments = GDEDataManager.GetString(_key + "_" +  commentsKey, _comments);
			_comments2 = GDEDataManager.GetString(_key + "_" +  comments2Key, _comments2);
		}
		#endregion
		
		#region reset-methods
		/// <summary>
		/// Restores only message from the dictionary after the reset, without the saved-value
		/// overlay that LoadFromDict applies.
		/// </summary>
		public void Reset_message()
		{
			GDEDataManager.ResetToDefault( _key, messageKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(messageKey, out _message);
		}
		
		public void Reset_comments()
		{
			GDEDataManager.ResetToDefault( _key, commentsKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(commentsKey, out _comments);
		}
		
		public void Reset_comments2()
		{
			GDEDataManager.ResetToDefault( _key, comments2Key);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(comments2Key, out _comments2);
		}
		
		/// <summary>
		/// Resets the three entries, then reloads all fields through LoadFromDict, so saved values
		/// are applied again on top.
		/// </summary>
		public void ResetAll()
		{
			GDEDataManager.ResetToDefault(_key, messageKey);
			GDEDataManager.ResetToDefault(_key, commentsKey);
			GDEDataManager.ResetToDefault(_key, comments2Key);

			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			LoadFromDict(_key, dict);
		}
		#endregion
	}
}
