namespace Alice.Net.Socket.GvgBattle.Response
{
    /// <summary>
    /// gvgバトルシステム戦タイムアウト
    /// </summary>
	[System.Serializable]
	[Dump]
    public class GvgBattleSystemBattleOuttimeRes {

		/// <summary>
		/// タイムアウト時のステータス
		/// </summary>
		public int status;

	}
}
