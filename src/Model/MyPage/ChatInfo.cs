namespace Alice.Model.MyPage
{
	/// <summary>
	/// チャット情報. RoomType values follow Alice.View.Chat.ChatRoomType (Direct 0, Group 1,
	/// Guild 2), the roomType the chat server sends.
	/// </summary>
	public static class ChatInfo
	{
		public enum RoomType
		{
			/// <summary> ダイレクトチャット </summary>
			PrivateChat = 0,
			/// <summary> グループチャット </summary>
			PartyChat = 1,
			/// <summary> ギルドチャット </summary>
			Guild = 2,
		}
	}
}
