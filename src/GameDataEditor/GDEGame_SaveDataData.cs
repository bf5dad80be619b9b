/*
 * Keeps one entry of progress values: nine tutorial-finished flags, an ending count, a level name
 * and a player position. Every change is copied into a store reached through GDEDataManager.
 * Stored names are built as the entry key, an underscore and the field's key string, using the
 * Bool, Int, String or Vector3 call that matches the field's type. A caller sets the key through a
 * constructor or LoadFromDict. LoadFromDict first copies values from a dictionary and then reads
 * the store, so the store read comes last and gets the dictionary values passed in. Setters write
 * only on a change, and Reset methods restore one field or all twelve through GDEDataManager
 * before copying the result back.
 */
using System;
using System.Collections.Generic;
using GameDataEditor;
using UnityEngine;

namespace GameDataEditor
{
    /// <summary>
    /// The inherited _key is the prefix of every stored name used by this class. It is assigned by
    /// both constructors and by both load methods, and reads and writes go to the wrong names if it
    /// is not this entry's key.
    /// </summary>
    public class GDEGame_SaveDataData : IGDEData
    {
        /// <summary>
        /// All nine flag fields start as false, the C# default, until a load method or setter
        /// assigns them.
        /// </summary>
        private bool _isStatusUIInfoTutorialFinished;
        private bool _isStatusUIGalleryTutorialFinished;
        private bool _isBasketUITutorialFinished;
        private bool _isStoryReviewUITutorialFinished;
        private bool _isGalleryTriggerTutorialFinished;
        private bool _isQuestTriggerTutorialFinished;
        private bool _isQuestTutorialFinished;
        private bool _isStoneCompleteTutorialFinished;
        private bool _isQuestCompleteTutorialFinished;
        /// <summary>
        /// Plain int with no range check. Any value, negative included, can be set and written
        /// through SetInt.
        /// </summary>
        private int _endingCount;
        /// <summary>
        /// Null until loaded or set, because neither constructor assigns it.
        /// </summary>
        private string _currentLevelName;
        /// <summary>
        /// Vector3 is a struct, so this starts at (0, 0, 0) rather than null.
        /// </summary>
        private Vector3 _playerPosition;
        /// <summary>
        /// Leaves the key empty. A setter called before any load therefore writes under names like
        /// "_endingCount" (empty key + "_" + "endingCount").
        /// </summary>
        public GDEGame_SaveDataData()
        {
            _key = string.Empty;
        }
        /// <summary>
        /// Stores the key only; no values are read until LoadFromDict or LoadFromSavedData runs.
        /// </summary>
        public GDEGame_SaveDataData( string key )
        {
            _key = key;
        }
        /// Attribute VariableName Key cache
        private static string isStatusUIInfoTutorialFinishedKey = "isStatusUIInfoTutorialFinished";
        /// <summary>
        /// These strings are both the dictionary keys read by LoadFromDict and the Reset methods
        /// and the suffixes of the stored names. Changing one moves both lookups together. Being
        /// static, they are shared by every instance.
        /// </summary>
        private static string isStatusUIGalleryTutorialFinishedKey = "isStatusUIGalleryTutorialFinished";
        private static string isBasketUITutorialFinishedKey = "isBasketUITutorialFinished";
        private static string isStoryReviewUITutorialFinishedKey = "isStoryReviewUITutorialFinished";
        private static string isGalleryTriggerTutorialFinishedKey = "isGalleryTriggerTutorialFinished";
        private static string isQuestTriggerTutorialFinishedKey = "isQuestTriggerTutorialFinished";
        private static string isQuestTutorialFinishedKey = "isQuestTutorialFinished";
        private static string isStoneCompleteTutorialFinishedKey = "isStoneCompleteTutorialFinished";
        private static string isQuestCompleteTutorialFinishedKey = "isQuestCompleteTutorialFinished";
        /// <summary>
        /// The three non-flag keys follow the same rule: the same string is used in the dictionary
        /// and in the stored name.
        /// </summary>
        private static string endingCountKey = "endingCount";
        private static string currentLevelNameKey = "currentLevelName";
        private static string playerPositionKey = "playerPosition";
        /// <summary>
        /// Gets or sets the isStatusUIInfoTutorialFinished.
        /// </summary>
        public bool isStatusUIInfoTutorialFinished
        {
            get
            {
                return _isStatusUIInfoTutorialFinished;
            }
            set
            {
                // The guard skips the write when the flag already holds the assigned value.
                // Setting true twice writes once.
                if( _isStatusUIInfoTutorialFinished != value )
                {
                    _isStatusUIInfoTutorialFinished = value;
                    // With entry key "slot1", this writes under
                    // "slot1_isStatusUIInfoTutorialFinished".
                    GDEDataManager.SetBool( _key + "_" + isStatusUIInfoTutorialFinishedKey, _isStatusUIInfoTutorialFinished );
                }
            }
        }
        /// <summary>
        /// Gets or sets the isStatusUIGalleryTutorialFinished.
        /// </summary>
        public bool isStatusUIGalleryTutorialFinished
        {
            get
            {
                return _isStatusUIGalleryTutorialFinished;
            }
            set
            {
                // Same guard and naming as the flag above, applied to its own key string.
                if( _isStatusUIGalleryTutorialFinished != value )
                {
                    _isStatusUIGalleryTutorialFinished = value;
                    GDEDataManager.SetBool( _key + "_" + isStatusUIGalleryTutorialFinishedKey, _isStatusUIGalleryTutorialFinished );
                }
            }
        }
        /// <summary>
        /// Gets or sets the isBasketUITutorialFinished.
        /// </summary>
        public bool isBasketUITutorialFinished
        {
            get
            {
                return _isBasketUITutorialFinished;
            }
            set
            {
                if( _isBasketUITutorialFinished != value )
                {
                    _isBasketUITutorialFinished = value;
                    GDEDataManager.SetBool( _key + "_" + isBasketUITutorialFinishedKey, _isBasketUITutorialFinished );
                }
            }
        }
        /// <summary>
        /// Gets or sets the isStoryReviewUITutorialFinished.
        /// </summary>
        public bool isStoryReviewUITutorialFinished
        {
            get
            {
                return _isStoryReviewUITutorialFinished;
            }
            set
            {
                // Same change-only write. The flag is stored with SetBool under its own composed
                // name.
                if( _isStoryReviewUITutorialFinished != value )
                {
                    _isStoryReviewUITutorialFinished = value;
                    GDEDataManager.SetBool( _key + "_" + isStoryReviewUITutorialFinishedKey, _isStoryReviewUITutorialFinished );
                }
            }
        }
        /// <summary>
        /// Gets or sets the isGalleryTriggerTutorialFinished.
        /// </summary>
        public bool isGalleryTriggerTutorialFinished
        {
            get
            {
                return _isGalleryTriggerTutorialFinished;
            }
            set
            {
                if( _isGalleryTriggerTutorialFinished != value )
                {
                    _isGalleryTriggerTutorialFinished = value;
                    GDEDataManager.SetBool( _key + "_" + isGalleryTriggerTutorialFinishedKey, _isGalleryTriggerTutorialFinished );
                }
            }
        }
        /// <summary>
        /// Gets or sets the isQuestTriggerTutorialFinished.
        /// </summary>
        public bool isQuestTriggerTutorialFinished
        {
            get
            {
                return _isQuestTriggerTutorialFinished;
            }
            set
            {
                // Same pattern; only a real change from false to true or back reaches the store.
                if( _isQuestTriggerTutorialFinished != value )
                {
                    _isQuestTriggerTutorialFinished = value;
                    GDEDataManager.SetBool( _key + "_" + isQuestTriggerTutorialFinishedKey, _isQuestTriggerTutorialFinished );
                }
            }
        }
        /// <summary>
        /// Gets or sets the isQuestTutorialFinished.
        /// </summary>
        public bool isQuestTutorialFinished
        {
            get
            {
                return _isQuestTutorialFinished;
            }
            set
            {
                if( _isQuestTutorialFinished != value )
                {
                    _isQuestTutorialFinished = value;
                    GDEDataManager.SetBool( _key + "_" + isQuestTutorialFinishedKey, _isQuestTutorialFinished );
                }
            }
        }
        /// <summary>
        /// Gets or sets the isStoneCompleteTutorialFinished.
        /// </summary>
        public bool isStoneCompleteTutorialFinished
        {
            get
            {
                return _isStoneCompleteTutorialFinished;
            }
            set
            {
                // Same change-only write, under "key_isStoneCompleteTutorialFinished".
                if( _isStoneCompleteTutorialFinished != value )
                {
                    _isStoneCompleteTutorialFinished = value;
                    GDEDataManager.SetBool( _key + "_" + isStoneCompleteTutorialFinishedKey, _isStoneCompleteTutorialFinished );
                }
            }
        }
        /// <summary>
        /// Gets or sets the isQuestCompleteTutorialFinished.
        /// </summary>
        public bool isQuestCompleteTutorialFinished
        {
            get
            {
                return _isQuestCompleteTutorialFinished;
            }
            set
            {
                if( _isQuestCompleteTutorialFinished != value )
                {
                    _isQuestCompleteTutorialFinished = value;
                    GDEDataManager.SetBool( _key + "_" + isQuestCompleteTutorialFinishedKey, _isQuestCompleteTutorialFinished );
                }
            }
        }
        /// <summary>
        /// Gets or sets the endingCount.
        /// </summary>
        public int endingCount
        {
            get
            {
                return _endingCount;
            }
            set
            {
                // Integers compare exactly. Setting 3 over 3 writes nothing, while changing 3 to 4
                // calls SetInt once under a name like "slot1_endingCount".
                if( _endingCount != value )
                {
                    _endingCount = value;
                    GDEDataManager.SetInt( _key + "_" + endingCountKey, _endingCount );
                }
            }
        }
        /// <summary>
        /// Gets or sets the currentLevelName.
        /// </summary>
        public string currentLevelName
        {
            get
            {
                return _currentLevelName;
            }
            set
            {
                // String != compares contents, so an equal string writes nothing. Null and the
                // empty string count as different values, so switching between them does write.
                if( _currentLevelName != value )
                {
                    _currentLevelName = value;
                    GDEDataManager.SetString( _key + "_" + currentLevelNameKey, _currentLevelName );
                }
            }
        }
        /// <summary>
        /// Gets or sets the playerPosition.
        /// </summary>
        public Vector3 playerPosition
        {
            get
            {
                return _playerPosition;
            }
            set
            {
                // Unity's Vector3 != treats vectors closer than about 1e-5 as equal. A very small
                // move therefore updates neither the field nor the store.
                if( _playerPosition != value )
                {
                    _playerPosition = value;
                    // The whole vector is written in one SetVector3 call under a name like
                    // "slot1_playerPosition".
                    GDEDataManager.SetVector3( _key + "_" + playerPositionKey, _playerPosition );
                }
            }
        }
        /// <summary>
        /// Loads from dict.
        /// <param name="dataKey"> The unique key used to identify this data.</param>
        /// <param name="dict"> The Dictionary holding the data. If null it will load 
        /// from saved data instead.</param>
        /// </summary>
        public override void LoadFromDict( string dataKey , Dictionary< string,object > dict )
        {
            // The key is assigned before either branch because LoadFromSavedData builds every
            // stored name from it.
            _key = dataKey;
            // With a null dictionary, all twelve fields go to LoadFromSavedData holding their
            // current values, for example false, 0, null and (0, 0, 0) on a new object.
            if( dict == null )
            {
                LoadFromSavedData( dataKey );
            }
            else
            {
                // Each TryGet call passes its field as an out argument, so the language requires
                // each of the twelve fields to be assigned here. What a missing key leaves in a
                // field is up to the extension method.
                dict.TryGetBool( isStatusUIInfoTutorialFinishedKey, out _isStatusUIInfoTutorialFinished );
                dict.TryGetBool( isStatusUIGalleryTutorialFinishedKey, out _isStatusUIGalleryTutorialFinished );
                dict.TryGetBool( isBasketUITutorialFinishedKey, out _isBasketUITutorialFinished );
                dict.TryGetBool( isStoryReviewUITutorialFinishedKey, out _isStoryReviewUITutorialFinished );
                dict.TryGetBool( isGalleryTriggerTutorialFinishedKey, out _isGalleryTriggerTutorialFinished );
                dict.TryGetBool( isQuestTriggerTutorialFinishedKey, out _isQuestTriggerTutorialFinished );
                dict.TryGetBool( isQuestTutorialFinishedKey, out _isQuestTutorialFinished );
                dict.TryGetBool( isStoneCompleteTutorialFinishedKey, out _isStoneCompleteTutorialFinished );
                dict.TryGetBool( isQuestCompleteTutorialFinishedKey, out _isQuestCompleteTutorialFinished );
                // The count and the position use their own typed readers, TryGetInt and
                // TryGetVector3, matching the setters' SetInt and SetVector3.
                dict.TryGetInt( endingCountKey, out _endingCount );
                dict.TryGetString( currentLevelNameKey, out _currentLevelName );
                dict.TryGetVector3( playerPositionKey, out _playerPosition );
                // The store is read after the dictionary copy, so it is consulted last. The
                // dictionary values travel into it as the Get calls' second arguments.
                LoadFromSavedData( dataKey );
            }
        }
        /// <summary>
        /// Once loaded we can then load our data from the saved store.
        /// </summary>
        public override void LoadFromSavedData( string dataKey )
        {
            // Sets the key again so this method can be called on its own as well as from
            // LoadFromDict.
            _key = dataKey;
            // The field is passed as its own Get call's second argument, so the value it held
            // before, from the dictionary or from construction, goes with the request. The result
            // goes straight into the backing field, so no setter runs and nothing is written back.
            _isStatusUIInfoTutorialFinished = GDEDataManager.GetBool( _key + "_" + isStatusUIInfoTutorialFinishedKey, _isStatusUIInfoTutorialFinished );
            _isStatusUIGalleryTutorialFinished = GDEDataManager.GetBool( _key + "_" + isStatusUIGalleryTutorialFinishedKey, _isStatusUIGalleryTutorialFinished );
            _isBasketUITutorialFinished = GDEDataManager.GetBool( _key + "_" + isBasketUITutorialFinishedKey, _isBasketUITutorialFinished );
            _isStoryReviewUITutorialFinished = GDEDataManager.GetBool( _key + "_" + isStoryReviewUITutorialFinishedKey, _isStoryReviewUITutorialFinished );
            _isGalleryTriggerTutorialFinished = GDEDataManager.GetBool( _key + "_" + isGalleryTriggerTutorialFinishedKey, _isGalleryTriggerTutorialFinished );
            _isQuestTriggerTutorialFinished = GDEDataManager.GetBool( _key + "_" + isQuestTriggerTutorialFinishedKey, _isQuestTriggerTutorialFinished );
            _isQuestTutorialFinished = GDEDataManager.GetBool( _key + "_" + isQuestTutorialFinishedKey, _isQuestTutorialFinished );
            _isStoneCompleteTutorialFinished = GDEDataManager.GetBool( _key + "_" + isStoneCompleteTutorialFinishedKey, _isStoneCompleteTutorialFinished );
            _isQuestCompleteTutorialFinished = GDEDataManager.GetBool( _key + "_" + isQuestCompleteTutorialFinishedKey, _isQuestCompleteTutorialFinished );
            // The int read and the Vector3 read below follow the same rule: the current value is
            // passed in and the returned value replaces the field.
            _endingCount = GDEDataManager.GetInt( _key + "_" + endingCountKey, _endingCount );
            _currentLevelName = GDEDataManager.GetString( _key + "_" + currentLevelNameKey, _currentLevelName );
            _playerPosition = GDEDataManager.GetVector3( _key + "_" + playerPositionKey, _playerPosition );
        }
        /// <summary>
        /// Reset isStatusUIInfoTutorialFinished to its default value.
        /// </summary>
        public void Reset_isStatusUIInfoTutorialFinished()
        {
            // ResetToDefault is called before the dictionary is fetched, so the copy below reads
            // the entry after this field's reset.
            GDEDataManager.ResetToDefault( _key, isStatusUIInfoTutorialFinishedKey );
            Dictionary< string,object> data;
            // Get fills data through an out parameter. The next line copies only this one flag;
            // the other eleven fields keep their values.
            GDEDataManager.Get( _key, out data );
            // The restored value goes into the backing field directly, so the setter's store write
            // is skipped.
            data.TryGetBool( isStatusUIInfoTutorialFinishedKey, out _isStatusUIInfoTutorialFinished );
        }
        /// <summary>
        /// Reset isStatusUIGalleryTutorialFinished to its default value.
        /// </summary>
        public void Reset_isStatusUIGalleryTutorialFinished()
        {
            GDEDataManager.ResetToDefault( _key, isStatusUIGalleryTutorialFinishedKey );
            Dictionary< string,object> data;
            GDEDataManager.Get( _key, out data );
            data.TryGetBool( isStatusUIGalleryTutorialFinishedKey, out _isStatusUIGalleryTutorialFinished );
        }
        /// <summary>
        /// Reset isBasketUITutorialFinished to its default value.
        /// </summary>
        public void Reset_isBasketUITutorialFinished()
        {
            GDEDataManager.ResetToDefault( _key, isBasketUITutorialFinishedKey );
            Dictionary< string,object> data;
            GDEDataManager.Get( _key, out data );
            data.TryGetBool( isBasketUITutorialFinishedKey, out _isBasketUITutorialFinished );
        }
        /// <summary>
        /// Reset isStoryReviewUITutorialFinished to its default value.
        /// </summary>
        public void Reset_isStoryReviewUITutorialFinished()
        {
            GDEDataManager.ResetToDefault( _key, isStoryReviewUITutorialFinishedKey );
            Dictionary< string,object> data;
            GDEDataManager.Get( _key, out data );
            data.TryGetBool( isStoryReviewUITutorialFinishedKey, out _isStoryReviewUITutorialFinished );
        }
        /// <summary>
        /// Reset isGalleryTriggerTutorialFinished to its default value.
        /// </summary>
        public void Reset_isGalleryTriggerTutorialFinished()
        {
            GDEDataManager.ResetToDefault( _key, isGalleryTriggerTutorialFinishedKey );
            Dictionary< string,object> data;
            GDEDataManager.Get( _key, out data );
            data.TryGetBool( isGalleryTriggerTutorialFinishedKey, out _isGalleryTriggerTutorialFinished );
        }
        /// <summary>
        /// Reset isQuestTriggerTutorialFinished to its default value.
        /// </summary>
        public void Reset_isQuestTriggerTutorialFinished()
        {
            GDEDataManager.ResetToDefault( _key, isQuestTriggerTutorialFinishedKey );
            Dictionary< string,object> data;
            GDEDataManager.Get( _key, out data );
            data.TryGetBool( isQuestTriggerTutorialFinishedKey, out _isQuestTriggerTutorialFinished );
        }
        /// <summary>
        /// Reset isQuestTutorialFinished to its default value.
        /// </summary>
        public void Reset_isQuestTutorialFinished()
        {
            GDEDataManager.ResetToDefault( _key, isQuestTutorialFinishedKey );
            Dictionary< string,object> data;
            GDEDataManager.Get( _key, out data );
            data.TryGetBool( isQuestTutorialFinishedKey, out _isQuestTutorialFinished );
        }
        /// <summary>
        /// Reset isStoneCompleteTutorialFinished to its default value.
        /// </summary>
        public void Reset_isStoneCompleteTutorialFinished()
        {
            GDEDataManager.ResetToDefault( _key, isStoneCompleteTutorialFinishedKey );
            Dictionary< string,object> data;
            GDEDataManager.Get( _key, out data );
            data.TryGetBool( isStoneCompleteTutorialFinishedKey, out _isStoneCompleteTutorialFinished );
        }
        /// <summary>
        /// Reset isQuestCompleteTutorialFinished to its default value.
        /// </summary>
        public void Reset_isQuestCompleteTutorialFinished()
        {
            GDEDataManager.ResetToDefault( _key, isQuestCompleteTutorialFinishedKey );
            Dictionary< string,object> data;
            GDEDataManager.Get( _key, out data );
            data.TryGetBool( isQuestCompleteTutorialFinishedKey, out _isQuestCompleteTutorialFinished );
        }
        /// <summary>
        /// Reset endingCount to its default value.
        /// </summary>
        public void Reset_endingCount()
        {
            // Resetting the count follows the same steps, and TryGetInt copies the restored value
            // back into the field.
            GDEDataManager.ResetToDefault( _key, endingCountKey );
            Dictionary< string,object> data;
            GDEDataManager.Get( _key, out data );
            data.TryGetInt( endingCountKey, out _endingCount );
        }
        /// <summary>
        /// Reset currentLevelName to its default value.
        /// </summary>
        public void Reset_currentLevelName()
        {
            GDEDataManager.ResetToDefault( _key, currentLevelNameKey );
            Dictionary< string,object> data;
            GDEDataManager.Get( _key, out data );
            // Only the level name is copied; the position and the flags are left as they were.
            data.TryGetString( currentLevelNameKey, out _currentLevelName );
        }
        /// <summary>
        /// Reset playerPosition to its default value.
        /// </summary>
        public void Reset_playerPosition()
        {
            GDEDataManager.ResetToDefault( _key, playerPositionKey );
            Dictionary< string,object> data;
            GDEDataManager.Get( _key, out data );
            // The restored vector is copied whole into the field through TryGetVector3, again
            // bypassing the setter.
            data.TryGetVector3( playerPositionKey, out _playerPosition );
        }
        /// <summary>
        /// Reset all fields within this data entry to the default values.
        /// </summary>
        public void ResetAll()
        {
            // Resets all twelve keys, each exactly once: count, position and level name first,
            // then the nine flags.
            GDEDataManager.ResetToDefault( _key, endingCountKey );
            GDEDataManager.ResetToDefault( _key, playerPositionKey );
            GDEDataManager.ResetToDefault( _key, currentLevelNameKey );
            GDEDataManager.ResetToDefault( _key, isStatusUIInfoTutorialFinishedKey );
            GDEDataManager.ResetToDefault( _key, isStatusUIGalleryTutorialFinishedKey );
            GDEDataManager.ResetToDefault( _key, isBasketUITutorialFinishedKey );
            GDEDataManager.ResetToDefault( _key, isStoryReviewUITutorialFinishedKey );
            GDEDataManager.ResetToDefault( _key, isGalleryTriggerTutorialFinishedKey );
            GDEDataManager.ResetToDefault( _key, isQuestTriggerTutorialFinishedKey );
            GDEDataManager.ResetToDefault( _key, isQuestTutorialFinishedKey );
            GDEDataManager.ResetToDefault( _key, isStoneCompleteTutorialFinishedKey );
            GDEDataManager.ResetToDefault( _key, isQuestCompleteTutorialFinishedKey );
            // One fetch after all the resets feeds LoadFromDict. That copies all twelve fields
            // from the dictionary and then reads the store under the same key. If Get leaves data
            // null, LoadFromDict takes its null branch and reads only the store.
            Dictionary< string,object> data;
            GDEDataManager.Get( _key, out data );
            LoadFromDict( _key, data );
        }
    }
}
