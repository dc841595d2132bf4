/*
 * Drives one relationship list screen for one of five list types. SetData turns the response
 * records into models, sorts them by the order saved in the Kvs store for that list type, and
 * hands the pager's slice to the scroll view; SetUI then sets the title, the empty-state text and
 * the count display. Paging, RemoveTargetList and UpdateTargetList all work on the same
 * relationshipModelList and relationshipNum, so they must run after SetData.
 */
using Alice.Controller.RelationShip;
using Alice.Data.RelationShip;
using Alice.Model.RelationShip;
using Alice.Net.Http.RelationShip;
using Alice.View.Common;
using Alice.View.Friend;
using Aries.Common;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Local;
namespace Alice.View.RelationShip
{
    public class FriendListView : MonoBehaviour
    {
        /// <summary>
        /// Items per page, passed only to InitPager in SetData.
        /// </summary>
        private const int maxPerPage = 20;

        [SerializeField]
        private GameObject notingTextObj;
        [SerializeField]
        private GameObject friendListScrollView;
        [SerializeField]
        private Text titleText;
        [SerializeField]
        private Text sortText;
        /// <summary>
        /// Parallel to relationShipValueTextList: slot 0 serves recommend and follow, slot 1
        /// followed and follower delete, slot 2 block; the text array needs an entry at whichever
        /// slot is chosen.
        /// </summary>
        [SerializeField]
        private GameObject[] relationShipPartsList;
        [SerializeField]
        private Text[] relationShipValueTextList;
        [SerializeField]
        private CommonPagerParts commonPagerParts;

        /// <summary>
        /// Set in SetData and read by SetUI, SortList, the count display and each scroll view
        /// refresh.
        /// </summary>
        private RelationShipListButtonType buttonType;
        // 表示アイテム
        private List<RelationShipModel> relationshipModelList;
        // 追加編集済み数
        private int relationshipNum;
        // 追加編集最大数
        private int relationshipMaxNum;

        /// <summary>
        /// Order matters: buttonType is stored before SortList, which picks the saved sort by it,
        /// and the list is sorted before InitPager so that the pages follow the sorted order.
        /// </summary>
        public void SetData(RelationShipListButtonType buttonType, RelationshipDataRes relationShipDataRes)
        {
            this.buttonType = buttonType;
            // Each record becomes a model through the shared factory; an empty record list gives
            // an empty model list, which SetUI shows as the empty-state text.
            relationshipModelList = (relationShipDataRes.relationshipDataList.Select(record =>
               AriesSingleton<RelationShipModelFactory>.Instance.Create(record)
            ).ToList());
            relationshipNum = relationShipDataRes.relationshipNum;
            relationshipMaxNum = relationShipDataRes.relationshipMaxNum;

            SortList();

            var showingList = commonPagerParts.InitPager<RelationShipModel>(maxPerPage, relationshipModelList);
            // friendListScrollView must carry a FriendListScrollView component; every page change
            // below fetches it the same way.
            friendListScrollView.GetComponent<FriendListScrollView>().SetFriendListScrollView(showingList, this.buttonType);
        }

        /// <summary>
        /// Call after SetData. With a null or empty model list the empty-state text is shown and
        /// the scroll view hidden, and otherwise the reverse, so exactly one of them is active.
        /// </summary>
        public void SetUI()
        {
            notingTextObj.SetActive(relationshipModelList == null || relationshipModelList.Count == 0);
            friendListScrollView.SetActive(relationshipModelList != null && relationshipModelList.Count > 0);
            switch (buttonType)
            {
                case RelationShipListButtonType.RecommendListButton:
                    titleText.text = "推薦搜尋";
                    notingTextObj.GetComponent<Text>().text = "無推薦朋友";
                    break;
                case RelationShipListButtonType.FollowListButton:
                    titleText.text = "追蹤名單";
                    notingTextObj.GetComponent<Text>().text = "未登錄追蹤";
                    break;
                case RelationShipListButtonType.FollowedListButton:
                    titleText.text = "追蹤者名單";
                    notingTextObj.GetComponent<Text>().text = "未登錄追蹤者";
                    break;
                case RelationShipListButtonType.FollowedListDeleteButton:
                    titleText.text = "刪除追蹤者";
                    notingTextObj.GetComponent<Text>().text = "未登錄追蹤者";
                    break;
                case RelationShipListButtonType.BlockListButton:
                    titleText.text = "黑名單";
                    notingTextObj.GetComponent<Text>().text = "未登錄黑名單";
                    break;
            }

            UpdateRelationshipNumValue();
        }

