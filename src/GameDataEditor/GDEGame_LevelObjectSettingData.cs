/*
 * Holds a record of three string fields and mirrors each one in GDEDataManager under a composite
 * key made of the record key, an underscore and the field name. Loading reads a dictionary first
 * and then the manager's entries, setters write only on change, and the reset methods restore
 * defaults through the manager before re-reading the dictionary.
 */
using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;

namespace GameDataEditor
{
    public class GDEGame_LevelObjectSettingData : IGDEData
    {
        public GDEGame_LevelObjectSettingData()
        {
            _key = string.Empty;
        }

        public GDEGame_LevelObjectSettingData(string key)
        {
            _key = key;
        }

        #region Keys

        /// <summary>
        /// Keys inside the record dictionary and suffixes of the manager keys; for example, record
        /// "lvl_a" gives "lvl_a_pos".
        /// </summary>
        private static string conditionKey = "condition";
        private static string posKey = "pos";
        private static string actionKey = "action";

        #endregion

        #region Members

        private string _condition;
        private string _pos;
        private string _action;

        #endregion

        #region Accessors

        public string condition
        {
            get
            {
                return _condition;
            }
            set
            {
                // No manager call when the text is unchanged; strings compare by value.
                if (_condition != value)
                {
                    _condition = value;
                    GDEDataManager.SetString(_key + "_" + conditionKey, _condition);
                }
            }
        }

        public string pos
        {
            get
            {
                return _pos;
            }
            set
            {
                if (_pos != value)
                {
                    _pos = value;
                    GDEDataManager.SetString(_key + "_" + posKey, _pos);
                }
            }
        }

        public string action
        {
            get
            {
                return _action;
            }
            set
            {
                if (_action != value)
                {
                    _action = value;
                    GDEDataManager.SetString(_key + "_" + actionKey, _action);
                }
            }
        }

        #endregion

        /// <summary>
        /// Dictionary values are read before LoadFromSavedData so they reach each GetString call as
        /// its second argument; a null dictionary skips straight to that step.
        /// </summary>
        public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
        {
            _key = dataKey;
            if (dict == null)
            {
                LoadFromSavedData(dataKey);
                return;
            }

            // These are out arguments, so each field is assigned by the call even when its key is
            // missing.
            dict.TryGetString(conditionKey, out _condition);
            dict.TryGetString(posKey, out _pos);
            dict.TryGetString(actionKey, out _action);

            LoadFromSavedData(dataKey);
        }

        public override void LoadFromSavedData(string dataKey)
        {
            _key = dataKey;

            // The field's current value, possibly just read from the dictionary, is passed in, and
            // the returned value replaces it.
            _condition = (GDEDataManager.GetString(_key + "_" + conditionKey, _condition));
            _pos = (GDEDataManager.GetString(_key + "_" + posKey, _pos));
            _action = (GDEDataManager.GetString(_key + "_" + actionKey, _action));
        }

        #region Reset

        /// <summary>
        /// Restores one field's default in the manager and re-reads only that field from the record
        /// dictionary.
        /// </summary>
        public void Reset_condition()
        {
            GDEDataManager.ResetToDefault(_key, conditionKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetString(conditionKey, out _condition);
        }

        public void Reset_pos()
        {
            GDEDataManager.ResetToDefault(_key, posKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetString(posKey, out _pos);
        }

        public void Reset_action()
        {
            GDEDataManager.ResetToDefault(_key, actionKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetString(actionKey, out _action);
        }

        /// <summary>
        /// Resets all three fields, then reloads everything through LoadFromDict, which also
        /// applies the manager's entries.
        /// </summary>
        public void ResetAll()
        {
            GDEDataManager.ResetToDefault(_key, conditionKey);
            GDEDataManager.ResetToDefault(_key, posKey);
            GDEDataManager.ResetToDefault(_key, actionKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            LoadFromDict(_key, dict);
        }

        #endregion
    }
}
