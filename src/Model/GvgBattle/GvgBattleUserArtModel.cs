using Alice.Data.GvgBattle;
using Alice.Data.Mst;

namespace Alice.Model.GvgBattle
{
    /// <summary>
    /// ギルドで使用可能なアーツのモデル
    /// </summary>
    [Dump]
    public class GvgBattleUserArtModel
    {
        /// <summary>
        /// ギルドで使用可能なアーツのデータ
        /// </summary>
        private GvgBattleUserArtRecord art;

        /// <summary>
        /// アーツのデータ
        /// </summary>
        private ArtMstRecord artMst;

        /// <summary>
        /// ギルドで使用可能なアーツのモデル
        /// </summary>
        /// <param name="art"></param>
        internal GvgBattleUserArtModel(GvgBattleUserArtRecord art, ArtMstRecord artMst)
        {
            // The record may be null when the repository finds no match by id; only
            // isGuildAlreadyUsed guards against that.
            this.art = art;
            this.artMst = artMst;
        }

        /// <summary>
        /// アーツのマスターID
        /// </summary>
        public int artMstId { get { return artMst.artMstId; } }

        /// <summary>
        /// アーツの名前
        /// </summary>
        public string name { get { return artMst.name; } }

        /// <summary>
        /// 説明文
        /// </summary>
        public string description { get { return artMst.description; } }

        /// <summary>
        /// アーツの硬直時間
        /// </summary>
        public int leadTime { get { return artMst.leadTime; } }

        /// <summary>
        /// 範囲種別
        /// </summary>
        public int rangeType { get { return artMst.rangeType; } }

        /// <summary>
        /// 効果の持続時間
        /// </summary>
        public int duration { get { return artMst.duration; } }

        /// <summary>
        /// 付与したステータスのアイコンのリソース名
        /// </summary>
        public string resourceName { get { return artMst.resourceName; } }

        /// <summary>
        /// 使用にかかるSP
        /// </summary>
        public int useSp { get { return artMst.sp; } }

        /// <summary>
        /// カードマスターID
        /// </summary>
        public int cardMstId { get { return art.cardMstId; } }
        
        /// <summary>
        /// ギルド内で既に使用されているか
        /// </summary>
        public bool isGuildAlreadyUsed { get { return !object.ReferenceEquals(art, null) && art.isGuildAlreadyUsed; } }
    }
}