        /// <summary>
        /// Takes the saved sort for the current list type from Kvs, sorts the models by that key in
        /// ascending order, reverses them for Desc, and writes the key and direction into sortText.
        /// Desc by LastAccessTime is the starting value and stays in use if buttonType matches no
        /// case.
        /// </summary>
        public void SortList()
        {
            RelationShipSortValue sortValue = new RelationShipSortValue(UserSortAscDescEnum.Desc, UserSortElementEnum.LastAccessTime);
            switch (buttonType)
            {
                case RelationShipListButtonType.RecommendListButton:
                    // When nothing is stored yet, Desc by LastAccessTime is saved and then read
                    // again; the other four cases do the same with their own value type.
                    var recommend = AriesSingleton<Kvs>.Instance.GetDataSync<RelationshipRecommendSortValue>();
                    if (recommend == null)
                    {
                        recommend = new RelationshipRecommendSortValue(UserSortAscDescEnum.Desc, UserSortElementEnum.LastAccessTime);
                        AriesSingleton<Kvs>.Instance.SetData(recommend);
                        recommend = AriesSingleton<Kvs>.Instance.GetDataSync<RelationshipRecommendSortValue>();
                    }
                    sortValue.sortAscDesc = recommend.sortAscDesc;
                    sortValue.sortElement = recommend.sortElement;
                    break;
                case RelationShipListButtonType.FollowListButton:
                    var follow = AriesSingleton<Kvs>.Instance.GetDataSync<RelationshipFollowSortValue>();
                    if (follow == null)
                    {
                        follow = new RelationshipFollowSortValue(UserSortAscDescEnum.Desc, UserSortElementEnum.LastAccessTime);
                        AriesSingleton<Kvs>.Instance.SetData(follow);
                        follow = AriesSingleton<Kvs>.Instance.GetDataSync<RelationshipFollowSortValue>();
                    }
                    sortValue.sortAscDesc = follow.sortAscDesc;
                    sortValue.sortElement = follow.sortElement;
                    break;
                case RelationShipListButtonType.FollowedListButton:
                    var followed = AriesSingleton<Kvs>.Instance.GetDataSync<RelationshipFollowedSortValue>();
                    if (followed == null)
                    {
                        followed = new RelationshipFollowedSortValue(UserSortAscDescEnum.Desc, UserSortElementEnum.LastAccessTime);
                        AriesSingleton<Kvs>.Instance.SetData(followed);
                        followed = AriesSingleton<Kvs>.Instance.GetDataSync<RelationshipFollowedSortValue>();
                    }
                    sortValue.sortAscDesc = followed.sortAscDesc;
                    sortValue.sortElement = followed.sortElement;
                    break;
                case RelationShipListButtonType.FollowedListDeleteButton:
                    var followedDelete = AriesSingleton<Kvs>.Instance.GetDataSync<RelationshipFollowedDeleteSortValue>();
                    if (followedDelete == null)
                    {
                        followedDelete = new RelationshipFollowedDeleteSortValue(UserSortAscDescEnum.Desc, UserSortElementEnum.LastAccessTime);
                        AriesSingleton<Kvs>.Instance.SetData(followedDelete);
                        followedDelete = AriesSingleton<Kvs>.Instance.GetDataSync<RelationshipFollowedDeleteSortValue>();
                    }
                    sortValue.sortAscDesc = followedDelete.sortAscDesc;
                    sortValue.sortElement = followedDelete.sortElement;
                    break;
                case RelationShipListButtonType.BlockListButton:
                    var block = AriesSingleton<Kvs>.Instance.GetDataSync<RelationshipBlockSortValue>();
                    if (block == null)
                    {
                        block = new RelationshipBlockSortValue(UserSortAscDescEnum.Desc, UserSortElementEnum.LastAccessTime);
                        AriesSingleton<Kvs>.Instance.SetData(block);
                        block = AriesSingleton<Kvs>.Instance.GetDataSync<RelationshipBlockSortValue>();
                    }
                    sortValue.sortAscDesc = block.sortAscDesc;
                    sortValue.sortElement = block.sortElement;
                    break;
            }

            // Ascending is the default label. An element not listed below leaves the order and the
            // element label empty, though Desc still reverses the list.
            string sortElementText = string.Empty;
            string sortAscDescText = "由小到大";
            switch (sortValue.sortElement)
            {
                case UserSortElementEnum.TotelPower:
                    sortElementText = "綜合值";
                    relationshipModelList = relationshipModelList.OrderBy(a => a.TotalPower).ToList();
                    break;
                case UserSortElementEnum.PhysicalAttack:
                    sortElementText = "物理攻擊";
                    // The physical keys sort by the Attack-prefixed totals, the magical keys by
                    // the Magic-prefixed totals.
                    relationshipModelList = relationshipModelList.OrderBy(a => a.AttackTotalAttack).ToList();
                    break;
                case UserSortElementEnum.PhysicalDefense:
                    sortElementText = "物理防禦";
                    relationshipModelList = relationshipModelList.OrderBy(a => a.AttackTotalDefence).ToList();
                    break;
                case UserSortElementEnum.MagicalAttack:
                    sortElementText = "魔法攻擊";
                    relationshipModelList = relationshipModelList.OrderBy(a => a.MagicTotalAttack).ToList();
                    break;
                case UserSortElementEnum.MagicalDefense:
                    sortElementText = "魔法防禦";
                    relationshipModelList = relationshipModelList.OrderBy(a => a.MagicTotalDefence).ToList();
                    break;
                case UserSortElementEnum.Rank:
                    sortElementText = "Rank";
                    // Rank sorts by Level; JobLevel sorts by CharacterLevel.
                    relationshipModelList = relationshipModelList.OrderBy(a => a.Level).ToList();
                    break;
                case UserSortElementEnum.JobLevel:
                    sortElementText = "Class Level";
                    relationshipModelList = relationshipModelList.OrderBy(a => a.CharacterLevel).ToList();
                    break;
                case UserSortElementEnum.LastAccessTime:
                    sortElementText = "登入日數";
                    relationshipModelList = relationshipModelList.OrderBy(a => a.LastAccessTime).ToList();
                    break;
                case UserSortElementEnum.FriendPeriod:
                    sortElementText = "登錄日期";
                    relationshipModelList = relationshipModelList.OrderBy(a => a.CreatedTime).ToList();
                    break;
            }

            // Desc reverses the ascending result in place. OrderBy is stable, so models with equal
            // keys end up in reverse of their response order. Example: powers 5, 9, 7 sort to 5,
            // 7, 9 and then show as 9, 7, 5.
            if (sortValue.sortAscDesc == UserSortAscDescEnum.Desc)
            {
                sortAscDescText = "由大到小";
                relationshipModelList.Reverse();
            }

            // The label is the element text, a dash, then the direction text.
            sortText.text = string.Format("{0} - {1}", sortElementText, sortAscDescText);
        }

