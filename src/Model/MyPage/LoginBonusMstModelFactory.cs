/*
 * Wraps a LoginBonusMstRecord in a new LoginBonusMstModel; LoginBonusMstModelRepository calls this
 * singleton for each row it loads.
 */
using Aries.Common;
using Alice.Data.Mst;

namespace Alice.Model.MyPage {
  //----------------------------------------
  // ログインボーナスマスタファクトリー
  //----------------------------------------
  public class LoginBonusMstModelFactory : AriesSingleton<LoginBonusMstModelFactory> {

	  public LoginBonusMstModel Create(LoginBonusMstRecord loginBonusMstRecord) {
      return new LoginBonusMstModel(loginBonusMstRecord);
    }

  }
}
