namespace Alice.View.Chat
{
	/// <summary>
	/// Implicit values from 0; Direct is the default.
	/// </summary>
	public enum ChatRoomType
	{
		/// <summary> ダイレクトチャット </summary>
		Direct,
		/// <summary> グループチャット </summary>
		Group,
		/// <summary> ギルドチャット </summary>
		Guild,
		/// <summary> GVGチャット </summary>
		GVG,
		/// <summary> クエストチャット </summary>
		Quest,
	}
}
