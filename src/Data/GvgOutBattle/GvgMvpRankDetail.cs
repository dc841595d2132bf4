namespace Alice.Data.GvgOutBattle
{
    /// <summary>
    /// One MVP placing that compares guild A with guild B.
    /// </summary>
    public class GvgMvpRankDetail
    {
        /// <summary>
        /// 順位（0～2）
        /// </summary>
        public int rank;

        /// <summary>
        /// GvG対戦順位で取得したギルドAの値
        /// </summary>
        public int valueA;

        /// <summary>
        /// GvG対戦順位で取得したギルドBの値
        /// </summary>
        public int valueB;

        /// <summary>
        /// 聖霊奪還戦ギルドAのユーザーID
        /// </summary>
        public int userIdA;

        /// <summary>
        /// 聖霊奪還戦ギルドBのユーザーID
        /// </summary>
        public int userIdB;

        /// <summary>
        /// GvG対戦順位で取得したギルドAのマスターの名前
        /// </summary>
        public string nameA;

        /// <summary>
        /// GvG対戦順位で取得したギルドBのマスターの名前
        /// </summary>
        public string nameB;
    }
}
