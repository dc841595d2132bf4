/*
 * Reads resource file master rows synchronously from the local Rdb store and wraps each one in a
 * model that exposes the row unchanged. Models can only be built through the factory, because the
 * constructor is internal.
 */
using Aries.Common;
using RenvaNix.Core.Local;
using RenvaNix.Data.Mst;
using System.Collections.Generic;
using System.Linq;

namespace RenvaNix.Model.ResourceFile
{
    public class ResourceFileMstModel
    {
        internal ResourceFileMstModel(ResourceFileMstRecord ResourceFileMstRecord)
        {
            this.ResourceFileMstRecord = ResourceFileMstRecord;
        }

        public ResourceFileMstRecord ResourceFileMstRecord { get; private set; }
    }

    public class ResourceFileMstModelFactory : AriesSingleton<ResourceFileMstModelFactory>
    {
        public ResourceFileMstModel Create(ResourceFileMstRecord ResourceFileMstRecord)
        {
            return new ResourceFileMstModel(ResourceFileMstRecord);
        }
    }

    public class ResourceFileMstModelRepository : AriesSingleton<ResourceFileMstModelRepository>
    {
        public IEnumerable<ResourceFileMstModel> GetAll()
        {
            return Rdb.Instance.GetDataSync<ResourceFileMstRecord>().Select(r => ResourceFileMstModelFactory.Instance.Create(r));
        }

        public List<ResourceFileMstModel> GetByResourceNames(List<string> resourceNames)
        {
            // Keeps rows whose resourceName is in the list, in store order. Names that are not
            // found are simply absent, and duplicate names in the input add no extra rows.
            var recordList = Rdb.Instance.GetDataSync<ResourceFileMstRecord>().Where(r => resourceNames.Contains(r.resourceName)).ToList();
            return recordList.Select(r => ResourceFileMstModelFactory.Instance.Create(r)).ToList();
        }
    } 
}
