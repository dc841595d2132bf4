namespace Alice.Net.Socket.GvgBattle.Response
{
    /// <summary>
    /// gvgバトルルーム参加したユーザー以外に送られるイベント
    /// </summary>
	[System.Serializable]
	[Dump]
    public class GvgBattleJoinRoomMemberRes {

		/// <summary>
		/// ユーザーID
		/// </summary>
		public int userId;

        /// <summary>
        /// 参加時エフェクトの表示とか
        /// </summary>
        public bool showEffect;
	}
}
