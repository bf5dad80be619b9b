using System.Collections.Generic;
using GameDataEditor;


namespace GameDataEditor
{
	/// <summary>
	/// Saved state of one quest (schema User_QuestData, item named after the quest, e.g.
	/// "Quest_0"): whether it was completed and whether its story was read.
	/// </summary>
	public class GDEUser_QuestDataData : IGDEData
	{
		public GDEUser_QuestDataData()
		{
			_key = string.Empty;
		}
	
		public GDEUser_QuestDataData( string key )
		{
			_key = key;
		}
	
		private bool _isCompleted;
		private bool _isRead;
		
		
		
		public bool isCompleted
		{
			get { return _isCompleted; }
			set
			{
				if ( _isCompleted != value )
				{
					_isCompleted = value;
					GDEDataManager.SetBool( _key + "_" + isCompletedKey, _isCompleted );
				}
			}
		}
		public bool isRead
		{
			get { return _isRead; }
			set
			{
				if ( _isRead != value )
				{
					_isRead = value;
					GDEDataManager.SetBool( _key + "_" + isReadKey, _isRead );
				}
			}
		}
		
		#region GDE Data
		
		
		// Fields
		static string isCompletedKey = "isCompleted";
		static string isReadKey = "isRead";
		
		/// <summary>
		/// Loads from dictionary.
		/// </summary>
		/// <param name="dataKey">Data key.</param>
		/// <param name="dict">Dictionary where data comes from.</param>
		public override void LoadFromDict( string dataKey, Dictionary<string,object> dict )
		{
			this._key = dataKey;
			if ( dict == null )
			{
				this.LoadFromSavedData( dataKey );
				return;
			}
			dict.TryGetBool( isCompletedKey, 		out _isCompleted );
			dict.TryGetBool( isReadKey, 		out _isRead );
			this.LoadFromSavedData( dataKey );
		}
		
		/// <summary>
		/// This will set all values to the last saved data by user.
		/// </summary>
		/// <param name="dataKey">Data key.</param>
		public override void LoadFromSavedData( string dataKey )
		{
			_key = dataKey;
			_isCompleted 		= GDEDataManager.GetBool( _key + "_" + isCompletedKey, _isCompleted );
			_isRead 		= GDEDataManager.GetBool( _key + "_" + isReadKey, _isRead );
		}
		
		/// <summary>
		/// Reset to default value defined in GDE Tool
		/// </summary>
		public void Reset_isCompleted()
		{
			GDEDataManager.ResetToDefault( this._key, isCompletedKey );
			Dictionary<string, object> dict = null;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetBool( isCompletedKey, out _isCompleted );
		}
		
		public void Reset_isRead()
		{
			GDEDataManager.ResetToDefault( this._key, isReadKey );
			Dictionary<string, object> dict = null;
			GDEDataManager.Get( _key, out dict );
			dict.TryGetBool( isReadKey, out _isRead );
		}
		
		/// <summary>
		///	Reset all values to default
		/// </summary>
		public void ResetAll()
		{
			GDEDataManager.ResetToDefault( this._key, isCompletedKey );
			GDEDataManager.ResetToDefault( this._key, isReadKey );
			Dictionary<string, object> dict = null;
			GDEDataManager.Get( _key, out dict );
			this.LoadFromDict( _key, dict );
		}
		
		#endregion
		
	}
}
