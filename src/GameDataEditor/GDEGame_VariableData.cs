/*
 * Holds one integer list for a game data record, reading defaults from a record dictionary and
 * saved values from GDEDataManager under the composite key "<record key>_questNumToRateAppList";
 * reset methods restore defaults and then read the list back.
 */
using UnityEngine;
using GameDataEditor;
using System.Collections.Generic;

namespace GameDataEditor
{
	public class GDEGame_VariableData : IGDEData
	{
		public List<int> questNumToRateAppList;

		public GDEGame_VariableData() : base()
		{ 
			_key = string.Empty;
		}

		public GDEGame_VariableData(string key) : base()
		{
			_key = key;
		}  

		private static string questNumToRateAppListKey = "questNumToRateAppList";
		public void Set_questNumToRateAppList()
		{
			// With key "Game" the list is written under "Game_questNumToRateAppList".
			GDEDataManager.SetIntList(_key + "_" + questNumToRateAppListKey, this.questNumToRateAppList);
		}

		public override void LoadFromDict(string dataKey, Dictionary<string, object> dict) 
		{
			_key = dataKey;
			if(dict == null)
			{
				LoadFromSavedData(dataKey);
				return;
			}
			
			dict.TryGetIntList(questNumToRateAppListKey, out questNumToRateAppList);

			// Runs after the dictionary read, so a saved list can replace the dictionary value.
			LoadFromSavedData(dataKey);
		}

		public override void LoadFromSavedData(string dataKey)
		{
			_key = dataKey;

			// The current list goes in as the second argument, so the dictionary value reaches
			// this lookup.
			questNumToRateAppList = GDEDataManager.GetIntList(_key + "_" + questNumToRateAppListKey, questNumToRateAppList);
		}

		public void Reset_questNumToRateAppList()
		{
			GDEDataManager.ResetToDefault(_key, questNumToRateAppListKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			// Reads the list from the record's dictionary, not from saved data.
			dict.TryGetIntList(questNumToRateAppListKey, out questNumToRateAppList);
		}

		public void ResetAll()
		{
			GDEDataManager.ResetToDefault(_key, questNumToRateAppListKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			LoadFromDict(_key, dict);
		}
	} // End of GDEGame_VariableData
} // End of namespace
