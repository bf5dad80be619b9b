/*
 * Holds two string fields for one keyed record: a character to change and the character it depends
 * on. Each change is mirrored into GDEDataManager. LoadFromDict fills the fields from an import
 * dictionary and then overlays saved values. LoadFromSavedData reads only the saved values.
 * Setters write under a composite key made of the record key, an underscore and the field's JSON
 * key. The reset methods restore defaults in GDEDataManager and then re-read the field from the
 * dictionary it returns for the record key.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
namespace GameDataEditor
{
	public class GDEGame_TextureSwitchDependencyData : IGDEData
	{
		public GDEGame_TextureSwitchDependencyData()
		{
			_key = string.Empty;
		}
		
		public GDEGame_TextureSwitchDependencyData( string key )
		{
			_key = key;
		}
		
		#region Variables
		string _characterToChange;
		string _dependentCharacter;
		
		#endregion
		#region JSON Keys
		/// <summary>
		/// These names serve both as keys in the import dictionary and as the suffix of each
		/// saved-data key.
		/// </summary>
		static string characterToChangeKey = "characterToChange";
		static string dependentCharacterKey = "dependentCharacter";
		
		#endregion
		public string characterToChange
		{
			get { return _characterToChange; }
			set { 
					// A value is stored only when it differs, so assigning the same string makes
					// no GDEDataManager call.
					if(_characterToChange != value)
					{
						_characterToChange = value;
						GDEDataManager.SetString( _key + "_" + characterToChangeKey, _characterToChange );
					}
				}
		}
		
		public string dependentCharacter
		{
			get { return _dependentCharacter; }
			set { 
					if(_dependentCharacter != value)
					{
						_dependentCharacter = value;
						GDEDataManager.SetString( _key + "_" + dependentCharacterKey, _dependentCharacter );
					}
				}
		}

		public override void LoadFromDict( string dataKey, Dictionary< string, object > dict )
		{
			_key = dataKey;
			// With no dictionary, only saved data is read, and fields with no saved entry keep
			// their current values.
			if( dict == null )
			{		
				LoadFromSavedData( dataKey );
				return;
			}
			
			// properties
			dict.TryGetString( characterToChangeKey, out _characterToChange );
			dict.TryGetString( dependentCharacterKey, out _dependentCharacter );
			
			// Load any saved data if one exists to override any data in the import file
			LoadFromSavedData( dataKey );
		}
		
		/// <summary>
		/// Each field's current value is the fallback passed to GetString, so a field with no saved
		/// entry stays unchanged. For record key "a", the entry read is "a_characterToChange".
		/// </summary>
		public override void LoadFromSavedData( string dataKey )
		{
			_key = dataKey;
			// properties
			_characterToChange = GDEDataManager.GetString( _key + "_" + characterToChangeKey, _characterToChange );
			_dependentCharacter = GDEDataManager.GetString( _key + "_" + dependentCharacterKey, _dependentCharacter );
			
		}
		
		/// <summary>
		/// Only this field is reset; dependentCharacter keeps its value.
		/// </summary>
		public void Reset_characterToChange()
		{
			GDEDataManager.ResetToDefault( _key, characterToChangeKey );
			Dictionary< string, object > pDict = null;
			GDEDataManager.Get( _key, out pDict );
			pDict.TryGetString( characterToChangeKey, out _characterToChange );
		}
		
		public void Reset_dependentCharacter()
		{
			GDEDataManager.ResetToDefault( _key, dependentCharacterKey );
			Dictionary< string, object > pDict = null;
			GDEDataManager.Get( _key, out pDict );
			pDict.TryGetString( dependentCharacterKey, out _dependentCharacter );
		}
		
		/// <summary>
		/// Restores both defaults and then reloads through LoadFromDict, which applies saved values
		/// again after reading the dictionary.
		/// </summary>
		public void ResetAll()
		{

			GDEDataManager.ResetToDefault( _key, characterToChangeKey );
			GDEDataManager.ResetToDefault( _key, dependentCharacterKey );
			Dictionary< string, object > pDict = null;
			GDEDataManager.Get( _key, out pDict );
			LoadFromDict( _key, pDict );
		}	
	}
}
