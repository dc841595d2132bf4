/*
 * Turns present-box records into models through the factory singleton, and offers a debug call
 * that clears the stored records.
 */
using System.Collections.Generic;
using System.Linq;
using Aries.Common;
using RenvaNix.Core.Local;
using Alice.Data.PresentBox;
using Alice.Util;
using Alice.Model.Character;

namespace Alice.Model.PresentBox
{
  public class PresentBoxDataModelRepository : AriesSingleton<PresentBoxDataModelRepository>
  {

    public IEnumerable<PresentBoxDataModel> GetByRecord(IEnumerable<PresentBoxDataRecord> record)
    {
      // Select is lazy, so models are built on each enumeration and a second pass creates new
      // instances.
      return record.Select(x => PresentBoxDataModelFactory.Instance.Create(x));
    }

    /// <summary>
    /// テストデータを削除
    /// </summary>
    public void DebugDeletePresentBoxDataRecord()
    {
      // Removes every PresentBoxDataRecord row from the local Rdb store.
      Rdb.Instance.DeleteAll<PresentBoxDataRecord>();
    }
  }
}
