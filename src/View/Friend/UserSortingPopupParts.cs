/*
 * Drives a popup for choosing the sort order and sort key of a relationship list. Show takes the
 * list type from an InitData object and passes it to OkButton. SetUI then loads the saved setting
 * for that list from Kvs, falling back to descending by last access time. The two OnSet methods
 * swap each on/off button pair to mark the selection and copy valid choices into OkButton. When OK
 * is pressed, OkButton saves those choices back to Kvs.
 */
using UnityEngine;
using Alice.View.Common;
using System;
using RenvaNix.Core.Local;
using Alice.Controller.RelationShip;
using Alice.Data.RelationShip;
using Aries.Common;

namespace Alice.View.Friend
{
    public class UserSortingPopupParts : PopupView
    {
        [SerializeField]
        private GameObject[] upDownSortMenuOnButtonList = null; //ソート方法のオンボタン達(昇順・降順の2つ)
        [SerializeField]
        private GameObject[] upDownSortMenuOffButtonList = null; //ソート方法のオフボタン達(昇順・降順の2つ)

        [SerializeField]
        private GameObject[] statusSortMenuOnButtonList = null; //ソート項目のオンボタン達
        [SerializeField]
        private GameObject[] statusSortMenuOffButtonList = null; //ソート項目のオフボタン達

        /// <summary>
        /// Receives the list type, order and key chosen here. Its Execute persists them, so it must
        /// be set up before the user can press OK.
        /// </summary>
        [SerializeField]
        private RelationShipSortPopupOkButton OkButton = null;

        /// <summary>
        /// Copied from initData in Show. It decides which Kvs value type SetUI reads.
        /// </summary>
        private RelationShipListButtonType buttonType;
        private InitData initData = null;

        /// <summary>
        /// The payload Show expects: just the list type whose sort setting this popup edits.
        /// </summary>
        public class InitData
        {
            public RelationShipListButtonType buttonType;
            public InitData(RelationShipListButtonType buttonType)
            {
                this.buttonType = buttonType;
            }
        }

        public override void Show<T>(Transform container, T data, Action action = null)
        {
            // A null payload returns before anything is set up or shown.
            if (data == null) return;
            // 親から渡ってくるデータによって表示を切り替える
            this.initData = data as InitData;
            // The payload must be an InitData. Any other type makes the cast yield null, and the
            // member access here then throws before the popup opens.
            this.buttonType = this.initData.buttonType;
            // ボタンタイプを登録する
            this.OkButton.SetButtonType(this.buttonType);
            // UIの更新
            SetUI();
            // オープンアニメーション開始
            DoShow(container, action);
        }

