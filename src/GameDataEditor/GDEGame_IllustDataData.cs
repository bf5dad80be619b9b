/*
 * Holds one record of nine fields (three bools, two ints and four strings) and keeps each field in
 * step with GDEDataManager under a composite key made of the record key, an underscore and the
 * field's key name. LoadFromDict first copies values from a record dictionary, then
 * LoadFromSavedData asks the manager for each composite key and hands it the field's current
 * value, so the two steps must run in that order. Property setters write through to the manager
 * only when the value changes. The Reset methods ask the manager to restore a field's default and
 * then re-read that field from the record's dictionary.
 */
using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;

namespace GameDataEditor
{
    public class GDEGame_IllustDataData : IGDEData
    {
        /// <summary>
        /// Leaves the record key empty, so a key must be supplied through LoadFromDict or
        /// LoadFromSavedData before the setters and resets address the intended entries.
        /// </summary>
        public GDEGame_IllustDataData()
        {
            _key = string.Empty;
        }

        /// <summary>
        /// Sets only the record key; the fields keep their type defaults until one of the load
        /// methods runs.
        /// </summary>
        public GDEGame_IllustDataData(string key)
        {
            _key = key;
        }

        #region Keys

        /// <summary>
        /// These names serve as keys inside a record's dictionary and as suffixes of the composite
        /// keys passed to GDEDataManager; changing one changes which stored entry that field reads
        /// and writes.
        /// </summary>
        private static string unlockedKey = "unlocked";
        private static string isOriginalStoryKey = "isOriginalStory";
        private static string isMainIllustKey = "isMainIllust";
        private static string eventNumberKey = "eventNumber";
        private static string eventNumberJpKey = "eventNumberJp";
        private static string illustFileNameKeyKey = "illustFileNameKey";
        private static string illustThumbnailNameKeyKey = "illustThumbnailNameKey";
        private static string directionSequenceKey = "directionSequence";
        private static string captionKeyKey = "captionKey";

        #endregion

        #region Members

        /// <summary>
        /// Cached field values, filled by the load and reset methods and returned as is by the
        /// getters.
        /// </summary>
        private bool _unlocked;
        private bool _isOriginalStory;
        private bool _isMainIllust;
        private int _eventNumber;
        private int _eventNumberJp;
        private string _illustFileNameKey;
        private string _illustThumbnailNameKey;
        private string _directionSequence;
        private string _captionKey;

        #endregion

        #region Accessors

        public bool unlocked
        {
            get
            {
                return _unlocked;
            }
            set
            {
                // Skips the manager call when the value is unchanged, so assigning the same value
                // twice writes only once.
                if (_unlocked != value)
                {
                    _unlocked = value;
                    // For a record key of "illust01" the composite key is "illust01_unlocked";
                    // every setter and the saved-data loader build their keys the same way.
                    GDEDataManager.SetBool(_key + "_" + unlockedKey, _unlocked);
                }
            }
        }

        public bool isOriginalStory
        {
            get
            {
                return _isOriginalStory;
            }
            set
            {
                if (_isOriginalStory != value)
                {
                    _isOriginalStory = value;
                    GDEDataManager.SetBool(_key + "_" + isOriginalStoryKey, _isOriginalStory);
                }
            }
        }

        public bool isMainIllust
        {
            get
            {
                return _isMainIllust;
            }
            set
            {
                if (_isMainIllust != value)
                {
                    _isMainIllust = value;
                    GDEDataManager.SetBool(_key + "_" + isMainIllustKey, _isMainIllust);
                }
            }
        }

        public int eventNumber
        {
            get
            {
                return _eventNumber;
            }
            set
            {
                if (_eventNumber != value)
                {
                    _eventNumber = value;
                    GDEDataManager.SetInt(_key + "_" + eventNumberKey, _eventNumber);
                }
            }
        }

        public int eventNumberJp
        {
            get
            {
                return _eventNumberJp;
            }
            set
            {
                if (_eventNumberJp != value)
                {
                    _eventNumberJp = value;
                    GDEDataManager.SetInt(_key + "_" + eventNumberJpKey, _eventNumberJp);
                }
            }
        }

        public string illustFileNameKey
        {
            get
            {
                return _illustFileNameKey;
            }
            set
            {
                // Strings compare by value here, so a new string with the same text writes
                // nothing, while a change between null and text does reach SetString.
                if (_illustFileNameKey != value)
                {
                    _illustFileNameKey = value;
                    GDEDataManager.SetString(_key + "_" + illustFileNameKeyKey, _illustFileNameKey);
                }
            }
        }

        public string illustThumbnailNameKey
        {
            get
            {
                return _illustThumbnailNameKey;
            }
            set
            {
                if (_illustThumbnailNameKey != value)
                {
                    _illustThumbnailNameKey = value;
                    GDEDataManager.SetString(_key + "_" + illustThumbnailNameKeyKey, _illustThumbnailNameKey);
                }
            }
        }

        public string directionSequence
        {
            get
            {
                return _directionSequence;
            }
            set
            {
                if (_directionSequence != value)
                {
                    _directionSequence = value;
                    GDEDataManager.SetString(_key + "_" + directionSequenceKey, _directionSequence);
                }
            }
        }

        public string captionKey
        {
            get
            {
                return _captionKey;
            }
            set
            {
                if (_captionKey != value)
                {
                    _captionKey = value;
                    GDEDataManager.SetString(_key + "_" + captionKeyKey, _captionKey);
                }
            }
        }

        #endregion

