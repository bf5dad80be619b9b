/*
 * Holds one text-style record: a bool flag plus, for each of the five prefixes kr, jp, en, ge and
 * fr, a size, a min size, a max size, a line spacing and a font name. Every field is mirrored in
 * GDEDataManager under a composite key made of the record key, an underscore and the field name.
 * LoadFromDict fills the fields from a dictionary and then overlays values read back from
 * GDEDataManager. LoadFromSavedData does only that overlay. Property setters write a changed value
 * straight back, and the Reset methods ask GDEDataManager to restore defaults for one field or all
 * of them, then re-read the fields.
 */
namespace GameDataEditor
{    
	
	public class GDEGame_LocalizedTextStyleData : IGDEData
	{
		
		#region member fields
		/// <summary>
		/// Backing fields hold C# defaults until a load method runs: false, 0, 0f or null. The load
		/// and reset methods assign them directly, so only the property setters push a change out
		/// to GDEDataManager.
		/// </summary>
		bool _bestfit;
		/// <summary>
		/// The plain size for each prefix is stored separately from its min and max below. Nothing
		/// in this class keeps a size between its min and max, or a min below its max.
		/// </summary>
		int _krSize;
		int _jpSize;
		int _enSize;
		int _geSize;
		int _frSize;
		/// <summary>
		/// Min and max fields come in pairs per prefix, and each is persisted under its own key,
		/// independent of the other and of the plain size.
		/// </summary>
		int _krMinSize;
		int _krMaxSize;
		int _jpMinSize;
		int _jpMaxSize;
		int _enMinSize;
		int _enMaxSize;
		int _geMinSize;
		int _geMaxSize;
		int _frMinSize;
		int _frMaxSize;
		/// <summary>
		/// Line spacing per prefix, held as float. The setters compare these values exactly.
		/// </summary>
		float _krLineSpacing;
		float _jpLineSpacing;
		float _enLineSpacing;
		float _geLineSpacing;
		float _frLineSpacing;
		/// <summary>
		/// Font entries are plain strings; this class only stores and persists the text and does
		/// not resolve it to anything.
		/// </summary>
		string _krFont;
		string _jpFont;
		string _enFont;
		string _geFont;
		string _frFont;
		#endregion
			
		#region constructors
		/// <summary>
		/// Leaves the key empty, so until a load method assigns one, a setter writes to composite
		/// keys such as "_krSize" with nothing before the underscore.
		/// </summary>
		public GDEGame_LocalizedTextStyleData()
		{
			_key = string.Empty;
		}
		
		/// <summary>
		/// Stores the key as given, with no check. It becomes the prefix of every composite key:
		/// key "title" makes krSize persist as "title_krSize". Fields stay at their defaults until
		/// a load method runs.
		/// </summary>
		public GDEGame_LocalizedTextStyleData (string key)
		{
			_key = key;
		}
		#endregion
		
		#region schema-info
		/// <summary>
		/// Field names serve as dictionary keys in LoadFromDict and the Reset methods, and as the
		/// suffix of each persisted composite key. Editing one string moves where that field is
		/// read and written in both places. They are static and not readonly, so reassigning one
		/// would affect every instance.
		/// </summary>
		private static string bestfitKey = "bestfit";
		private static string krSizeKey = "krSize";
		private static string jpSizeKey = "jpSize";
		private static string enSizeKey = "enSize";
		private static string geSizeKey = "geSize";
		private static string frSizeKey = "frSize";
		private static string krMinSizeKey = "krMinSize";
		private static string krMaxSizeKey = "krMaxSize";
		private static string jpMinSizeKey = "jpMinSize";
		private static string jpMaxSizeKey = "jpMaxSize";
		private static string enMinSizeKey = "enMinSize";
		private static string enMaxSizeKey = "enMaxSize";
		private static string geMinSizeKey = "geMinSize";
		private static string geMaxSizeKey = "geMaxSize";
		private static string frMinSizeKey = "frMinSize";
		private static string frMaxSizeKey = "frMaxSize";
		private static string krLineSpacingKey = "krLineSpacing";
		private static string jpLineSpacingKey = "jpLineSpacing";
		private static string enLineSpacingKey = "enLineSpacing";
		private static string geLineSpacingKey = "geLineSpacing";
		private static string frLineSpacingKey = "frLineSpacing";
		private static string krFontKey = "krFont";
		private static string jpFontKey = "jpFont";
		private static string enFontKey = "enFont";
		private static string geFontKey = "geFont";
		private static string frFontKey = "frFont";
		#endregion
		
