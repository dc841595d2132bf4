using Aries.Chat;

namespace Alice.View.Chat
{
	/// <summary>
	/// Setup data of the chat report popup ("ChatContractInputPopup"): the message being reported.
	/// </summary>
	public class ChatContractInputData
	{
		public Message message;

		public ChatContractInputData(Message message)
		{
			this.message = message;
		}
	}
}
