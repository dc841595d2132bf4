namespace Alice.Data.GvgEvent
{
/// <summary>
/// gvgEventリワードデータ最新更新回数
/// 報酬獲得数
/// ギルド対戦決着回数
/// </summary>
public class GvgEventRewardInfoData
    {
        /// <summary>
        /// 報酬獲得が反映されている最新のポイントを取得
        /// この条件を満たしていなければ、報酬獲得ボタンを押下不可能にする
        /// </summary>
        public int winPoint;

        /// <summary>
        /// 報酬獲得が反映されている最新のランキングを取得
        /// この条件を満たしていなければ、報酬獲得ボタンを押下不可能にする
        /// </summary>
        public int ranking;

        /// <summary>
        /// 最新のギルド対戦決着回数を返却
        /// これより少なければ、報酬獲得を押下不可能にする
        /// （ボタン自体は見える状態）
        /// </summary>
        public int mainBattleResult;

        /// <summary>
        /// winPoint報酬リスト
        /// </summary>
        public GvgEventRewardData[] winPointRewardList;
        /// <summary>
        /// 順位報酬リスト
        /// </summary>
        public GvgEventRewardData[] rankingRewardList;
        /// <summary>
        /// GvG本戦最新報酬リスト
        /// ギルド対戦勝敗報酬リスト
        /// </summary>
        public GvgEventRewardData[] mainBattleRewardList;
    }
}