		#region properties
		public bool bestfit
		{
			get 
			{
				return _bestfit;
			}
			set 
			{
				// The write only happens when the value differs, so assigning the current value
				// again makes no GDEDataManager call.
				if (_bestfit != value)
				{
					_bestfit = value;
					GDEDataManager.SetBool(_key + "_" + bestfitKey, _bestfit);
				}
			}
		}
		
		/// <summary>
		/// The int setters follow the same pattern through SetInt; with key "title", setting krSize
		/// to 24 sends 24 to "title_krSize".
		/// </summary>
		public int krSize
		{
			get 
			{
				return _krSize;
			}
			set 
			{
				if (_krSize != value)
				{
					_krSize = value;
					GDEDataManager.SetInt(_key + "_" + krSizeKey, _krSize);
				}
			}
		}
		
		public int jpSize
		{
			get 
			{
				return _jpSize;
			}
			set 
			{
				if (_jpSize != value)
				{
					_jpSize = value;
					GDEDataManager.SetInt(_key + "_" + jpSizeKey, _jpSize);
				}
			}
		}
		
		public int enSize
		{
			get 
			{
				return _enSize;
			}
			set 
			{
				if (_enSize != value)
				{
					_enSize = value;
					GDEDataManager.SetInt(_key + "_" + enSizeKey, _enSize);
				}
			}
		}
		
		public int geSize
		{
			get 
			{
				return _geSize;
			}
			set 
			{
				if (_geSize != value)
				{
					_geSize = value;
					GDEDataManager.SetInt(_key + "_" + geSizeKey, _geSize);
				}
			}
		}
		
		public int frSize
		{
			get 
			{
				return _frSize;
			}
			set 
			{
				if (_frSize != value)
				{
					_frSize = value;
					GDEDataManager.SetInt(_key + "_" + frSizeKey, _frSize);
				}
			}
		}
		
		/// <summary>
		/// Setting krMinSize changes only "title_krMinSize" (for key "title"); krMaxSize and krSize
		/// are not touched or checked against it.
		/// </summary>
		public int krMinSize
		{
			get 
			{
				return _krMinSize;
			}
			set 
			{
				if (_krMinSize != value)
				{
					_krMinSize = value;
					GDEDataManager.SetInt(_key + "_" + krMinSizeKey, _krMinSize);
				}
			}
		}
		
		public int krMaxSize
		{
			get 
			{
				return _krMaxSize;
			}
			set 
			{
				if (_krMaxSize != value)
				{
					_krMaxSize = value;
					GDEDataManager.SetInt(_key + "_" + krMaxSizeKey, _krMaxSize);
				}
			}
		}
		
		public int jpMinSize
		{
			get 
			{
				return _jpMinSize;
			}
			set 
			{
				if (_jpMinSize != value)
				{
					_jpMinSize = value;
					GDEDataManager.SetInt(_key + "_" + jpMinSizeKey, _jpMinSize);
				}
			}
		}
		
		public int jpMaxSize
		{
			get 
			{
				return _jpMaxSize;
			}
			set 
			{
				if (_jpMaxSize != value)
				{
					_jpMaxSize = value;
					GDEDataManager.SetInt(_key + "_" + jpMaxSizeKey, _jpMaxSize);
				}
			}
		}
		
