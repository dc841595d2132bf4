/*
 * Singleton factory that wraps one collection data record in a new CollectionDataModel.
 * GetByRecordList in the repository calls it once per record.
 */
using Aries.Common;

using Alice.Data.Collection;

namespace Alice.Model.Collection
{
    /// <summary>
    /// 図鑑データモデルのファクトリー.
    /// </summary>
    public class CollectionDataModelFactory : AriesSingleton<CollectionDataModelFactory>
    {
        /// <summary>
        /// 図鑑データモデルを生成する.
        /// </summary>
        /// <param name="collectionDataRecord">図鑑データレコード.</param>
        public CollectionDataModel Create(CollectionDataRecord collectionDataRecord)
        {
            return new CollectionDataModel(collectionDataRecord);
        }
    }
}