        /// <summary>
        /// UIの更新
        /// </summary>
        private void SetUI()
        {
            // Starts from descending by last access time. That setting is shown whenever no saved
            // value exists, or when the list type has no case below, such as the friend-pass and
            // player-ID search lists.
            RelationShipSortValue relationshipSortValue = new RelationShipSortValue(
                    UserSortAscDescEnum.Desc, 
                    UserSortElementEnum.LastAccessTime
                );
            // Each case reads the value type that RelationShipSortPopupOkButton writes for the
            // same list type, so the popup reopens showing the last saved choice.
            switch (this.buttonType)
            {
                // おすすめ
                case RelationShipListButtonType.RecommendListButton:
                    // A null result means nothing has been saved yet for this list. The default
                    // above is then kept.
                    RelationshipRecommendSortValue recommendData = AriesSingleton<Kvs>.Instance.GetDataSync<RelationshipRecommendSortValue>();
                    if(recommendData != null)
                    {
                        relationshipSortValue.sortAscDesc = recommendData.sortAscDesc;
                        relationshipSortValue.sortElement = recommendData.sortElement; 
                    }
                    break;
                // フォロー
                case RelationShipListButtonType.FollowListButton:
                    RelationshipFollowSortValue followData = AriesSingleton<Kvs>.Instance.GetDataSync<RelationshipFollowSortValue>();
                    if(followData != null)
                    {
                        relationshipSortValue.sortAscDesc = followData.sortAscDesc;
                        relationshipSortValue.sortElement = followData.sortElement; 
                    }
                    break;
                // フォロワー
                case RelationShipListButtonType.FollowedListButton:
                    RelationshipFollowedSortValue followedData = AriesSingleton<Kvs>.Instance.GetDataSync<RelationshipFollowedSortValue>();
                    if(followedData != null)
                    {
                        relationshipSortValue.sortAscDesc = followedData.sortAscDesc;
                        relationshipSortValue.sortElement = followedData.sortElement; 
                    }
                    break;
                // フォロワー削除
                case RelationShipListButtonType.FollowedListDeleteButton:
                    RelationshipFollowedDeleteSortValue followedDeleteData = AriesSingleton<Kvs>.Instance.GetDataSync<RelationshipFollowedDeleteSortValue>();
                    if(followedDeleteData != null)
                    {
                        relationshipSortValue.sortAscDesc = followedDeleteData.sortAscDesc;
                        relationshipSortValue.sortElement = followedDeleteData.sortElement; 
                    }
                    break;
                // ブロック
                case RelationShipListButtonType.BlockListButton:
                    RelationshipBlockSortValue blockData = AriesSingleton<Kvs>.Instance.GetDataSync<RelationshipBlockSortValue>();
                    if(blockData != null)
                    {
                        relationshipSortValue.sortAscDesc = blockData.sortAscDesc;
                        relationshipSortValue.sortElement = blockData.sortElement; 
                    }
                    break;
            }
            // 昇順・降順の切り替え
            OnSetUpDownSortMenuViewType((int)relationshipSortValue.sortAscDesc);
            // ソート項目の切り替え
            OnSetStatusSortMenuViewType((int)relationshipSortValue.sortElement);
        }

        /// <summary>
        /// 昇順・降順の切り替え
        /// </summary>
        /// <param name="upDownSortMenuType">昇順降順をenumで数字で指定</param>
        public void OnSetUpDownSortMenuViewType(int upDownSortMenuType)
        {
            // The off and on arrays are walked in step, so the on array must have at least as many
            // elements as the off array. The enum's integer value is the index: value 1 turns
            // element 1 on and every other off.
            for (int i = 0; i < upDownSortMenuOffButtonList.Length; i++)
            {
                upDownSortMenuOffButtonList[i].SetActive(i != upDownSortMenuType);
                upDownSortMenuOnButtonList[i].SetActive(i == upDownSortMenuType);
            }
            // A number outside the enum still redraws the buttons but leaves OkButton's order
            // unchanged. Exactly one of the two checks gates what OK will save.
            if (Enum.IsDefined(typeof(UserSortAscDescEnum), upDownSortMenuType))
            {
                OkButton.SetAscDesc((UserSortAscDescEnum)upDownSortMenuType);
            }
        }

        /// <summary>
        /// ソート項目の切り替え
        /// </summary>
        /// <param name="statusSortMenuType">ステータス・LVをenumで数字で指定</param>
        public void OnSetStatusSortMenuViewType(int statusSortMenuType)
        {
            // Same index scheme as the order buttons. For example, 2 activates on-button 2, and it
            // is stored in OkButton only if 2 is a defined UserSortElementEnum value.
            for (int i = 0; i < statusSortMenuOffButtonList.Length; i++)
            {
                statusSortMenuOffButtonList[i].SetActive(i != statusSortMenuType);
                statusSortMenuOnButtonList[i].SetActive(i == statusSortMenuType);
            }
            // An undefined number, including one beyond the arrays (which turns every on-button
            // off), keeps OkButton's previous sort key.
            if (Enum.IsDefined(typeof(UserSortElementEnum), statusSortMenuType))
            {
                OkButton.SetElement((UserSortElementEnum)statusSortMenuType);
            }
        }
    }
}
