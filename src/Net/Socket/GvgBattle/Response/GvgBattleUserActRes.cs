using Alice.Data.GvgBattle;

namespace Alice.Net.Socket.GvgBattle.Response
{
    /// <summary>
    /// ユーザー行動情報
    /// </summary>
	[System.Serializable]
	[Dump]
    public class GvgBattleUserActRes {

		/// <summary>
		/// 行動がもたらす影響のデータ
		/// </summary>
		public GvgBattleUserActInfluenceData[] influence;
	}
}
