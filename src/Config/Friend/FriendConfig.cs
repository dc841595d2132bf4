/*
 * Holds friend-screen constants: list-type IDs, sort and order choices, and the UI messages, with
 * two helpers that map the sort and order enums to display labels.
 */
namespace Alice.Config.Friend
{
	public static class FriendConfig
	{
		public enum FriendListExtensionMstId
		{
			Follow = 1,
			Follower = 2,
			FollowerDeleted = 3,
			Block = 4,
			Recommend = 5
		}

		public enum FriendSortingType
		{
			AddTime,
			LoginTime,
			Level,
			TotalPower,
			AttackPower,
			DefencePower,
		}

		public enum FriendOrderType
		{
			Ascending,
			Descending,
		}

		public const string UnblockConfirmMessage = "要解除封鎖嗎？";
		public const string UnblockMessage = "已解除封鎖。";
		public const string FriendDeleteConfirmMessage = "要解除朋友嗎？";
		public const string FriendDeleteMessage = "已解除朋友。";
		public const string RegistFriendConfirmMessage = "要登錄為朋友嗎？";
		public const string RegistFriendMessage = "同意成為朋友。";
		public const string FollowerDeleteConfirmMessage = "要刪除追蹤者嗎？";
		public const string FollowerDeleteMessage = "已刪除追蹤者。";
		public const string SearchFriendErrorMessage = "請輸入9位數的coach ID。";
		public const string FriendPassErrorMessage = "請輸入5位數的朋友密碼。";
		public const string FriendPassInputTitle = "輸入朋友的朋友密碼";

		/// <summary>
		/// Indexes a label array by the enum's int value, so the array order must match
		/// FriendSortingType. For example, Level (2) returns "coach Lv.". A cast value outside 0–5
		/// throws IndexOutOfRangeException.
		/// </summary>
		public static string GetFriendSortingType(FriendSortingType friendSortingType)
		{
			string[] strings = {
				"登錄日期",
				"登入日數",
				"coach Lv.",
				"戰鬥力",
				"攻擊力",
				"防禦力"};
			return strings[(int)friendSortingType];
		}

		/// <summary>
		/// Same index lookup over two labels: Ascending (0) takes the first and Descending (1) the
		/// second.
		/// </summary>
		public static string GetFriendOrderType(FriendOrderType friendOrderType)
		{
			string[] strings = {
				"由小到大",
				"由大到小"};
			return strings[(int)friendOrderType];
		}
	}
}
