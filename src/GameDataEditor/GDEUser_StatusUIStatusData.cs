/*
 * Holds one record's bool and string, identified by a record key, and writes each change to
 * GDEDataManager under the name key + "_" + field, so key "hero" stores "hero_unlocked".
 * LoadFromDict takes values from a dictionary and then overlays any saved ones. The reset methods
 * restore defaults in the manager, then read them back through Get.
 */
using System.Collections.Generic;
using GameDataEditor;


namespace GameDataEditor
{
	public class GDEUser_StatusUIStatusData : IGDEData
	{
		public GDEUser_StatusUIStatusData()
		{
			_key = string.Empty;
		}
	
		public GDEUser_StatusUIStatusData( string key )
		{
			_key = key;
		}
	
		private bool _unlocked;
		private string _characterName;
		
		
		
		public bool unlocked
		{
			get { return _unlocked; }
			set
			{
				// Only a real change is saved, so assigning the current value makes no SetBool
				// call.
				if ( _unlocked != value )
				{
					_unlocked = value;
					GDEDataManager.SetBool( _key + "_" + unlockedKey, _unlocked );
				}
			}
		}
		public string characterName
		{
			get { return _characterName; }
			set
			{
				if ( _characterName != value )
				{
					_characterName = value;
					GDEDataManager.SetString( _key + "_" + characterNameKey, _characterName );
				}
			}
		}
		
		#region GDE Data
		
		
		// Fields
		static string unlockedKey = "unlocked";
		static string characterNameKey = "characterName";
		
		/// <summary>
		/// Loads from dictionary.
		/// </summary>
		/// <param name="dataKey">Data key.</param>
		/// <param name="dict">Dictionary where data comes from.</param>
		public override void LoadFromDict( string dataKey, Dictionary<string,object> dict )
		{
			this._key = dataKey;
			// With no dictionary, only saved data is read, and the current field values serve as
			// fallbacks.
			if ( dict == null )
			{
				this.LoadFromSavedData( dataKey );
				return;
			}
			dict.TryGetBool( unlockedKey, 		out _unlocked );
			dict.TryGetString( characterNameKey, 		out _characterName );
			// Runs after the dictionary reads because the dictionary values become the defaults
			// for GetBool and GetString, so saved values take precedence.
			this.LoadFromSavedData( dataKey );
		}
		
		/// <summary>
		/// This will set all values to the last saved data by user.
		/// </summary>
		/// <param name="dataKey">Data key.</param>
		public override void LoadFromSavedData( string dataKey )
		{
			_key = dataKey;
			_unlocked 		= GDEDataManager.GetBool( _key + "_" + unlockedKey, _unlocked );
			_characterName 		= GDEDataManager.GetString( _key + "_" + characterNameKey, _characterName );
		}
		
		/// <summary>
		/// Reset to default value defined in GDE Tool
		/// </summary>
		public void Reset_unlocked()
		{
			GDEDataManager.ResetToDefault( this._key, unlockedKey );
			Dictionary<string, object> dict = null;
			GDEDataManager.Get( _key, out dict );
			// Writes the backing field directly rather than through the setter, so the restored
			// default is not saved again.
			dict.TryGetBool( unlockedKey, out _unlocked );
		}
		
		public void Reset_characterName()
		{
			GDEDataManager.ResetToDefault( this._key, characterNameKey );
			Dictionary<string, object> dict = null;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetString( characterNameKey, out _characterName );
		}
		
		/// <summary>
		///	Reset all values to default
		/// </summary>
		public void ResetAll()
		{
			GDEDataManager.ResetToDefault( this._key, characterNameKey );
			GDEDataManager.ResetToDefault( this._key, unlockedKey );
			Dictionary<string, object> dict = null;
			GDEDataManager.Get( _key, out dict );
			// Reloads both fields from the default dictionary, then lets saved data overlay them.
			this.LoadFromDict( _key, dict );
		}
		
		#endregion
		
	}
}
