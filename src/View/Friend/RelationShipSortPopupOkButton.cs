/*
 * Holds the sort settings chosen in the user sorting popup and saves them when the popup's OK is
 * pressed. UserSortingPopupParts first fills the list type and the current order and sort key
 * through the three setters. Execute then writes a list-specific sort value into the Kvs
 * singleton. The popup's SetUI reads that same value type back the next time it opens. Only after
 * that is the controller notified.
 */
using UnityEngine;
using Alice.View.Common;
using Alice.EventHandler.Friend;
using Alice.Controller.RelationShip;
using RenvaNix.Core.Local;
using Alice.Data.RelationShip;
using Aries.Common;

namespace Alice.View.Friend
{
    /// <summary>
    /// フレンドソートボタン
    /// </summary>
    public class RelationShipSortPopupOkButton : BaseButton<IRelationShipSortPopupOkButtonEventHandler>
    {
        /// <summary>
        /// The list type decides which Kvs value type is written. Until the setters run, all three
        /// fields hold their enums' zero values.
        /// </summary>
        private RelationShipListButtonType buttonType;
        private UserSortAscDescEnum sortAscDesc;
        private UserSortElementEnum sortElement;

        public void SetButtonType(RelationShipListButtonType buttonType)
        {
            this.buttonType = buttonType;
        }

        public void SetAscDesc(UserSortAscDescEnum sortAscDesc)
        {
            this.sortAscDesc = sortAscDesc;
        }

        public void SetElement(UserSortElementEnum sortElement)
        {
            this.sortElement = sortElement;
        }

        public override void Execute(IRelationShipSortPopupOkButtonEventHandler controller)
        {
            // ボタンタイプごとにデータを保存
            switch (this.buttonType) 
            {
                // 検索
                case RelationShipListButtonType.FriendPassInputButton:
                    // The friend-pass and player-ID search lists store no sort value. Execution
                    // falls through to the controller call with nothing saved.
                    break;
                case RelationShipListButtonType.PlayerIdInputButton:
                    break;
                case RelationShipListButtonType.RecommendListButton:
                    // データの保存
                    RelationshipRecommendSortValue relationshipRecommendSortValue = new RelationshipRecommendSortValue(this.sortAscDesc, this.sortElement);
                    // Each list type has its own value class, so Kvs keeps an independent setting
                    // per list. Saving the recommend sort never changes the follow or block sort.
                    AriesSingleton<Kvs>.Instance.SetData(relationshipRecommendSortValue);
                    break;
                // フォロー
                case RelationShipListButtonType.FollowListButton:
                    // データの保存
                    RelationshipFollowSortValue relationshipFollowSortValue = new RelationshipFollowSortValue(this.sortAscDesc, this.sortElement);
                    AriesSingleton<Kvs>.Instance.SetData(relationshipFollowSortValue);
                    break;
                // フォロワー
                case RelationShipListButtonType.FollowedListButton:
                    // データの保存
                    RelationshipFollowedSortValue relationshipFollowedSortValue = new RelationshipFollowedSortValue(this.sortAscDesc, this.sortElement);
                    AriesSingleton<Kvs>.Instance.SetData(relationshipFollowedSortValue);
                    break;
                // フォロワー削除
                case RelationShipListButtonType.FollowedListDeleteButton:
                    // データの保存
                    RelationshipFollowedDeleteSortValue relationshipFollowedDeleteSortValue = new RelationshipFollowedDeleteSortValue(this.sortAscDesc, this.sortElement);
                    AriesSingleton<Kvs>.Instance.SetData(relationshipFollowedDeleteSortValue);
                    break;
                // ブロック
                case RelationShipListButtonType.BlockListButton:
                    // Unlike the cases above, this one carries no comment, but it saves in the
                    // same way: ascending/descending plus sort key, keyed by its own value type.
                    RelationshipBlockSortValue relationshipBlockSortValue = new RelationshipBlockSortValue(this.sortAscDesc, this.sortElement);
                    AriesSingleton<Kvs>.Instance.SetData(relationshipBlockSortValue);
                    break;
            }
            
            // Reached for every list type, including those that stored nothing. The controller is
            // therefore notified after any save has completed.
            controller.OnRelationshipSortPopupOkButtonClicked();
        }
	}
}
