namespace Alice.View.QuestOutBattle
{
	/// <summary>
	/// クエストの参加者の範囲
	/// </summary>
	public enum QuestSetUnitInfoViewType
	{
		/// <summary> 誰でも参加可能 </summary>
		Anyone,

		/// <summary> フレンドのみ </summary>
		Friend,

		/// <summary> ギルドメンバーのみ </summary>
		GuildMember,

		/// <summary> 特定のフレンドのみ </summary>
		SpecificFriend,

		/// <summary> ギルドメンバーとフレンドユーザー </summary>
		GuildMemberAndFriend,
	}
}
