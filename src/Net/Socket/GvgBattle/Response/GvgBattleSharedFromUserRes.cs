using Alice.Data.GvgBattle;

namespace Alice.Net.Socket.GvgBattle.Response
{
    /// <summary>
    /// 他ユーザー用の情報変更通信
    /// </summary>
	[System.Serializable]
	[Dump]
    public class GvgBattleSharedFromUserRes {

		/// <summary>
		/// 攻撃ターゲットと所属ギルド情報
		/// </summary>
		public GvgBattleSharedFromUserRecord user;
	}
}