		public int enMinSize
		{
			get 
			{
				return _enMinSize;
			}
			set 
			{
				if (_enMinSize != value)
				{
					_enMinSize = value;
					GDEDataManager.SetInt(_key + "_" + enMinSizeKey, _enMinSize);
				}
			}
		}
		
		public int enMaxSize
		{
			get 
			{
				return _enMaxSize;
			}
			set 
			{
				if (_enMaxSize != value)
				{
					_enMaxSize = value;
					GDEDataManager.SetInt(_key + "_" + enMaxSizeKey, _enMaxSize);
				}
			}
		}
		
		public int geMinSize
		{
			get 
			{
				return _geMinSize;
			}
			set 
			{
				if (_geMinSize != value)
				{
					_geMinSize = value;
					GDEDataManager.SetInt(_key + "_" + geMinSizeKey, _geMinSize);
				}
			}
		}
		
		public int geMaxSize
		{
			get 
			{
				return _geMaxSize;
			}
			set 
			{
				if (_geMaxSize != value)
				{
					_geMaxSize = value;
					GDEDataManager.SetInt(_key + "_" + geMaxSizeKey, _geMaxSize);
				}
			}
		}
		
		public int frMinSize
		{
			get 
			{
				return _frMinSize;
			}
			set 
			{
				if (_frMinSize != value)
				{
					_frMinSize = value;
					GDEDataManager.SetInt(_key + "_" + frMinSizeKey, _frMinSize);
				}
			}
		}
		
		public int frMaxSize
		{
			get 
			{
				return _frMaxSize;
			}
			set 
			{
				if (_frMaxSize != value)
				{
					_frMaxSize = value;
					GDEDataManager.SetInt(_key + "_" + frMaxSizeKey, _frMaxSize);
				}
			}
		}
		
		public float krLineSpacing
		{
			get 
			{
				return _krLineSpacing;
			}
			set 
			{
				// Float comparison is exact, so 1.2f followed by 1.2000001f counts as a change and
				// writes. NaN never equals itself, so assigning NaN writes on every set.
				if (_krLineSpacing != value)
				{
					_krLineSpacing = value;
					GDEDataManager.SetFloat(_key + "_" + krLineSpacingKey, _krLineSpacing);
				}
			}
		}
		
		public float jpLineSpacing
		{
			get 
			{
				return _jpLineSpacing;
			}
			set 
			{
				if (_jpLineSpacing != value)
				{
					_jpLineSpacing = value;
					GDEDataManager.SetFloat(_key + "_" + jpLineSpacingKey, _jpLineSpacing);
				}
			}
		}
		
		public float enLineSpacing
		{
			get 
			{
				return _enLineSpacing;
			}
			set 
			{
				if (_enLineSpacing != value)
				{
					_enLineSpacing = value;
					GDEDataManager.SetFloat(_key + "_" + enLineSpacingKey, _enLineSpacing);
				}
			}
		}
		
		public float geLineSpacing
		{
			get 
			{
				return _geLineSpacing;
			}
			set 
			{
				if (_geLineSpacing != value)
				{
					_geLineSpacing = value;
					GDEDataManager.SetFloat(_key + "_" + geLineSpacingKey, _geLineSpacing);
				}
			}
		}
		
		public float frLineSpacing
		{
			get 
			{
				return _frLineSpacing;
			}
			set 
			{
				if (_frLineSpacing != value)
				{
					_frLineSpacing = value;
					GDEDataManager.SetFloat(_key + "_" + frLineSpacingKey, _frLineSpacing);
				}
			}
		}
		
		public string krFont
		{
			get 
			{
				return _krFont;
			}
			set 
			{
				// String != compares contents ordinally, so a different string instance with the
				// same text skips the write. Going from null to "" or back counts as a change and
				// writes.
				if (_krFont != value)
				{
					_krFont = value;
					GDEDataManager.SetString(_key + "_" + krFontKey, _krFont);
				}
			}
		}
		