        /// <summary>
        /// Re-renders after the list changes in place, using RefreshPager so the page size is not
        /// passed again.
        /// </summary>
        public void RefreshScrollView()
        {
            var showingList = commonPagerParts.RefreshPager(relationshipModelList);
            friendListScrollView.GetComponent<FriendListScrollView>().SetFriendListScrollView(showingList, this.buttonType);
        }

        /// <summary>
        /// Both page methods let the pager choose the neighboring slice of the same list, then push
        /// it with the current buttonType.
        /// </summary>
        public void GoToPrevPage()
        {
            var showingList = commonPagerParts.OnSetCommonPagerPrevArrowButton(relationshipModelList);
            friendListScrollView.GetComponent<FriendListScrollView>().SetFriendListScrollView(showingList, this.buttonType);
        }

        public void GoToNextPage()
        {
            var showingList = commonPagerParts.OnSetCommonPagerNextArrowButton(relationshipModelList);
            friendListScrollView.GetComponent<FriendListScrollView>().SetFriendListScrollView(showingList, this.buttonType);
        }

        /// <summary>
        /// List.Remove takes out only the first model that Equals the row's model; the count drops
        /// by one either way.
        /// </summary>
        public void RemoveTargetList(FriendUserList friendUserList)
        {
            relationshipNum -= 1;
            relationshipModelList.Remove(friendUserList.GetRelationshipModel());
            UpdateRelationshipNumValue();
            RefreshScrollView();
        }

