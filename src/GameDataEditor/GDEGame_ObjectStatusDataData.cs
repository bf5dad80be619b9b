/*
 * Holds one entry's nine settings, three flags and six strings, and copies each change into a
 * store reached through GDEDataManager. Each stored name is the entry key, an underscore and the
 * field's key string. A caller gives the object its entry key through a constructor or
 * LoadFromDict. LoadFromDict copies values out of a dictionary and then calls LoadFromSavedData,
 * so the store is read last and each field's current value goes with its read. The setters write
 * to the store only when a value actually changes. Each Reset method has GDEDataManager restore a
 * field, fetches the entry's dictionary again and copies that field back out of it.
 */
using System;
using System.Collections.Generic;
using GameDataEditor;

namespace GameDataEditor
{
    /// <summary>
    /// The _key used to build every stored name is inherited from IGDEData. It is assigned by both
    /// constructors, by LoadFromDict and by LoadFromSavedData, and every read and write below
    /// depends on it holding this entry's key.
    /// </summary>
    public class GDEGame_ObjectStatusDataData : IGDEData
    {
        /// <summary>
        /// The load and reset methods assign these backing fields directly rather than through the
        /// setters, so those paths never write back to the store.
        /// </summary>
        private bool _hasCustomParent;
        private bool _isHumunType;
        private bool _isDirectionChangeAvailable;
        /// <summary>
        /// The string fields stay null until a load method or a setter assigns them, because
        /// neither constructor initialises them.
        /// </summary>
        private string _bodyType;
        private string _directionType;
        private string _defaultDressName;
        private string _defaultAnimationName;
        private string _dialogueIllustrationKey;
        private string _spriteKey;
        /// <summary>
        /// Leaves the entry key empty. Until a load method assigns a key, a setter writes under a
        /// name like "_bodyType" (empty key + "_" + "bodyType").
        /// </summary>
        public GDEGame_ObjectStatusDataData()
        {
            _key = string.Empty;
        }
        /// <summary>
        /// Only stores the key; nothing is read, so the fields keep false and null until
        /// LoadFromDict or LoadFromSavedData runs.
        /// </summary>
        public GDEGame_ObjectStatusDataData( string key )
        {
            _key = key;
        }
        /// Attribute VariableName Key cache
        private static string hasCustomParentKey = "hasCustomParent";
        /// <summary>
        /// Each key string serves two lookups: the key in the dictionary read by LoadFromDict and
        /// the Reset methods, and the suffix of the stored name. Renaming one changes both at once.
        /// The strings are static, so all instances share them.
        /// </summary>
        private static string isHumunTypeKey = "isHumunType";
        private static string isDirectionChangeAvailableKey = "isDirectionChangeAvailable";
        private static string bodyTypeKey = "bodyType";
        private static string directionTypeKey = "directionType";
        private static string defaultDressNameKey = "defaultDressName";
        private static string defaultAnimationNameKey = "defaultAnimationName";
        private static string dialogueIllustrationKeyKey = "dialogueIllustrationKey";
        private static string spriteKeyKey = "spriteKey";
        /// <summary>
        /// Gets or sets the hasCustomParent.
        /// </summary>
        public bool hasCustomParent
        {
            get
            {
                return _hasCustomParent;
            }
            set
            {
                // The inequality guard skips the store write when the same value is assigned
                // again. For example, setting true over true does nothing.
                if( _hasCustomParent != value )
                {
                    _hasCustomParent = value;
                    // With an entry key of "npc01", this writes under "npc01_hasCustomParent".
                    GDEDataManager.SetBool( _key + "_" + hasCustomParentKey, _hasCustomParent );
                }
            }
        }
        /// <summary>
        /// Gets or sets the isHumunType.
        /// </summary>
        public bool isHumunType
        {
            get
            {
                return _isHumunType;
            }
            set
            {
                // Same guard as hasCustomParent: a write happens only on a real change of the
                // flag.
                if( _isHumunType != value )
                {
                    _isHumunType = value;
                    GDEDataManager.SetBool( _key + "_" + isHumunTypeKey, _isHumunType );
                }
            }
        }
        /// <summary>
        /// Gets or sets the isDirectionChangeAvailable.
        /// </summary>
        public bool isDirectionChangeAvailable
        {
            get
            {
                return _isDirectionChangeAvailable;
            }
            set
            {
                // Same guard: assigning the value the field already holds writes nothing.
                if( _isDirectionChangeAvailable != value )
                {
                    _isDirectionChangeAvailable = value;
                    GDEDataManager.SetBool( _key + "_" + isDirectionChangeAvailableKey, _isDirectionChangeAvailable );
                }
            }
        }
        /// <summary>
        /// Gets or sets the bodyType.
        /// </summary>
        public string bodyType
        {
            get
            {
                return _bodyType;
            }
            set
            {
                // For strings, != compares contents, so assigning an equal string from elsewhere
                // does not write. Assigning null over a non-null value does count as a change, and
                // null is passed on to SetString.
                if( _bodyType != value )
                {
                    _bodyType = value;
                    // With entry key "npc01", the name is "npc01_bodyType".
                    GDEDataManager.SetString( _key + "_" + bodyTypeKey, _bodyType );
                }
            }
        }
        /// <summary>
        /// Gets or sets the directionType.
        /// </summary>
        public string directionType
        {
            get
            {
                return _directionType;
            }
            set
            {
                if( _directionType != value )
                {
                    _directionType = value;
                    GDEDataManager.SetString( _key + "_" + directionTypeKey, _directionType );
                }
            }
        }
        /// <summary>
        /// Gets or sets the defaultDressName.
        /// </summary>
        public string defaultDressName
        {
            get
            {
                return _defaultDressName;
            }
            set
            {
                // Same content comparison as bodyType; null and the empty string count as
                // different values here.
                if( _defaultDressName != value )
                {
                    _defaultDressName = value;
                    GDEDataManager.SetString( _key + "_" + defaultDressNameKey, _defaultDressName );
                }
            }
        }
        /// <summary>
        /// Gets or sets the defaultAnimationName.
        /// </summary>
        public string defaultAnimationName
        {
            get
            {
                return _defaultAnimationName;
            }
            set
            {
                if( _defaultAnimationName != value )
                {
                    _defaultAnimationName = value;
                    GDEDataManager.SetString( _key + "_" + defaultAnimationNameKey, _defaultAnimationName );
                }
            }
        }
        /// <summary>
        /// Gets or sets the dialogueIllustrationKey.
        /// </summary>
        public string dialogueIllustrationKey
        {
            get
            {
                return _dialogueIllustrationKey;
            }
            set
            {
                if( _dialogueIllustrationKey != value )
                {
                    _dialogueIllustrationKey = value;
                    GDEDataManager.SetString( _key + "_" + dialogueIllustrationKeyKey, _dialogueIllustrationKey );
                }
            }
        }
        /// <summary>
        /// Gets or sets the spriteKey.
        /// </summary>
        public string spriteKey
        {
            get
            {
                return _spriteKey;
            }
            set
            {
                if( _spriteKey != value )
                {
                    _spriteKey = value;
                    GDEDataManager.SetString( _key + "_" + spriteKeyKey, _spriteKey );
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
            // The key is stored first because LoadFromSavedData, reached on both branches, builds
            // its names from it.
            _key = dataKey;
            // A null dictionary skips the copy step. The fields then reach LoadFromSavedData
            // holding whatever they already had, for example false and null on a freshly
            // constructed object.
            if( dict == null )
            {
                LoadFromSavedData( dataKey );
            }
            else
            {
                // TryGetBool takes the field as an out argument, so the language requires the
                // field to be assigned whether or not the key is in the dictionary. What a missing
                // key leaves in the field depends on the extension method, not on this class.
                dict.TryGetBool( hasCustomParentKey, out _hasCustomParent );
                dict.TryGetBool( isHumunTypeKey, out _isHumunType );
                dict.TryGetBool( isDirectionChangeAvailableKey, out _isDirectionChangeAvailable );
                dict.TryGetString( bodyTypeKey, out _bodyType );
                dict.TryGetString( directionTypeKey, out _directionType );
                dict.TryGetString( defaultDressNameKey, out _defaultDressName );
                dict.TryGetString( defaultAnimationNameKey, out _defaultAnimationName );
                dict.TryGetString( dialogueIllustrationKeyKey, out _dialogueIllustrationKey );
                dict.TryGetString( spriteKeyKey, out _spriteKey );
                // Runs after the dictionary copy, so the saved store is consulted last. Each value
                // just copied from the dictionary is passed into its store read.
                LoadFromSavedData( dataKey );
            }
        }
        /// <summary>
        /// Once loaded we can then load our data from the saved store.
        /// </summary>
        public override void LoadFromSavedData( string dataKey )
        {
            // Sets the key again so this method also works when called directly, without
            // LoadFromDict in front of it.
            _key = dataKey;
            // Each field is passed as the second argument of its own Get call, so the value it
            // already held, from the dictionary or from construction, goes with the request. The
            // result is assigned to the backing field, which bypasses the setter, so nothing is
            // written back to the store.
            _hasCustomParent = GDEDataManager.GetBool( _key + "_" + hasCustomParentKey, _hasCustomParent );
            _isHumunType = GDEDataManager.GetBool( _key + "_" + isHumunTypeKey, _isHumunType );
            _isDirectionChangeAvailable = GDEDataManager.GetBool( _key + "_" + isDirectionChangeAvailableKey, _isDirectionChangeAvailable );
            _bodyType = GDEDataManager.GetString( _key + "_" + bodyTypeKey, _bodyType );
            _directionType = GDEDataManager.GetString( _key + "_" + directionTypeKey, _directionType );
            _defaultDressName = GDEDataManager.GetString( _key + "_" + defaultDressNameKey, _defaultDressName );
            _defaultAnimationName = GDEDataManager.GetString( _key + "_" + defaultAnimationNameKey, _defaultAnimationName );
            _dialogueIllustrationKey = GDEDataManager.GetString( _key + "_" + dialogueIllustrationKeyKey, _dialogueIllustrationKey );
            _spriteKey = GDEDataManager.GetString( _key + "_" + spriteKeyKey, _spriteKey );
        }
        /// <summary>
        /// Reset hasCustomParent to its default value.
        /// </summary>
        public void Reset_hasCustomParent()
        {
            // Order matters here: the entry's dictionary is fetched only after ResetToDefault has
            // run for this field.
            GDEDataManager.ResetToDefault( _key, hasCustomParentKey );
            Dictionary< string,object> data;
            // Get fills data through an out parameter. Only this one field is copied from it; the
            // other eight fields keep their current values.
            GDEDataManager.Get( _key, out data );
            // Writes straight into the backing field, so the setter's store write does not run for
            // the restored value.
            data.TryGetBool( hasCustomParentKey, out _hasCustomParent );
        }
        /// <summary>
        /// Reset isHumunType to its default value.
        /// </summary>
        public void Reset_isHumunType()
        {
            GDEDataManager.ResetToDefault( _key, isHumunTypeKey );
            Dictionary< string,object> data;
            GDEDataManager.Get( _key, out data );
            data.TryGetBool( isHumunTypeKey, out _isHumunType );
        }
        /// <summary>
        /// Reset isDirectionChangeAvailable to its default value.
        /// </summary>
        public void Reset_isDirectionChangeAvailable()
        {
            GDEDataManager.ResetToDefault( _key, isDirectionChangeAvailableKey );
            Dictionary< string,object> data;
            GDEDataManager.Get( _key, out data );
            data.TryGetBool( isDirectionChangeAvailableKey, out _isDirectionChangeAvailable );
        }
        /// <summary>
        /// Reset bodyType to its default value.
        /// </summary>
        public void Reset_bodyType()
        {
            GDEDataManager.ResetToDefault( _key, bodyTypeKey );
            Dictionary< string,object> data;
            GDEDataManager.Get( _key, out data );
            data.TryGetString( bodyTypeKey, out _bodyType );
        }
        /// <summary>
        /// Reset directionType to its default value.
        /// </summary>
        public void Reset_directionType()
        {
            GDEDataManager.ResetToDefault( _key, directionTypeKey );
            Dictionary< string,object> data;
            GDEDataManager.Get( _key, out data );
            data.TryGetString( directionTypeKey, out _directionType );
        }
        /// <summary>
        /// Reset defaultDressName to its default value.
        /// </summary>
        public void Reset_defaultDressName()
        {
            GDEDataManager.ResetToDefault( _key, defaultDressNameKey );
            Dictionary< string,object> data;
            GDEDataManager.Get( _key, out data );
            data.TryGetString( defaultDressNameKey, out _defaultDressName );
        }
        /// <summary>
        /// Reset defaultAnimationName to its default value.
        /// </summary>
        public void Reset_defaultAnimationName()
        {
            GDEDataManager.ResetToDefault( _key, defaultAnimationNameKey );
            Dictionary< string,object> data;
            GDEDataManager.Get( _key, out data );
            data.TryGetString( defaultAnimationNameKey, out _defaultAnimationName );
        }
        /// <summary>
        /// Reset dialogueIllustrationKey to its default value.
        /// </summary>
        public void Reset_dialogueIllustrationKey()
        {
            GDEDataManager.ResetToDefault( _key, dialogueIllustrationKeyKey );
            Dictionary< string,object> data;
            GDEDataManager.Get( _key, out data );
            data.TryGetString( dialogueIllustrationKeyKey, out _dialogueIllustrationKey );
        }
        /// <summary>
        /// Reset spriteKey to its default value.
        /// </summary>
        public void Reset_spriteKey()
        {
            GDEDataManager.ResetToDefault( _key, spriteKeyKey );
            Dictionary< string,object> data;
            GDEDataManager.Get( _key, out data );
            data.TryGetString( spriteKeyKey, out _spriteKey );
        }
        /// <summary>
        /// Reset all fields within this data entry to the default values.
        /// </summary>
        public void ResetAll()
        {
            // Resets all nine field keys, each exactly once. The order differs from the
            // declaration order, and each call names a single field.
            GDEDataManager.ResetToDefault( _key, bodyTypeKey );
            GDEDataManager.ResetToDefault( _key, hasCustomParentKey );
            GDEDataManager.ResetToDefault( _key, isHumunTypeKey );
            GDEDataManager.ResetToDefault( _key, directionTypeKey );
            GDEDataManager.ResetToDefault( _key, defaultDressNameKey );
            GDEDataManager.ResetToDefault( _key, defaultAnimationNameKey );
            GDEDataManager.ResetToDefault( _key, dialogueIllustrationKeyKey );
            GDEDataManager.ResetToDefault( _key, isDirectionChangeAvailableKey );
            GDEDataManager.ResetToDefault( _key, spriteKeyKey );
            // After the resets, the fetched dictionary goes to LoadFromDict. That copies all nine
            // fields from it and then reads the store again under the same key. If Get leaves data
            // null, LoadFromDict takes its null branch and only the store is read.
            Dictionary< string,object> data;
            GDEDataManager.Get( _key, out data );
            LoadFromDict( _key, data );
        }
    }
}