		public string jpFont
		{
			get 
			{
				return _jpFont;
			}
			set 
			{
				if (_jpFont != value)
				{
					_jpFont = value;
					GDEDataManager.SetString(_key + "_" + jpFontKey, _jpFont);
				}
			}
		}
		
		public string enFont
		{
			get 
			{
				return _enFont;
			}
			set 
			{
				if (_enFont != value)
				{
					_enFont = value;
					GDEDataManager.SetString(_key + "_" + enFontKey, _enFont);
				}
			}
		}
		
		public string geFont
		{
			get 
			{
				return _geFont;
			}
			set 
			{
				if (_geFont != value)
				{
					_geFont = value;
					GDEDataManager.SetString(_key + "_" + geFontKey, _geFont);
				}
			}
		}
		
		public string frFont
		{
			get 
			{
				return _frFont;
			}
			set 
			{
				if (_frFont != value)
				{
					_frFont = value;
					GDEDataManager.SetString(_key + "_" + frFontKey, _frFont);
				}
			}
		}
		#endregion

		#region load-save-methods
		/// <summary>
		/// Reads every field from dict under its bare field name, then calls LoadFromSavedData so
		/// values stored under the composite keys are applied on top. With a null dict it goes
		/// straight to that second step, and fields keep whatever they held before.
		/// </summary>
		public override void LoadFromDict(string dataKey, System.Collections.Generic.Dictionary<string, object> dict)
		{
			_key = dataKey;

			// The null case still assigns the key above first, so the instance is retargeted even
			// when no dictionary is given.
			if (dict == null)
			{
				LoadFromSavedData(dataKey);

				return;
			}

			// Reads go straight into the backing fields through out parameters, bypassing the
			// setters, so loading from the dictionary writes nothing to GDEDataManager.
			dict.TryGetBool(bestfitKey, out _bestfit);
			dict.TryGetInt(krSizeKey, out _krSize);
			dict.TryGetInt(jpSizeKey, out _jpSize);
			dict.TryGetInt(enSizeKey, out _enSize);
			dict.TryGetInt(geSizeKey, out _geSize);
			dict.TryGetInt(frSizeKey, out _frSize);
			dict.TryGetInt(krMinSizeKey, out _krMinSize);
			dict.TryGetInt(krMaxSizeKey, out _krMaxSize);
			dict.TryGetInt(jpMinSizeKey, out _jpMinSize);
			dict.TryGetInt(jpMaxSizeKey, out _jpMaxSize);
			dict.TryGetInt(enMinSizeKey, out _enMinSize);
			dict.TryGetInt(enMaxSizeKey, out _enMaxSize);
			dict.TryGetInt(geMinSizeKey, out _geMinSize);
			dict.TryGetInt(geMaxSizeKey, out _geMaxSize);
			dict.TryGetInt(frMinSizeKey, out _frMinSize);
			dict.TryGetInt(frMaxSizeKey, out _frMaxSize);
			dict.TryGetFloat(krLineSpacingKey, out _krLineSpacing);
			dict.TryGetFloat(jpLineSpacingKey, out _jpLineSpacing);
			dict.TryGetFloat(enLineSpacingKey, out _enLineSpacing);
			dict.TryGetFloat(geLineSpacingKey, out _geLineSpacing);
			dict.TryGetFloat(frLineSpacingKey, out _frLineSpacing);
			dict.TryGetString(krFontKey, out _krFont);
			dict.TryGetString(jpFontKey, out _jpFont);
			dict.TryGetString(enFontKey, out _enFont);
			dict.TryGetString(geFontKey, out _geFont);
			dict.TryGetString(frFontKey, out _frFont);

			// This must come after the dictionary reads. LoadFromSavedData passes each field's
			// current value to the getter, so the dictionary values read above are what it
			// receives.
			LoadFromSavedData(dataKey);
		}
		
