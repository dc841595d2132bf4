/*
 * Initialize takes the friend list and shows page 0. PrevPage and NextPage move one page and stop
 * at either end. Each page change destroys the old rows and builds new ones from that page's slice
 * of the list. UpdateSelectJoinFriend refreshes only rows currently built that hold the same model
 * instance; a friend on another page is shown correctly when its page is built.
 */
using System.Collections.Generic;
using Alice.Model.QuestOutBattle;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.QuestOutBattle
{
    /// <summary>
    /// Paged list of the friends that can join a quest: one row per friend on the current page,
    /// with the page count and the arrows.
    /// </summary>
    public class QuestFriendSelectList : MonoBehaviour
    {
        [SerializeField] private QuestJoinFriendParts questJoinFriendPartsPrefab;
        [SerializeField] private Transform listRoot;
        [SerializeField] private int pageSize = 10;
        [SerializeField] private Text pagerCountValueText;
        [SerializeField] private GameObject pagerPrevArrowButton;
        [SerializeField] private GameObject pagerNextArrowButton;
        [SerializeField] private GameObject noFriendObject;

        private List<QuestFriendModel> questFriendModelList = new List<QuestFriendModel>();
        private readonly List<QuestJoinFriendParts> partsList = new List<QuestJoinFriendParts>();
        private int currentPage;

        private int MaxPage
        {
            // Ceiling division, never below 1. With pageSize 10: 0 friends give 1 page, 10 give 1,
            // and 11 give 2. pageSize must be above 0 because it is the divisor.
            get { return Mathf.Max(1, (questFriendModelList.Count + pageSize - 1) / pageSize); }
        }

        public void Initialize(List<QuestFriendModel> questFriendModelList)
        {
            // A null list becomes empty, giving one empty page with the no-friend object shown.
            this.questFriendModelList = questFriendModelList ?? new List<QuestFriendModel>();
            currentPage = 0;
            SetPage();
        }

        public void UpdateSelectJoinFriend(QuestFriendModel questFriendModel)
        {
            foreach (var parts in partsList)
            {
                // This is a reference comparison, so another object holding the same data is not
                // matched.
                if (parts.QuestFriendModel == questFriendModel)
                {
                    parts.Initialize(questFriendModel);
                }
            }
        }

        public void PrevPage()
        {
            if (currentPage <= 0)
            {
                return;
            }
            currentPage--;
            SetPage();
        }

        public void NextPage()
        {
            if (currentPage >= MaxPage - 1)
            {
                return;
            }
            currentPage++;
            SetPage();
        }

        private void SetPage()
        {
            foreach (var parts in partsList)
            {
                Destroy(parts.gameObject);
            }
            partsList.Clear();

            var parent = listRoot != null ? listRoot : transform;
            // Rows run from currentPage*pageSize up to the next page's start or the list's end.
            // With 23 friends and pageSize 10, page 2 shows indices 20 to 22.
            var end = Mathf.Min(questFriendModelList.Count, (currentPage + 1) * pageSize);
            for (var i = currentPage * pageSize; i < end; i++)
            {
                var parts = Instantiate(questJoinFriendPartsPrefab);
                parts.transform.SetParent(parent, false);
                parts.gameObject.SetActive(true);
                parts.Initialize(questFriendModelList[i]);
                partsList.Add(parts);
            }

            if (noFriendObject != null)
            {
                noFriendObject.SetActive(questFriendModelList.Count == 0);
            }
            if (pagerCountValueText != null)
            {
                pagerCountValueText.text = (currentPage + 1) + "/" + MaxPage;
            }
            if (pagerPrevArrowButton != null)
            {
                pagerPrevArrowButton.SetActive(currentPage > 0);
            }
            if (pagerNextArrowButton != null)
            {
                pagerNextArrowButton.SetActive(currentPage < MaxPage - 1);
            }
        }
    }
}
