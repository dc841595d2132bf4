/*
 * Reads login bonus reward master rows from the local Rdb store and wraps each one in a model
 * through the factory singleton. The id lookup loads the whole table and then searches it in
 * memory with List.Find. LoginBonusMstModelRepository instead passes its filter to Rdb.
 */
using System.Collections.Generic;
using Aries.Common;
using System.Linq;
using RenvaNix.Core.Local;
using Alice.Data.Mst;

namespace Alice.Model.MyPage
{
  //----------------------------------------
  // ログインボーナス報酬マスタリポジトリ
  //----------------------------------------
  public class LoginBonusRewardMstModelRepository : AriesSingleton<LoginBonusRewardMstModelRepository>
  {
    /// <summary>
    /// Queries Rdb on every call and returns a new list of new models.
    /// </summary>
    public List<LoginBonusRewardMstModel> GetAll()
    {
      List<LoginBonusRewardMstRecord> data = Rdb.Instance.GetDataSync<LoginBonusRewardMstRecord>();

      return data.Select(loginBonusRewardMstRecord => LoginBonusRewardMstModelFactory.Instance.Create(loginBonusRewardMstRecord)).ToList();
    }

    /// <summary>
    /// ログインボーナス報酬マスタidで探す
    /// </summary>
    /// <param name="loginBonusRewardMstId"></param>
    /// <returns></returns>
    public LoginBonusRewardMstModel GetByLoginBonusRewardId(int loginBonusRewardMstId)
    {
      // List.Find returns null when no row matches, and null is returned in that case
      // below.
      var data = Rdb.Instance.GetDataSync<LoginBonusRewardMstRecord>().Find(record => record.loginBonusRewardMstId == loginBonusRewardMstId);

      return data == null ? null : LoginBonusRewardMstModelFactory.Instance.Create(data);
    }

    /// <summary>
    /// テストデータを削除
    /// </summary>
    public void DebugDeleteLoginBonusRewardMstRecord()
    {
      // Removes every LoginBonusRewardMstRecord row from the local store, so later GetAll and id
      // lookups find nothing.
      Rdb.Instance.DeleteAll<LoginBonusRewardMstRecord>();
    }

  }
}
