/*
 * Reads login bonus master rows synchronously from the local Rdb store and wraps each one in a
 * LoginBonusMstModel through the factory singleton. Every call queries Rdb again, and nothing is
 * cached.
 */
using System.Collections.Generic;
using Aries.Common;
using System.Linq;
using RenvaNix.Core.Local;
using Alice.Data.Mst;

namespace Alice.Model.MyPage
{
  //----------------------------------------
  // ログインボーナスマスタリポジトリ
  //----------------------------------------
  public class LoginBonusMstModelRepository : AriesSingleton<LoginBonusMstModelRepository>
  {
    public List<LoginBonusMstModel> GetAll()
    {
      List<LoginBonusMstRecord> data = Rdb.Instance.GetDataSync<LoginBonusMstRecord>();

      return data.Select(loginBonusMstRecord => LoginBonusMstModelFactory.Instance.Create(loginBonusMstRecord)).ToList();
    }

    /// <summary>
    /// ログインボーナスマスタIdで探す
    /// </summary>
    /// <param name="loginBonusMstId"></param>
    /// <returns></returns>
    public LoginBonusMstModel GetByLoginBonusId(int loginBonusMstId)
    {
      // The predicate is passed to Rdb, so only rows with the given id come back. If several rows
      // share the id, the first one returned wins.
      var data = Rdb.Instance.GetDataSync<LoginBonusMstRecord>(record => record.loginBonusMstId == loginBonusMstId);

      // When no row matches, the method returns null.
      var first = data.FirstOrDefault();
      return first == null ? null : LoginBonusMstModelFactory.Instance.Create(first);
    }    

    /// <summary>
    /// テストデータを削除
    /// </summary>
    public void DebugDeleteLoginBonusMstRecord()
    {
      // Removes every LoginBonusMstRecord row from the local store, not only test rows, so
      // afterwards GetAll and GetByLoginBonusId find nothing.
      Rdb.Instance.DeleteAll<LoginBonusMstRecord>();
    }

  }
}
