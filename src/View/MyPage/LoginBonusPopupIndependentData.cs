/*
 * Data object for a login bonus popup. It adds the current bonus's date data, its master and its
 * reward masters to the base popup fields, and its constructor only copies each argument into a
 * field.
 */
using Alice.Model.Item;
using Alice.Model.MyPage;
using Alice.Model.User;
using System.Collections.Generic;
using UnityEngine;

namespace Alice.View.MyPage
{
    /// <summary>
    /// ポップアップに渡すデータ
    /// </summary>

    public class LoginBonusPopupIndependentData : LoginBonusPopupBaseData
    {
        /// <summary>
        /// 現在開催中ののログインボーナスの日付の情報
        /// </summary>
        public LoginBonusDataModel currentLoginBonusData = null;

        /// <summary>
        /// 現在開催中のログインボーナスのマスタ
        /// </summary>
        public LoginBonusMstModel currentLoginBonusMst = null;

        /// <summary>
        /// 現在開催中ののログインボーナスの報酬のマスタ
        /// </summary>
        public IEnumerable<LoginBonusRewardMstModel> currentLoginBonusRewardMstItr = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="currentLoginBonusData">現在開催中ののログインボーナスの日付の情報</param>
        /// <param name="currentLoginBonusMst">現在開催中のログインボーナスのマスタ</param>
        /// <param name="currentLoginBonusRewardMstItr">現在開催中ののログインボーナスの報酬のマスタ</param>
        public LoginBonusPopupIndependentData(string popupName, LoginBonusDataModel currentLoginBonusData, LoginBonusMstModel currentLoginBonusMst, IEnumerable<LoginBonusRewardMstModel> currentLoginBonusRewardMstItr, List<ItemMstModel> itemMstList, UserModel userModel, Sprite assetSprite)
        {
            this.popupName = popupName;
            this.currentLoginBonusData = currentLoginBonusData;
            this.currentLoginBonusMst = currentLoginBonusMst;
            // The sequence is stored as given, so a lazy query is evaluated again each time it is
            // enumerated.
            this.currentLoginBonusRewardMstItr = currentLoginBonusRewardMstItr;
            // itemMstList and assetSprite may be null when the rewards contain no items or runes,
            // as the base fields allow.
            this.itemMstList = itemMstList;
            this.userModel = userModel;
            this.assetSprite = assetSprite;
        }
        
    }
}