		/// <summary>
		/// Re-reads all 26 fields from GDEDataManager, each under the record key, an underscore and
		/// the field name. It passes the field's present value as the second argument and stores
		/// whatever comes back. Called alone, it works from values left by earlier loads or
		/// setters; called through LoadFromDict, it works from the dictionary values.
		/// </summary>
		public override void LoadFromSavedData(string dataKey)
		{
			// Reassigns the key, so calling this with a different key retargets the instance and
			// every later setter and Reset.
			_key = dataKey;

			_bestfit = GDEDataManager.GetBool(_key + "_" +  bestfitKey, _bestfit);
			_krSize = GDEDataManager.GetInt(_key + "_" +  krSizeKey, _krSize);
			_jpSize = GDEDataManager.GetInt(_key + "_" +  jpSizeKey, _jpSize);
			_enSize = GDEDataManager.GetInt(_key + "_" +  enSizeKey, _enSize);
			_geSize = GDEDataManager.GetInt(_key + "_" +  geSizeKey, _geSize);
			_frSize = GDEDataManager.GetInt(_key + "_" +  frSizeKey, _frSize);
			_krMinSize = GDEDataManager.GetInt(_key + "_" +  krMinSizeKey, _krMinSize);
			_krMaxSize = GDEDataManager.GetInt(_key + "_" +  krMaxSizeKey, _krMaxSize);
			_jpMinSize = GDEDataManager.GetInt(_key + "_" +  jpMinSizeKey, _jpMinSize);
			_jpMaxSize = GDEDataManager.GetInt(_key + "_" +  jpMaxSizeKey, _jpMaxSize);
			_enMinSize = GDEDataManager.GetInt(_key + "_" +  enMinSizeKey, _enMinSize);
			_enMaxSize = GDEDataManager.GetInt(_key + "_" +  enMaxSizeKey, _enMaxSize);
			_geMinSize = GDEDataManager.GetInt(_key + "_" +  geMinSizeKey, _geMinSize);
			_geMaxSize = GDEDataManager.GetInt(_key + "_" +  geMaxSizeKey, _geMaxSize);
			_frMinSize = GDEDataManager.GetInt(_key + "_" +  frMinSizeKey, _frMinSize);
			_frMaxSize = GDEDataManager.GetInt(_key + "_" +  frMaxSizeKey, _frMaxSize);
			_krLineSpacing = GDEDataManager.GetFloat(_key + "_" +  krLineSpacingKey, _krLineSpacing);
			_jpLineSpacing = GDEDataManager.GetFloat(_key + "_" +  jpLineSpacingKey, _jpLineSpacing);
			_enLineSpacing = GDEDataManager.GetFloat(_key + "_" +  enLineSpacingKey, _enLineSpacing);
			_geLineSpacing = GDEDataManager.GetFloat(_key + "_" +  geLineSpacingKey, _geLineSpacing);
			_frLineSpacing = GDEDataManager.GetFloat(_key + "_" +  frLineSpacingKey, _frLineSpacing);
			// For key "title" this requests "title_krFont", and the result replaces the field even
			// if it is null.
			_krFont = GDEDataManager.GetString(_key + "_" +  krFontKey, _krFont);
			_jpFont = GDEDataManager.GetString(_key + "_" +  jpFontKey, _jpFont);
			_enFont = GDEDataManager.GetString(_key + "_" +  enFontKey, _enFont);
			_geFont = GDEDataManager.GetString(_key + "_" +  geFontKey, _geFont);
			_frFont = GDEDataManager.GetString(_key + "_" +  frFontKey, _frFont);
		}
		#endregion
		