        /// <summary>
        /// Fills the fields from a record dictionary, then hands them to LoadFromSavedData, with
        /// _key set first so both steps address the same record.
        /// </summary>
        public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
        {
            _key = dataKey;
            // With no dictionary the fields keep their current values and only the saved-data step
            // runs.
            if (dict == null)
            {
                LoadFromSavedData(dataKey);
                return;
            }

            // Each field is an out argument, so the call assigns it whenever it returns, even if
            // the key is absent from the dictionary.
            dict.TryGetBool(unlockedKey, out _unlocked);
            dict.TryGetBool(isOriginalStoryKey, out _isOriginalStory);
            dict.TryGetBool(isMainIllustKey, out _isMainIllust);
            dict.TryGetInt(eventNumberKey, out _eventNumber);
            dict.TryGetInt(eventNumberJpKey, out _eventNumberJp);
            dict.TryGetString(illustFileNameKeyKey, out _illustFileNameKey);
            dict.TryGetString(illustThumbnailNameKeyKey, out _illustThumbnailNameKey);
            dict.TryGetString(directionSequenceKey, out _directionSequence);
            dict.TryGetString(captionKeyKey, out _captionKey);

            // Runs after the dictionary reads so each GDEDataManager lookup receives the
            // dictionary value as its second argument; reversing the order would let the
            // dictionary overwrite what the manager returns.
            LoadFromSavedData(dataKey);
        }

        /// <summary>
        /// Re-keys the record and replaces each field with what GDEDataManager returns for its
        /// composite key, passing the field's current value as the second argument of each call.
        /// </summary>
        public override void LoadFromSavedData(string dataKey)
        {
            _key = dataKey;

            _unlocked = (GDEDataManager.GetBool(_key + "_" + unlockedKey, _unlocked));
            _isOriginalStory = (GDEDataManager.GetBool(_key + "_" + isOriginalStoryKey, _isOriginalStory));
            _isMainIllust = (GDEDataManager.GetBool(_key + "_" + isMainIllustKey, _isMainIllust));
            _eventNumber = (GDEDataManager.GetInt(_key + "_" + eventNumberKey, _eventNumber));
            _eventNumberJp = (GDEDataManager.GetInt(_key + "_" + eventNumberJpKey, _eventNumberJp));
            _illustFileNameKey = (GDEDataManager.GetString(_key + "_" + illustFileNameKeyKey, _illustFileNameKey));
            _illustThumbnailNameKey = (GDEDataManager.GetString(_key + "_" + illustThumbnailNameKeyKey, _illustThumbnailNameKey));
            _directionSequence = (GDEDataManager.GetString(_key + "_" + directionSequenceKey, _directionSequence));
            _captionKey = (GDEDataManager.GetString(_key + "_" + captionKeyKey, _captionKey));
        }

        #region Reset

        /// <summary>
        /// Asks the manager to restore this one field for the record, fetches the record's
        /// dictionary and re-reads only this field from it; unlike ResetAll it does not go through
        /// LoadFromSavedData afterwards.
        /// </summary>
        public void Reset_unlocked()
        {
            GDEDataManager.ResetToDefault(_key, unlockedKey);
            Dictionary<string, object> dict;
            // Uses the key set by the constructor or the last load; the other Reset methods follow
            // the same three steps with their own field key.
            GDEDataManager.Get(_key, out dict);
            dict.TryGetBool(unlockedKey, out _unlocked);
        }

        public void Reset_isOriginalStory()
        {
            GDEDataManager.ResetToDefault(_key, isOriginalStoryKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetBool(isOriginalStoryKey, out _isOriginalStory);
        }

        public void Reset_isMainIllust()
        {
            GDEDataManager.ResetToDefault(_key, isMainIllustKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetBool(isMainIllustKey, out _isMainIllust);
        }

        public void Reset_eventNumber()
        {
            GDEDataManager.ResetToDefault(_key, eventNumberKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(eventNumberKey, out _eventNumber);
        }

        public void Reset_eventNumberJp()
        {
            GDEDataManager.ResetToDefault(_key, eventNumberJpKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(eventNumberJpKey, out _eventNumberJp);
        }

        public void Reset_illustFileNameKey()
        {
            GDEDataManager.ResetToDefault(_key, illustFileNameKeyKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetString(illustFileNameKeyKey, out _illustFileNameKey);
        }

        public void Reset_illustThumbnailNameKey()
        {
            GDEDataManager.ResetToDefault(_key, illustThumbnailNameKeyKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetString(illustThumbnailNameKeyKey, out _illustThumbnailNameKey);
        }

        public void Reset_directionSequence()
        {
            GDEDataManager.ResetToDefault(_key, directionSequenceKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetString(directionSequenceKey, out _directionSequence);
        }

        public void Reset_captionKey()
        {
            GDEDataManager.ResetToDefault(_key, captionKeyKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetString(captionKeyKey, out _captionKey);
        }

        /// <summary>
        /// Restores all nine fields with one ResetToDefault call each, then reloads the whole
        /// record through LoadFromDict, which also runs LoadFromSavedData.
        /// </summary>
        public void ResetAll()
        {
            GDEDataManager.ResetToDefault(_key, illustFileNameKeyKey);
            GDEDataManager.ResetToDefault(_key, illustThumbnailNameKeyKey);
            GDEDataManager.ResetToDefault(_key, directionSequenceKey);
            GDEDataManager.ResetToDefault(_key, captionKeyKey);
            GDEDataManager.ResetToDefault(_key, unlockedKey);
            GDEDataManager.ResetToDefault(_key, eventNumberKey);
            GDEDataManager.ResetToDefault(_key, eventNumberJpKey);
            GDEDataManager.ResetToDefault(_key, isOriginalStoryKey);
            GDEDataManager.ResetToDefault(_key, isMainIllustKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            // If Get leaves dict null, LoadFromDict falls back to LoadFromSavedData alone.
            LoadFromDict(_key, dict);
        }

        #endregion
    }
}
