namespace Alice.Data.GvgOutBattle
{
/// <summary>
/// ギルドMVP
/// ギルド貢献ポイント順位
/// HP回復量
/// 攻強化
/// 防強化
/// 攻弱体
/// 防弱体
/// 最大コンボ数
/// </summary>
public class GvgMvpRankRecord
    {
        /// <summary>
        /// Each array holds one entry per placing, with guild A and guild B side by side.
        /// </summary>
        public GvgMvpRankDetail[] guildPoint;
        public GvgMvpRankDetail[] hpRecover;
        public GvgMvpRankDetail[] attackBuff;
        public GvgMvpRankDetail[] defenceBuff;
        public GvgMvpRankDetail[] attackDebuff;
        public GvgMvpRankDetail[] defenceDebuff;
        public GvgMvpRankDetail[] comboCount;
    }
}
