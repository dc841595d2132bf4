namespace Alice.Net.Socket.GvgBattle.Response
{
    /// <summary>
    /// gvgバトルルーム参加したユーザーから自分へ送られるイベント
    /// </summary>
	[System.Serializable]
	[Dump]
    public class GvgBattleJoinRoomMeRes {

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
