using System;
using System.Collections.Generic;
using GameDataEditor;

namespace GameDataEditor
{
    /// <summary>
    /// One timed line of the opening subtitles. Its fields persist under "&lt;key&gt;_duration",
    /// "&lt;key&gt;_text" and "&lt;key&gt;_text_".
    /// </summary>
    public class GDEGame_OpeningSubtitlesData : IGDEData
    {
        private float _duration;
        private string _text;
        private string _text_;
        public GDEGame_OpeningSubtitlesData()
        {
            _key = string.Empty;
        }
        public GDEGame_OpeningSubtitlesData( string key )
        {
            _key = key;
        }
        /// Attribute VariableName Key cache
        private static string durationKey = "duration";
        private static string textKey = "text";
        /// <summary>
        /// "text_" is a separate field from "text". With key "Line1" they save as "Line1_text" and
        /// "Line1_text_", so neither overwrites the other.
        /// </summary>
        private static string text_Key = "text_";
        /// <summary>
        /// Gets or sets the duration.
        /// </summary>
        public float duration
        {
            get
            {
                return _duration;
            }
            set
            {
                // The float comparison is exact, so any change, however small, is written. No
                // range is enforced: zero or negative durations are stored as given.
                if( _duration != value )
                {
                    _duration = value;
                    GDEDataManager.SetFloat( _key + "_" + durationKey, _duration );
                }
            }
        }
        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        public string text
        {
            get
            {
                return _text;
            }
            set
            {
                if( _text != value )
                {
                    _text = value;
                    GDEDataManager.SetString( _key + "_" + textKey, _text );
                }
            }
        }
        /// <summary>
        /// Gets or sets the text_.
        /// </summary>
        public string text_
        {
            get
            {
                return _text_;
            }
            set
            {
                if( _text_ != value )
                {
                    _text_ = value;
                    GDEDataManager.SetString( _key + "_" + text_Key, _text_ );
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
                // Values from the entry act as defaults. LoadFromSavedData below replaces any
                // field that has a saved value.
                dict.TryGetFloat( durationKey, out _duration );
                dict.TryGetString( textKey, out _text );
                dict.TryGetString( text_Key, out _text_ );
                LoadFromSavedData( dataKey );
            }
        }
        /// <summary>
        /// Once loaded we can then load our data from the saved store.
        /// </summary>
        public override void LoadFromSavedData( string dataKey )
        {
            _key = dataKey;
            _duration = GDEDataManager.GetFloat( _key + "_" + durationKey, _duration );
            _text = GDEDataManager.GetString( _key + "_" + textKey, _text );
            _text_ = GDEDataManager.GetString( _key + "_" + text_Key, _text_ );
        }
        /// <summary>
        /// Reset duration to its default value.
        /// </summary>
        public void Reset_duration()
        {
            // Only the duration is reset and re-read; the two text fields keep their current
            // values.
            GDEDataManager.ResetToDefault( _key, durationKey );
            Dictionary< string,object> data;
            GDEDataManager.Get( _key, out data );
            data.TryGetFloat( durationKey, out _duration );
        }
        /// <summary>
        /// Reset text to its default value.
        /// </summary>
        public void Reset_text()
        {
            GDEDataManager.ResetToDefault( _key, textKey );
            Dictionary< string,object> data;
            GDEDataManager.Get( _key, out data );
            data.TryGetString( textKey, out _text );
        }
        /// <summary>
        /// Reset text_ to its default value.
        /// </summary>
        public void Reset_text_()
        {
            GDEDataManager.ResetToDefault( _key, text_Key );
            Dictionary< string,object> data;
            GDEDataManager.Get( _key, out data );
            data.TryGetString( text_Key, out _text_ );
        }
        /// <summary>
        /// Reset all fields within this data entry to the default values.
        /// </summary>
        public void ResetAll()
        {
            // All three keys must be listed, or the reload below would restore that field's saved
            // value.
            GDEDataManager.ResetToDefault( _key, durationKey );
            GDEDataManager.ResetToDefault( _key, textKey );
            GDEDataManager.ResetToDefault( _key, text_Key );
            Dictionary< string,object> data;
            GDEDataManager.Get( _key, out data );
            LoadFromDict( _key, data );
        }
    }
}
