/*
 * Record for one fixed chat message a user has set, linked to a fixed message master. FixedMessage
 * is a lighter pair of the message's id and text.
 */
using System;
using SQLite4Unity3d;
using RenvaNix.Core.Local;

namespace Alice.Data.Chat
{

	/// <summary>
	/// ChatFixedMessageDataクラス
	/// </summary>
	public class ChatFixedMessageDataRecord : RecordBase
	{
		public int chatFixedMessageDataId { get; set; }
			
		public int chatFixedMessageMstId { get; set;}
		
		public int userId { get; set;}
		
		public string fixedMessage { get; set;}

		public DateTime createdTime { get; set;}

		public DateTime updatedTime { get; set;}
	}
	
	public class FixedMessage
	{
		public int chatFixedMessageDataId;
		public string fixedMessage;
		
		/// <summary>
		/// Sets both fields straight from the arguments.
		/// </summary>
		public FixedMessage(int chatFixedMessageDataId, string fixedMessage)
		{
			this.chatFixedMessageDataId = chatFixedMessageDataId;
			this.fixedMessage = fixedMessage;
		}
	}

}
