/*
 * Assembles what the gacha top screen shows from the gacha top response. The repository turns each
 * of the three record lists into the distinct master models they refer to. The factory singleton
 * then bundles those models with the notice message. SelectGachaModel performs the lookup for
 * every kind: it asks the given repository for its models and matches them to the records by
 * GetId. GachaModel holds the resulting sequences and the message as public fields, keeping the
 * references it is given.
 */
namespace Alice.Model.Gacha
{
    using System.Collections.Generic;
    using System.Linq;
    using Aries.Common;
    using Alice.Data.Gacha;
    using Alice.Net.Http.Gacha;

    /// <summary>
    /// ガチャトップに表示する情報をカプセル化したモデルクラス
    /// </summary>
    public class GachaModel {
        /// <summary>
        /// ガチャのマスタデータ種類
        /// </summary>
        public IEnumerable<GachaMstModel> gachaMstModelList;

		public IEnumerable<GachaSeriesMstModel> gachaSeriesMstModelList;

		public IEnumerable<GachaPickupMstModel> gachaPickupMstModelList;

        /// <summary>
        /// ガチャTOPに出す告知
        /// </summary>
        public string gachaTopNoticeMessage;

        public GachaModel(IEnumerable<GachaMstModel> gachaMstModelList, IEnumerable<GachaSeriesMstModel> gachaSeriesMstModelList, IEnumerable<GachaPickupMstModel> gachaPickupMstModelList, string gachaTopNoticeMessage) {
			this.gachaMstModelList       = gachaMstModelList;
			this.gachaSeriesMstModelList = gachaSeriesMstModelList;
			this.gachaPickupMstModelList = gachaPickupMstModelList;

			this.gachaTopNoticeMessage = gachaTopNoticeMessage;
        }
    }

    public class GachaModelFactory : AriesSingleton<GachaModelFactory> {

        public GachaModel Create(IEnumerable<GachaMstModel> gachaMstModelList, IEnumerable<GachaSeriesMstModel> gachaSeriesMstModelList, IEnumerable<GachaPickupMstModel> gachaPickupMstModelList, string gachaTopNoticeMessage) {
            return new GachaModel(gachaMstModelList, gachaSeriesMstModelList, gachaPickupMstModelList, gachaTopNoticeMessage);
        }
    }

    /// <summary>
    /// ガチャモデルリポジトリ
    /// </summary>
    public class GachaModelRepository : AriesSingleton<GachaModelRepository> {
        /// <summary>
        /// NTP_GET_GACHA_TOPで取得したデータから、ガチャモデルの一覧を組み立てる
        /// </summary>
        public GachaModel GetGachaModelList(GetGachaTopRes initialLoadData) {
            // Each list is resolved through its own repository and record type, and GetId is the
            // only link between a record and its master model.
            var gachaMstModelList        = SelectGachaModel<GachaMstModel, GachaMstModelRepository, GachaDataRecord>(
                GachaMstModelRepository.Instance, initialLoadData.gachaList);
            var gachaSeriesMstModelList = SelectGachaModel<GachaSeriesMstModel, GachaSeriesMstModelRepository, GachaSeriesDataRecord>(
                GachaSeriesMstModelRepository.Instance, initialLoadData.gachaSeriesList);
            var gachaPickupMstModelList = SelectGachaModel<GachaPickupMstModel, GachaPickupMstModelRepository, GachaPickupDataRecord>(
                GachaPickupMstModelRepository.Instance, initialLoadData.gachaPickupList);
            return GachaModelFactory.Instance.Create(gachaMstModelList, gachaSeriesMstModelList, gachaPickupMstModelList, initialLoadData.gachaTopNoticeMessage);
        }

        /// <summary>
        /// 各GachaXxxMstDataの情報をもとにGachaXxxMstModelを直列化して返す
        /// </summary>
        /// <param name="u">各GachaXxxMstModelRepository</param>
        /// <param name="gachaList">GachaXxxDataRecord一覧</param>
        /// <typeparam name="T">IGachaModel実装クラス</typeparam>
        /// <typeparam name="U">IGachaModelRepository実装クラス</typeparam>
        /// <typeparam name="V">IGachaRecord実装クラス</typeparam>
        private IEnumerable<T> SelectGachaModel<T, U, V>(U u, V[] gachaList)
            where T : IGachaModel
            where U : IGachaRepository
            where V : IGachaRecord
        {
            var gachaModelHashSet = new HashSet<T>();
            // Groups the repository's models by id once, so each record lookup below is a single
            // key access. Several models sharing an id stay together under one key.
            var idModelLookup = u.GetGachaModelList<T>().ToLookup(p => p.GetId());
            foreach (var record in gachaList) {
                // FirstOrDefault takes the first model with the record's id. A record whose id has
                // no model yields default(T), which is added as well, so for a class type the set
                // can hold one null.
                var mst = idModelLookup[record.GetId()].FirstOrDefault(); 
                // The HashSet keeps each model once: if records 7, 7 and 9 map to models A, A and
                // B, the result is {A, B}. Its enumeration order is not tied to the record order.
                gachaModelHashSet.Add(mst);
            }
            return gachaModelHashSet;
        }
    }
}
