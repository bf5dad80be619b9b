/*
 * Holds five parallel string lists keyed kr, jp, en, ge and fr, exposed as public fields rather
 * than properties. Changes to a list are not sent anywhere until the matching Set_ method passes
 * the whole list to GDEDataManager.SetStringList under the record key, an underscore and the field
 * key. Loading and resetting follow the same dictionary-then-manager sequence as the single-value
 * records, and each load replaces the list reference.
 */
using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;

namespace GameDataEditor
{
    public class GDEGame_LocalizedTextListData : IGDEData
    {
        public GDEGame_LocalizedTextListData()
        {
            _key = string.Empty;
        }

        public GDEGame_LocalizedTextListData(string key)
        {
            _key = key;
        }

        #region Keys

        private static string krKey = "kr";
        private static string jpKey = "jp";
        private static string enKey = "en";
        private static string geKey = "ge";
        private static string frKey = "fr";

        #endregion

        #region Members

        /// <summary>
        /// Callers may add to, remove from or replace these lists directly; such edits bypass the
        /// manager until a Set_ call.
        /// </summary>
        public List<string> kr;
        public List<string> jp;
        public List<string> en;
        public List<string> ge;
        public List<string> fr;

        #endregion

        #region Setters

        /// <summary>
        /// Sends the current kr list with no change check, so each call writes even if nothing
        /// differs; the other four Set_ methods do the same for their lists.
        /// </summary>
        public void Set_kr()
        {
            GDEDataManager.SetStringList(_key + "_" + krKey, kr);
        }

        public void Set_jp()
        {
            GDEDataManager.SetStringList(_key + "_" + jpKey, jp);
        }

        public void Set_en()
        {
            GDEDataManager.SetStringList(_key + "_" + enKey, en);
        }

        public void Set_ge()
        {
            GDEDataManager.SetStringList(_key + "_" + geKey, ge);
        }

        public void Set_fr()
        {
            GDEDataManager.SetStringList(_key + "_" + frKey, fr);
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

            // The out argument replaces each list reference, so a list a caller obtained earlier
            // is no longer the one held in the field.
            dict.TryGetStringList(krKey, out kr);
            dict.TryGetStringList(jpKey, out jp);
            dict.TryGetStringList(enKey, out en);
            dict.TryGetStringList(geKey, out ge);
            dict.TryGetStringList(frKey, out fr);

            LoadFromSavedData(dataKey);
        }

        /// <summary>
        /// Sets _key before building the five composite keys, such as "t7_kr".
        /// </summary>
        public override void LoadFromSavedData(string dataKey)
        {
            _key = dataKey;

            // GetStringList receives the list just read from the dictionary, and its result
            // becomes the field.
            kr = (GDEDataManager.GetStringList(_key + "_" + krKey, kr));
            jp = (GDEDataManager.GetStringList(_key + "_" + jpKey, jp));
            en = (GDEDataManager.GetStringList(_key + "_" + enKey, en));
            ge = (GDEDataManager.GetStringList(_key + "_" + geKey, ge));
            fr = (GDEDataManager.GetStringList(_key + "_" + frKey, fr));
        }

        #region Reset

        /// <summary>
        /// After the manager restores kr, the field is replaced by the dictionary's list; edits
        /// made through the old reference no longer affect kr.
        /// </summary>
        public void Reset_kr()
        {
            GDEDataManager.ResetToDefault(_key, krKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetStringList(krKey, out kr);
        }

        public void Reset_jp()
        {
            GDEDataManager.ResetToDefault(_key, jpKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetStringList(jpKey, out jp);
        }

        public void Reset_en()
        {
            GDEDataManager.ResetToDefault(_key, enKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetStringList(enKey, out en);
        }

        public void Reset_ge()
        {
            GDEDataManager.ResetToDefault(_key, geKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetStringList(geKey, out ge);
        }

        public void Reset_fr()
        {
            GDEDataManager.ResetToDefault(_key, frKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetStringList(frKey, out fr);
        }

        /// <summary>
        /// Resets all five lists and reloads them through LoadFromDict, replacing every list
        /// reference.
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
            LoadFromDict(_key, dict);
        }

        #endregion
    }
}
