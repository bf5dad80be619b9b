/*
 * Holds a single string field and keeps it in step with GDEDataManager under the key formed from
 * the record key, an underscore and "LoadingMessage". LoadFromDict reads the record dictionary and
 * then the manager entry, and the setter writes only when the text changes.
 */
using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;

namespace GameDataEditor
{
    public class GDEGame_LoadingMessageData : IGDEData
    {
        public GDEGame_LoadingMessageData()
        {
            _key = string.Empty;
        }

        public GDEGame_LoadingMessageData(string key)
        {
            _key = key;
        }

        #region Keys

        private static string LoadingMessageKey = "LoadingMessage";

        #endregion

        #region Members

        private string _LoadingMessage;

        #endregion

        #region Accessors

        public string LoadingMessage
        {
            get
            {
                return _LoadingMessage;
            }
            set
            {
                // For record key "m1" the write goes to "m1_LoadingMessage"; an equal string
                // causes no write.
                if (_LoadingMessage != value)
                {
                    _LoadingMessage = value;
                    GDEDataManager.SetString(_key + "_" + LoadingMessageKey, _LoadingMessage);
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

            dict.TryGetString(LoadingMessageKey, out _LoadingMessage);

            // Must follow the dictionary read so GetString receives that value as its second
            // argument.
            LoadFromSavedData(dataKey);
        }

        public override void LoadFromSavedData(string dataKey)
        {
            _key = dataKey;

            _LoadingMessage = (GDEDataManager.GetString(_key + "_" + LoadingMessageKey, _LoadingMessage));
        }

        #region Reset

        /// <summary>
        /// After the manager restores the default, the field takes whatever the record dictionary
        /// holds.
        /// </summary>
        public void Reset_LoadingMessage()
        {
            GDEDataManager.ResetToDefault(_key, LoadingMessageKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetString(LoadingMessageKey, out _LoadingMessage);
        }

        /// <summary>
        /// Unlike Reset_LoadingMessage, this reloads via LoadFromDict, so the manager's entry is
        /// read again after the dictionary.
        /// </summary>
        public void ResetAll()
        {
            GDEDataManager.ResetToDefault(_key, LoadingMessageKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            LoadFromDict(_key, dict);
        }

        #endregion
    }
}
