using Alice.Data.Collection;
using Alice.Net.Http.Collection;

using Aries.Http;

using RenvaNix.Util;

namespace Alice.Model.Collection
{
    /// <summary>
    /// 図鑑データモデル.
    /// </summary>
    public class CollectionDataModel
    {
        // 生のデータレコード
        public CollectionDataRecord collectionDataRecord;

        /// <summary>
        /// Initializes a new instance of the <see cref="Alice.Model.Collection.CollectionDataModel"/> class.
        /// </summary>
        /// <param name="collectionDataRecord">図鑑データレコード.</param>
        public CollectionDataModel(CollectionDataRecord collectionDataRecord)
        {
            // Kept by reference; the record is a public field, so callers can change it under the
            // model.
            this.collectionDataRecord = collectionDataRecord;
        }

        /// <summary>
        /// 対象の内部型.
        /// </summary>
        /// <value>対象の内部型.</value>
        public int ObjectType
        {
            get { return this.collectionDataRecord.objectType;}
        }

        /// <summary>
        /// 対象のId.
        /// </summary>
        /// <value>対象のId.</value>
        public int ObjectId
        {
            get { return this.collectionDataRecord.objectId;}
        }

        /// <summary>
        /// 対象の最大Lv.
        /// </summary>
        /// <value>対象の最大Lv.</value>
        public int ObjectMaxLv
        {
            get { return this.collectionDataRecord.objectMaxLv;}
        }
    }
}