		#region reset-methods
		/// <summary>
		/// Restores one field in three steps. It asks GDEDataManager to reset this record's bestfit
		/// entry, fetches the record's dictionary with Get, and reads bestfit from it into the
		/// backing field. Other fields keep their current values, and no setter runs, so nothing is
		/// written back.
		/// </summary>
		public void Reset_bestfit()
		{
			GDEDataManager.ResetToDefault( _key, bestfitKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			// Unlike LoadFromDict, this reads from the dictionary alone and applies no overlay of
			// a value saved under the composite key.
			dict.TryGetBool(bestfitKey, out _bestfit);
		}
		
		/// <summary>
		/// Same three steps for krSize, read with TryGetInt. Each Reset_ method below differs only
		/// in the field name and the typed TryGet call.
		/// </summary>
		public void Reset_krSize()
		{
			GDEDataManager.ResetToDefault( _key, krSizeKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(krSizeKey, out _krSize);
		}
		
		public void Reset_jpSize()
		{
			GDEDataManager.ResetToDefault( _key, jpSizeKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(jpSizeKey, out _jpSize);
		}
		
		public void Reset_enSize()
		{
			GDEDataManager.ResetToDefault( _key, enSizeKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(enSizeKey, out _enSize);
		}
		
		public void Reset_geSize()
		{
			GDEDataManager.ResetToDefault( _key, geSizeKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(geSizeKey, out _geSize);
		}
		
		public void Reset_frSize()
		{
			GDEDataManager.ResetToDefault( _key, frSizeKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(frSizeKey, out _frSize);
		}
		
		/// <summary>
		/// Min and max resets are separate: resetting krMinSize leaves krMaxSize and krSize as they
		/// are, in memory and in GDEDataManager.
		/// </summary>
		public void Reset_krMinSize()
		{
			GDEDataManager.ResetToDefault( _key, krMinSizeKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(krMinSizeKey, out _krMinSize);
		}
		
		public void Reset_krMaxSize()
		{
			GDEDataManager.ResetToDefault( _key, krMaxSizeKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(krMaxSizeKey, out _krMaxSize);
		}
		
		public void Reset_jpMinSize()
		{
			GDEDataManager.ResetToDefault( _key, jpMinSizeKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(jpMinSizeKey, out _jpMinSize);
		}
		
		public void Reset_jpMaxSize()
		{
			GDEDataManager.ResetToDefault( _key, jpMaxSizeKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(jpMaxSizeKey, out _jpMaxSize);
		}
		
		public void Reset_enMinSize()
		{
			GDEDataManager.ResetToDefault( _key, enMinSizeKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(enMinSizeKey, out _enMinSize);
		}
		
		public void Reset_enMaxSize()
		{
			GDEDataManager.ResetToDefault( _key, enMaxSizeKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(enMaxSizeKey, out _enMaxSize);
		}
		
		public void Reset_geMinSize()
		{
			GDEDataManager.ResetToDefault( _key, geMinSizeKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(geMinSizeKey, out _geMinSize);
		}
		
		public void Reset_geMaxSize()
		{
			GDEDataManager.ResetToDefault( _key, geMaxSizeKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(geMaxSizeKey, out _geMaxSize);
		}
		
		public void Reset_frMinSize()
		{
			GDEDataManager.ResetToDefault( _key, frMinSizeKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(frMinSizeKey, out _frMinSize);
		}
		
		public void Reset_frMaxSize()
		{
			GDEDataManager.ResetToDefault( _key, frMaxSizeKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(frMaxSizeKey, out _frMaxSize);
		}
		
		/// <summary>
		/// The line-spacing resets read through TryGetFloat into the float fields.
		/// </summary>
		public void Reset_krLineSpacing()
		{
			GDEDataManager.ResetToDefault( _key, krLineSpacingKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat(krLineSpacingKey, out _krLineSpacing);
		}
		
		public void Reset_jpLineSpacing()
		{
			GDEDataManager.ResetToDefault( _key, jpLineSpacingKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat(jpLineSpacingKey, out _jpLineSpacing);
		}
		
		public void Reset_enLineSpacing()
		{
			GDEDataManager.ResetToDefault( _key, enLineSpacingKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat(enLineSpacingKey, out _enLineSpacing);
		}
		
		public void Reset_geLineSpacing()
		{
			GDEDataManager.ResetToDefault( _key, geLineSpacingKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat(geLineSpacingKey, out _geLineSpacing);
		}
		
		public void Reset_frLineSpacing()
		{
			GDEDataManager.ResetToDefault( _key, frLineSpacingKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat(frLineSpacingKey, out _frLineSpacing);
		}
		
		/// <summary>
		/// The font resets read through TryGetString into the string fields.
		/// </summary>
		public void Reset_krFont()
		{
			GDEDataManager.ResetToDefault( _key, krFontKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(krFontKey, out _krFont);
		}
		
		public void Reset_jpFont()
		{
			GDEDataManager.ResetToDefault( _key, jpFontKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(jpFontKey, out _jpFont);
		}
		
		public void Reset_enFont()
		{
			GDEDataManager.ResetToDefault( _key, enFontKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(enFontKey, out _enFont);
		}
		
		public void Reset_geFont()
		{
			GDEDataManager.ResetToDefault( _key, geFontKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(geFontKey, out _geFont);
		}
		
		public void Reset_frFont()
		{
			GDEDataManager.ResetToDefault( _key, frFontKey);
			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(frFontKey, out _frFont);
		}
		
		/// <summary>
		/// Resets all 26 field entries under this record's key, then reloads every field through
		/// LoadFromDict with the record's dictionary. Values persisted under composite keys are
		/// then applied on top, as in a normal load.
		/// </summary>
		public void ResetAll()
		{
			// Font, size and spacing are grouped per prefix, followed by bestfit and the min/max
			// pairs. Each field name appears once, covering every field declared above.
			GDEDataManager.ResetToDefault(_key, krFontKey);
			GDEDataManager.ResetToDefault(_key, krSizeKey);
			GDEDataManager.ResetToDefault(_key, krLineSpacingKey);
			GDEDataManager.ResetToDefault(_key, jpFontKey);
			GDEDataManager.ResetToDefault(_key, jpSizeKey);
			GDEDataManager.ResetToDefault(_key, jpLineSpacingKey);
			GDEDataManager.ResetToDefault(_key, enFontKey);
			GDEDataManager.ResetToDefault(_key, enSizeKey);
			GDEDataManager.ResetToDefault(_key, enLineSpacingKey);
			GDEDataManager.ResetToDefault(_key, geFontKey);
			GDEDataManager.ResetToDefault(_key, geSizeKey);
			GDEDataManager.ResetToDefault(_key, geLineSpacingKey);
			GDEDataManager.ResetToDefault(_key, frFontKey);
			GDEDataManager.ResetToDefault(_key, frSizeKey);
			GDEDataManager.ResetToDefault(_key, frLineSpacingKey);
			GDEDataManager.ResetToDefault(_key, bestfitKey);
			GDEDataManager.ResetToDefault(_key, krMinSizeKey);
			GDEDataManager.ResetToDefault(_key, krMaxSizeKey);
			GDEDataManager.ResetToDefault(_key, jpMinSizeKey);
			GDEDataManager.ResetToDefault(_key, jpMaxSizeKey);
			GDEDataManager.ResetToDefault(_key, enMinSizeKey);
			GDEDataManager.ResetToDefault(_key, enMaxSizeKey);
			GDEDataManager.ResetToDefault(_key, geMinSizeKey);
			GDEDataManager.ResetToDefault(_key, geMaxSizeKey);
			GDEDataManager.ResetToDefault(_key, frMinSizeKey);
			GDEDataManager.ResetToDefault(_key, frMaxSizeKey);

			System.Collections.Generic.Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			// If Get leaves dict null, LoadFromDict falls back to LoadFromSavedData alone, and the
			// fields keep their pre-reset values as the getter's second argument.
			LoadFromDict(_key, dict);
		}
		#endregion
	}
}
