/*
 * Data object passed to a popup that shows several login bonuses at once; BaseShow recognises it
 * by type and copies its fields. The constructor stores the given references, including the
 * base-class popup name, item list, user and background sprite.
 */
using System.Collections.Generic;
using Alice.Model.MyPage;
using Alice.Model.Item;
using Alice.Model.User;
using UnityEngine;

namespace Alice.View.MyPage
{
    public class LoginBonusPopupJoinedData : LoginBonusPopupBaseData
    {
        public IEnumerable<LoginBonusDataModel> currentLoginBonusDataItr;
        public IEnumerable<LoginBonusMstModel> currentLoginBonusMstItr;
        /// <summary>
        /// Each inner sequence holds the reward rows of the bonus at the same position in the two
        /// sequences above.
        /// </summary>
        public IEnumerable<IEnumerable<LoginBonusRewardMstModel>> currentLoginBonusRewardMstSquareItr;

        public LoginBonusPopupJoinedData(string popupName, IEnumerable<LoginBonusDataModel> currentLoginBonusDataItr,
            IEnumerable<LoginBonusMstModel> currentLoginBonusMstItr,
            IEnumerable<IEnumerable<LoginBonusRewardMstModel>> currentLoginBonusRewardMstSquareItr,
            List<ItemMstModel> itemMstList, UserModel userModel, Sprite assetSprite)
        {
            this.popupName = popupName;
            this.currentLoginBonusDataItr = currentLoginBonusDataItr;
            this.currentLoginBonusMstItr = currentLoginBonusMstItr;
            this.currentLoginBonusRewardMstSquareItr = currentLoginBonusRewardMstSquareItr;
            this.itemMstList = itemMstList;
            this.userModel = userModel;
            this.assetSprite = assetSprite;
        }
    }
}
