using Alice.Model.Item;
using Alice.Model.User;
using System.Collections.Generic;
using UnityEngine;

namespace Alice.View.MyPage
{
    /// <summary>
    /// ポップアップに渡すデータ
    /// </summary>

    public class LoginBonusPopupBaseData
    {
        /// <summary>
        /// ポップアップ名
        /// </summary>
        public string popupName;

        /// <summary>
        /// 報酬となるアイテムのマスタデータのリスト　報酬の中にアイテムがない場合がある
        /// </summary>
        public List<ItemMstModel> itemMstList = null;

        /// <summary>
        /// ユーザーデータ
        /// </summary>
        public UserModel userModel = null;

        /// <summary>
        /// 報酬ルンの表示に必要なSpriteデータ 報酬の中にルンがない場合がある
        /// </summary>
        public Sprite assetSprite = null;

        /// <summary>
        /// All fields start null, so a popup receiving this base must handle missing items, user
        /// and sprite.
        /// </summary>
        public LoginBonusPopupBaseData()
        {
        }

    }
}
