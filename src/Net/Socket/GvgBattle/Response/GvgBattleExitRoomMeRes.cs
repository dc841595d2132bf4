namespace Alice.Net.Socket.GvgBattle.Response
{
    /// <summary>
    /// gvgバトルルーム退出
    /// </summary>
    [System.Serializable]
    [Dump]
    public class GvgBattleExitRoomMeRes
    {
        /// <summary>
        /// 退出結果
        /// </summary>
        public bool isSuccess;

        /// <summary>
        /// ユーザーID
        /// </summary>
        public int userId;
    }
}
