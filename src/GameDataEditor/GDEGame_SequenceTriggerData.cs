using System;
using System.Collections.Generic;
using GameDataEditor;

namespace GameDataEditor
{
    /// <summary>
    /// A scene trigger entry that pairs a condition string with a sequence string. Both are stored
    /// only as text; nothing in this class checks or runs them.
    /// </summary>
    public class GDEGame_SequenceTriggerData : IGDEData
    {
        private string _luaCondition;
        private string _sequence;
        public GDEGame_SequenceTriggerData()
        {
            _key = string.Empty;
        }
        public GDEGame_SequenceTriggerData( string key )
        {
            _key = key;
        }
        /// Attribute VariableName Key cache
        private static string luaConditionKey = "luaCondition";
        /// <summary>
        /// These names are the entry's dictionary keys and the suffixes of the saved keys. Renaming
        /// either leaves already saved values unread.
        /// </summary>
        private static string sequenceKey = "sequence";
        /// <summary>
        /// Gets or sets the luaCondition.
        /// </summary>
        public string luaCondition
        {
            get
            {
                return _luaCondition;
            }
            set
            {
                // The setter writes only when the text changes. With key "T1" this saves under
                // "T1_luaCondition".
                if( _luaCondition != value )
                {
                    _luaCondition = value;
                    GDEDataManager.SetString( _key + "_" + luaConditionKey, _luaCondition );
                }
            }
        }
        /// <summary>
        /// Gets or sets the sequence.
        /// </summary>
        public string sequence
        {
            get
            {
                return _sequence;
            }
            set
            {
                if( _sequence != value )
                {
                    _sequence = value;
                    GDEDataManager.SetString( _key + "_" + sequenceKey, _sequence );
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
            _key = dataKey;
            if( dict == null )
            {
                LoadFromSavedData( dataKey );
            }
            else
            {
                // The entry's values are read first and act as defaults for the saved read below.
                dict.TryGetString( luaConditionKey, out _luaCondition );
                dict.TryGetString( sequenceKey, out _sequence );
                // Saved values override the dictionary values, so this call must come last.
                LoadFromSavedData( dataKey );
            }
        }
        /// <summary>
        /// Once loaded we can then load our data from the saved store.
        /// </summary>
        public override void LoadFromSavedData( string dataKey )
        {
            _key = dataKey;
            _luaCondition = GDEDataManager.GetString( _key + "_" + luaConditionKey, _luaCondition );
            _sequence = GDEDataManager.GetString( _key + "_" + sequenceKey, _sequence );
        }
        /// <summary>
        /// Reset luaCondition to its default value.
        /// </summary>
        public void Reset_luaCondition()
        {
            // Resets only the condition; the sequence keeps its current value.
            GDEDataManager.ResetToDefault( _key, luaConditionKey );
            Dictionary< string,object> data;
            GDEDataManager.Get( _key, out data );
            data.TryGetString( luaConditionKey, out _luaCondition );
        }
        /// <summary>
        /// Reset sequence to its default value.
        /// </summary>
        public void Reset_sequence()
        {
            GDEDataManager.ResetToDefault( _key, sequenceKey );
            Dictionary< string,object> data;
            GDEDataManager.Get( _key, out data );
            data.TryGetString( sequenceKey, out _sequence );
        }
        /// <summary>
        /// Reset all fields within this data entry to the default values.
        /// </summary>
        public void ResetAll()
        {
            // Both keys must be listed, or the reload would restore the omitted field's saved
            // value.
            GDEDataManager.ResetToDefault( _key, luaConditionKey );
            GDEDataManager.ResetToDefault( _key, sequenceKey );
            Dictionary< string,object> data;
            GDEDataManager.Get( _key, out data );
            LoadFromDict( _key, data );
        }
    }
}