        /// <summary>
        /// On the recommend list the count follows the new status: Follow or Friend adds one,
        /// Followed or None subtracts one. Example: 10/50, then following a recommended user, gives
        /// 11/50. Other list types keep the count.
        /// </summary>
        public void UpdateTargetList(FriendUserList friendUserList, RelationShipModel relationshipModel)
        {
            if (buttonType == RelationShipListButtonType.RecommendListButton)
            {
                switch (relationshipModel.Relationship)
                {
                    case RelationShipStatusEnum.Follow:
                    case RelationShipStatusEnum.Friend:
                        relationshipNum += 1;
                        break;
                    case RelationShipStatusEnum.Followed:
                    case RelationShipStatusEnum.None:
                        relationshipNum -= 1;
                        break;
                }
                UpdateRelationshipNumValue();
            }

            // The row's old model must still be in the list, since IndexOf returns -1 otherwise
            // and the indexer throws. Replacing in place keeps the position until SortList runs
            // again.
            var index = relationshipModelList.IndexOf(friendUserList.GetRelationshipModel());
            relationshipModelList[index] = relationshipModel;
            friendUserList.SetData(relationshipModel);
            friendUserList.SetUI(this.buttonType);
        }

        /// <summary>
        /// Picks the counter slot by list type; a type outside these cases leaves every slot as it
        /// was.
        /// </summary>
        private void UpdateRelationshipNumValue()
        {
            switch (buttonType)
            {
                case RelationShipListButtonType.RecommendListButton:
                case RelationShipListButtonType.FollowListButton:
                    SwitchRelationshipNumObj(0);
                    break;
                case RelationShipListButtonType.FollowedListButton:
                case RelationShipListButtonType.FollowedListDeleteButton:
                    SwitchRelationshipNumObj(1);
                    break;
                case RelationShipListButtonType.BlockListButton:
                    SwitchRelationshipNumObj(2);
                    break;
            }
        }

        /// <summary>
        /// Shows only the slot at index, with text such as 12/50, and hides the rest; an index past
        /// the array hides every slot.
        /// </summary>
        private void SwitchRelationshipNumObj(int index)
        {
            for (int i = 0; i < relationShipPartsList.Length; i++)
            {
                if (i == index)
                {
                    relationShipPartsList[i].SetActive(true);
                    relationShipValueTextList[i].text = string.Format("{0}/{1}", relationshipNum.ToString(), relationshipMaxNum.ToString());
                }
                else
                {
                    relationShipPartsList[i].SetActive(false);
                }
            }
        }

        /// <summary>
        /// Passes the toggle to the scroll view, which keeps that status; this view stores nothing
        /// for it.
        /// </summary>
        public void OnStatusChangeButtonClicked()
        {
            friendListScrollView.GetComponent<FriendListScrollView>().SwitchListStatus();
        }
    }
}
