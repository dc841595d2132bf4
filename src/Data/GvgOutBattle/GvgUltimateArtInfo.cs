namespace Alice.Data.GvgOutBattle
{
    /// <summary>
    /// ギルドの発動回数
    /// 敵ギルドの発動回数
    /// 使用した場合はtrue
    /// 使用していない場合はfalse
    /// 一回使用したらそのターンは使用できない
    /// </summary>
    public class GvgUltimateArtInfo
    {
        /// <summary>
        /// How many times each guild has set off each ultimate art in this battle.
        /// </summary>
        public int gvgDataId;
        public GvgUltimateArtRecord[] gvgUltimateArtDataList;
    }
}
