/*
 * Holds timing data for one keyed record: two floats (duration and cooltime) and three strings
 * (id, category and lastDate), kept in step with GDEDataManager. LoadFromDict fills the fields
 * from an import dictionary and then lets saved values override them. LoadFromSavedData reads only
 * the saved values. Each setter persists through SetFloat or SetString under the record key joined
 * by an underscore to the field's JSON key. The per-field reset methods restore one default and
 * re-read that field from the dictionary Get returns. ResetAll restores all five defaults and
 * reloads the fields together.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
namespace GameDataEditor
{
	public class GDEGame_TimeInfoData : IGDEData
	{
		public GDEGame_TimeInfoData()
		{
			_key = string.Empty;
		}
		
		public GDEGame_TimeInfoData( string key )
		{
			_key = key;
		}
		
		#region Variables
		float _duration;
		float _cooltime;
		string _id;
		string _category;
		string _lastDate;
		
		#endregion
		#region JSON Keys
		/// <summary>
		/// These names are both the import dictionary's keys and the suffix of every saved-data
		/// key, so renaming one changes where its value is stored.
		/// </summary>
		static string durationKey = "duration";
		static string cooltimeKey = "cooltime";
		static string idKey = "id";
		static string categoryKey = "category";
		static string lastDateKey = "lastDate";
		
		#endregion
		public float duration
		{
			get { return _duration; }
			set { 
					// Floats are compared exactly, so any difference, however small, counts as a
					// change and triggers SetFloat.
					if(_duration != value)
					{
						_duration = value;
						GDEDataManager.SetFloat( _key + "_" + durationKey, _duration );
					}
				}
		}
		
		public float cooltime
		{
			get { return _cooltime; }
			set { 
					if(_cooltime != value)
					{
						_cooltime = value;
						GDEDataManager.SetFloat( _key + "_" + cooltimeKey, _cooltime );
					}
				}
		}
		
		public string id
		{
			get { return _id; }
			set { 
					// String setters follow the same rule: an equal value skips the store call.
					if(_id != value)
					{
						_id = value;
						GDEDataManager.SetString( _key + "_" + idKey, _id );
					}
				}
		}
		
		public string category
		{
			get { return _category; }
			set { 
					if(_category != value)
					{
						_category = value;
						GDEDataManager.SetString( _key + "_" + categoryKey, _category );
					}
				}
		}
		
		public string lastDate
		{
			get { return _lastDate; }
			set { 
					if(_lastDate != value)
					{
						_lastDate = value;
						GDEDataManager.SetString( _key + "_" + lastDateKey, _lastDate );
					}
				}
		}

		public override void LoadFromDict( string dataKey, Dictionary< string, object > dict )
		{
			_key = dataKey;
			// With no dictionary, only saved data is read, and each field keeps its current value
			// where nothing is saved.
			if( dict == null )
			{		
				LoadFromSavedData( dataKey );
				return;
			}
			
			// properties
			dict.TryGetFloat( durationKey, out _duration );
			dict.TryGetFloat( cooltimeKey, out _cooltime );
			dict.TryGetString( idKey, out _id );
			dict.TryGetString( categoryKey, out _category );
			dict.TryGetString( lastDateKey, out _lastDate );
			
			// Load any saved data if one exists to override any data in the import file
			LoadFromSavedData( dataKey );
		}
		
		public override void LoadFromSavedData( string dataKey )
		{
			_key = dataKey;
			// properties
			_duration = GDEDataManager.GetFloat( _key + "_" + durationKey, _duration );
			_cooltime = GDEDataManager.GetFloat( _key + "_" + cooltimeKey, _cooltime );
			_id = GDEDataManager.GetString( _key + "_" + idKey, _id );
			_category = GDEDataManager.GetString( _key + "_" + categoryKey, _category );
			_lastDate = GDEDataManager.GetString( _key + "_" + lastDateKey, _lastDate );
			
		}
		
		/// <summary>
		/// Only duration is reset here; the other four fields keep their values.
		/// </summary>
		public void Reset_duration()
		{
			GDEDataManager.ResetToDefault( _key, durationKey );
			Dictionary< string, object > pDict = null;
			GDEDataManager.Get( _key, out pDict );
			pDict.TryGetFloat( durationKey, out _duration );
		}
		
		/// <summary>
		/// Follows the same pattern as Reset_duration, but for cooltime alone.
		/// </summary>
		public void Reset_cooltime()
		{
			GDEDataManager.ResetToDefault( _key, cooltimeKey );
			Dictionary< string, object > pDict = null;
			GDEDataManager.Get( _key, out pDict );
			pDict.TryGetFloat( cooltimeKey, out _cooltime );
		}
		
		public void Reset_id()
		{
			GDEDataManager.ResetToDefault( _key, idKey );
			Dictionary< string, object > pDict = null;
			GDEDataManager.Get( _key, out pDict );
			pDict.TryGetString( idKey, out _id );
		}
		
		public void Reset_category()
		{
			GDEDataManager.ResetToDefault( _key, categoryKey );
			Dictionary< string, object > pDict = null;
			GDEDataManager.Get( _key, out pDict );
			pDict.TryGetString( categoryKey, out _category );
		}
		
		public void Reset_lastDate()
		{
			GDEDataManager.ResetToDefault( _key, lastDateKey );
			Dictionary< string, object > pDict = null;
			GDEDataManager.Get( _key, out pDict );
			pDict.TryGetString( lastDateKey, out _lastDate );
		}
		
		/// <summary>
		/// Restores the three string defaults and then the two float defaults. It then reloads
		/// every field through LoadFromDict, which reapplies any saved values after reading the
		/// dictionary.
		/// </summary>
		public void ResetAll()
		{

			GDEDataManager.ResetToDefault( _key, idKey );
			GDEDataManager.ResetToDefault( _key, categoryKey );
			GDEDataManager.ResetToDefault( _key, lastDateKey );
			GDEDataManager.ResetToDefault( _key, durationKey );
			GDEDataManager.ResetToDefault( _key, cooltimeKey );
			Dictionary< string, object > pDict = null;
			GDEDataManager.Get( _key, out pDict );
			LoadFromDict( _key, pDict );
		}	
	}
}
