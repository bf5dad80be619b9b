/*
 * Holds one text in five parallel string fields keyed kr, jp, en, ge and fr, each mirrored in
 * GDEDataManager under the record key, an underscore and the field key. LoadFromDict fills all
 * five from a record dictionary and then lets LoadFromSavedData pass each one to the manager as
 * its second argument, so the order of those steps matters. Setters write through only on change,
 * and the reset methods ask the manager to restore defaults before re-reading the dictionary.
 */
using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;

namespace GameDataEditor
{
    public class GDEGame_LocalizedTextData : IGDEData
    {
        /// <summary>
        /// Leaves the record key empty until a load method assigns one.
        /// </summary>
        public GDEGame_LocalizedTextData()
        {
            _key = string.Empty;
        }

        public GDEGame_LocalizedTextData(string key)
        {
            _key = key;
        }

        #region Keys

        /// <summary>
        /// The same short names serve as dictionary keys and manager key suffixes; record "t7" and
        /// field fr map to "t7_fr".
        /// </summary>
        private static string krKey = "kr";
        private static string jpKey = "jp";
        private static string enKey = "en";
        private static string geKey = "ge";
        private static string frKey = "fr";

        #endregion

        #region Members

        /// <summary>
        /// Nothing ties the five fields together; each is loaded, set and reset on its own.
        /// </summary>
        private string _kr;
        private string _jp;
        private string _en;
        private string _ge;
        private string _fr;

        #endregion

        #region Accessors

        public string kr
        {
            get
            {
                return _kr;
            }
            set
            {
                // Uses value comparison, so assigning the same text skips SetString; each field's
                // setter follows this pattern with its own key.
                if (_kr != value)
                {
                    _kr = value;
                    GDEDataManager.SetString(_key + "_" + krKey, _kr);
                }
            }
        }

        public string jp
        {
            get
            {
                return _jp;
            }
            set
            {
                if (_jp != value)
                {
                    _jp = value;
                    GDEDataManager.SetString(_key + "_" + jpKey, _jp);
                }
            }
        }

        public string en
        {
            get
            {
                return _en;
            }
            set
            {
                if (_en != value)
                {
                    _en = value;
                    GDEDataManager.SetString(_key + "_" + enKey, _en);
                }
            }
        }

        public string ge
        {
            get
            {
                return _ge;
            }
            set
            {
                if (_ge != value)
                {
                    _ge = value;
                    GDEDataManager.SetString(_key + "_" + geKey, _ge);
                }
            }
        }

        public string fr
        {
            get
            {
                return _fr;
            }
            set
            {
                if (_fr != value)
                {
                    _fr = value;
                    GDEDataManager.SetString(_key + "_" + frKey, _fr);
                }
            }
        }

        #endregion

        /// <summary>
        /// A null dictionary leaves all five fields as they were and only queries the manager.
        /// </summary>
        public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
        {
            _key = dataKey;
            if (dict == null)
            {
                LoadFromSavedData(dataKey);
                return;
            }

            // These are out arguments, so every field is assigned by these calls whether or not
            // its key exists.
            dict.TryGetString(krKey, out _kr);
            dict.TryGetString(jpKey, out _jp);
            dict.TryGetString(enKey, out _en);
            dict.TryGetString(geKey, out _ge);
            dict.TryGetString(frKey, out _fr);

            LoadFromSavedData(dataKey);
        }

        /// <summary>
        /// Also sets _key, so calling it with a different key re-targets the record; the current
        /// field values go to GetString as the second argument.
        /// </summary>
        public override void LoadFromSavedData(string dataKey)
        {
            _key = dataKey;

            _kr = (GDEDataManager.GetString(_key + "_" + krKey, _kr));
            _jp = (GDEDataManager.GetString(_key + "_" + jpKey, _jp));
            _en = (GDEDataManager.GetString(_key + "_" + enKey, _en));
            _ge = (GDEDataManager.GetString(_key + "_" + geKey, _ge));
            _fr = (GDEDataManager.GetString(_key + "_" + frKey, _fr));
        }

        #region Reset

        /// <summary>
        /// Restores kr in the manager, then re-reads just kr from the record dictionary without
        /// consulting LoadFromSavedData.
        /// </summary>
        public void Reset_kr()
        {
            GDEDataManager.ResetToDefault(_key, krKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetString(krKey, out _kr);
        }

        public void Reset_jp()
        {
            GDEDataManager.ResetToDefault(_key, jpKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetString(jpKey, out _jp);
        }

        public void Reset_en()
        {
            GDEDataManager.ResetToDefault(_key, enKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetString(enKey, out _en);
        }

        public void Reset_ge()
        {
            GDEDataManager.ResetToDefault(_key, geKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetString(geKey, out _ge);
        }

        public void Reset_fr()
        {
            GDEDataManager.ResetToDefault(_key, frKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetString(frKey, out _fr);
        }

        /// <summary>
        /// Resets all five language keys, then reloads every field through LoadFromDict, which ends
        /// in LoadFromSavedData.
        /// </summary>
        public void ResetAll()
        {
            GDEDataManager.ResetToDefault(_key, krKey);
            GDEDataManager.ResetToDefault(_key, jpKey);
            GDEDataManager.ResetToDefault(_key, enKey);
            GDEDataManager.ResetToDefault(_key, geKey);
            GDEDataManager.ResetToDefault(_key, frKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            // A null dictionary here leads LoadFromDict to read the manager entries only.
            LoadFromDict(_key, dict);
        }

        #endregion
    }
}
