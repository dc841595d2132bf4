/*
 * One row in the guild box gacha content list, showing an object's name, how many remain, and an
 * icon built through an ObjectPartView. The list owner calls SetUI with the content record and the
 * master lists used to resolve names, and calls SetObjectView to build the icon. The row keeps its
 * record. When the detail button fires, the controller that receives the event can read that
 * record from the row passed along.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Alice.View.Common;
using RenvaNix.Core;
using Alice.Model.Common;
using Alice.Model.Card;
using Alice.Model.Item;
using Alice.EventHandler.GuildBoxGacha;
using Alice.Data.GuildBoxGacha;

namespace Alice.View.GuildBoxGacha
{
    public class RewardItemListView : MonoBehaviour
    {
        [SerializeField, Header ("アイテム情報")]
        Text                itemNameText;

        [SerializeField]
        Text                itemCountText;

        [SerializeField]
        Image               itemIconImage;

        [SerializeField]
        ObjectPartView      objectPartView;
        public ObjectPartView ObjectPartView { get { return this.objectPartView; } }

        [SerializeField, Header ("ボタン種類")]
        GameObject          itemTransitionButtonObj;
        
        [SerializeField]
        Text                itemTransitionButtonText;

        private GuildBoxGachaContentDataRecord guildBoxGachaContentDataRecord;
        public GuildBoxGachaContentDataRecord GuildBoxGachaContentDataRecord { get { return this.guildBoxGachaContentDataRecord; } }
        /// <summary>
        /// A format string whose {0} takes remainNum; a value of 7 yields the remain text with 7
        /// inside a color tag.
        /// </summary>
        private const string itemCountStr = "剩下<color=#B42F00>{0}</color>個";

        public void SetUI(Alice.Data.GuildBoxGacha.GuildBoxGachaContentDataRecord guildBoxGachaContentDataRecord , IEnumerable<CardMstModel> cardMstList, IEnumerable<ItemMstModel> itemMstList)
        {
            this.itemNameText.text = ObjectModel.GetObjectName(guildBoxGachaContentDataRecord.objectType, guildBoxGachaContentDataRecord.objectId, cardMstList, itemMstList);
            this.itemCountText.text = string.Format(RewardItemListView.itemCountStr, guildBoxGachaContentDataRecord.remainNum);

            // The record is kept for the detail popup path and read back through the
            // GuildBoxGachaContentDataRecord property.
            this.guildBoxGachaContentDataRecord = guildBoxGachaContentDataRecord;
        }

        /**
         * SetObjectView
         * @param[in] objectType  オブジェクトタイプ
         * @param[in] objectId    オブジェクトID
         * @param[in] num         オブジェクト件数
         */
        public void SetObjectView(int objectType , int objectId , int num)
        {
            // The data is set first, and then Instantiate builds the icon at size M.
            this.objectPartView.SetData(objectType, objectId, num);
            this.objectPartView.Instantiate(ObjectPartView.ObjectImageSize.M);
        }

        /**
         * OnShowCommonObjectDetailPopup
         * @brief オブジェクト詳細情報ボタン操作
         */
        public void OnShowCommonObjectDetailPopup()
        {
            // Sends the event to the game object of BaseController's instance, with null event
            // data. Components there that implement IRewardItemListController receive this row.
            ExecuteEvents.Execute<IRewardItemListController>(
                target: Controller.Common.BaseController.Instance.gameObject,
                eventData: null,
                functor: (controller, data) => controller.OnShowCommonObjectDetailPopup(this)
            );
        }
    }
}
