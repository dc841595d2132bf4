using Alice.Data.GvgBattle;

namespace Alice.Net.Socket.GvgBattle.Response
{
    /// <summary>
    /// システムスケジュール情報の取得
    /// </summary>
	[System.Serializable]
	[Dump]
    public class GvgBattleSystemScheduleInfoRes {

		/// <summary>
		/// 戦況データ
		/// </summary>
		public GvgBattleSituationHistoryInfluenceData gvgSituationHistory;

        /// <summary>
        /// アーツ使用履歴
        /// </summary>
        public GvgBattleStartArtData artHistory;

        /// <summary>
        /// 必殺技使用履歴
        /// </summary>
        public GvgBattleStartUltimateArtData ultimateArtHistory;

        /// <summary>
        /// システム戦行動情報（使用したアクション名と、影響データ）
        /// </summary>
        public GvgBattleUserActRes systemAiAct;

	}
}
