/*
 * Wraps a LoginBonusDataRecord in a new LoginBonusDataModel; LoginBonusDataModelRepository calls
 * the shared singleton once per received record.
 */
using Aries.Common;

namespace Alice.Model.MyPage {

  //----------------------------------------
  // ログインボーナスデータファクトリ
  //----------------------------------------
  public class LoginBonusDataModelFactory : AriesSingleton<LoginBonusDataModelFactory> {

    public LoginBonusDataModel Create(Data.MyPage.LoginBonusDataRecord loginBonusDataRecord) {
      return new LoginBonusDataModel(loginBonusDataRecord);
    }

  }
}
