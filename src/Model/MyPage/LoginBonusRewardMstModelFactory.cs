/*
 * Wraps a LoginBonusRewardMstRecord in a new LoginBonusRewardMstModel;
 * LoginBonusRewardMstModelRepository calls this singleton for each row it loads.
 */
using Aries.Common;
using Alice.Data.Mst;

namespace Alice.Model.MyPage {
  //----------------------------------------
  // ログインボーナス報酬マスタモデルファクトリー
  //----------------------------------------
  public class LoginBonusRewardMstModelFactory : AriesSingleton<LoginBonusRewardMstModelFactory> {

	  public LoginBonusRewardMstModel Create(LoginBonusRewardMstRecord loginBonusRewardMstRecord) {
      return new LoginBonusRewardMstModel(loginBonusRewardMstRecord);
    }

  }
}
