/*
 * Record for one auto word chat message by a user, plus AutoWord, a lighter pair of that message's
 * id and text.
 */
using System;
using SQLite4Unity3d;
using RenvaNix.Core.Local;

namespace Alice.Data.Chat
{

	/// <summary>
	/// ChatAutoWordDataクラス
	/// </summary>
	public class ChatAutoWordDataRecord : RecordBase
	{
		public int chatAutoWordDataId { get; set; }

		public int autoWordType { get; set;}
		
		public int userId { get; set;}
		
		public string message { get; set;}
		
		public DateTime createdTime { get; set;}

		public DateTime updatedTime { get; set;}
	}
	
	public class AutoWord
	{
		public int chatAutoWordDataId;
		public string message;
		
		/// <summary>
		/// Copies both arguments into the fields as given.
		/// </summary>
		public AutoWord(int chatAutoWordDataId, string message)
		{
			this.chatAutoWordDataId = chatAutoWordDataId;
			this.message = message;
		}
	}

}
