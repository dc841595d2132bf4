/*
 * Wraps asset bundle CRC rows from the local Rdb store in models. The repository reads the rows
 * synchronously, and the factory turns each row into a model that parses the stored CRC text to a
 * uint on every access. Lookup by name returns the first row whose name matches exactly, or null
 * when there is none.
 */
using Aries.Common;
using RenvaNix.Core.Local;
using RenvaNix.Data.Assetbundle;
using System.Collections.Generic;
using System.Linq;
using RenvaNix.Core.Extension;

namespace RenvaNix.Model.Assetbundle
{
    public class AssetbundleCrcModel
    {
        AssetbundleCrcRecord assetbundleCrcRecord;

        public AssetbundleCrcModel(AssetbundleCrcRecord assetbundleCrcRecord)
        {
            this.assetbundleCrcRecord = assetbundleCrcRecord;
        }

        public string assetbundleName
        {
            get { return assetbundleCrcRecord.assetbundleName; }
        }

        public uint crc
        {
            // Parsed on every get. uint.Parse throws when the text is not an unsigned number
            // within range.
            get { return uint.Parse(assetbundleCrcRecord.crc); }
        }
    }

    public class AssetbundleCrcModelFactory : AriesSingleton<AssetbundleCrcModelFactory>
    {
        public AssetbundleCrcModel Create(AssetbundleCrcRecord assetbundleCrcRecord)
        {
            return new AssetbundleCrcModel(assetbundleCrcRecord);
        }
    }

    public class AssetbundleCrcModelRepository : AriesSingleton<AssetbundleCrcModelRepository>
    {
        public IEnumerable<AssetbundleCrcModel> GetAssetbundleCrcModelList()
        {
            var assetbundleCrcRecordList = Rdb.Instance.GetDataSync<AssetbundleCrcRecord>();

            // The rows are read now, but each one is wrapped only as the sequence is enumerated.
            return assetbundleCrcRecordList.Select(assetbundleCrcRecord => AssetbundleCrcModelFactory.Instance.Create(assetbundleCrcRecord));
        }

        public AssetbundleCrcModel GetAssetbundleCrcModelByAssetbundleName(string assetbundleName)
        {
            var assetbundleCrcRecord = Rdb.Instance.GetDataSync<AssetbundleCrcRecord>().FirstOrDefault(x => x.assetbundleName == assetbundleName);

            if (assetbundleCrcRecord == null)
            {
                return null;
            }
            return AssetbundleCrcModelFactory.Instance.Create(assetbundleCrcRecord);
        }
    }
}
