/*
 * Rebuilds a list of joined-friend entries as children of this object, one instantiated prefab per
 * QuestFriendModel. Each entry is initialised with its model and kept in questJoinFriendPartsList.
 * Initialize only delegates to SetFriendListScrollView, which removes the previous entries before
 * adding new ones.
 */
using System.Collections.Generic;
using Alice.Model.QuestOutBattle;
using UnityEngine;

namespace Alice.View.QuestOutBattle
{
    public class JoinFriendListView : MonoBehaviour
    {
        [SerializeField]
        private GameObject joinFriendPartsPrefab;

        private List<QuestFriendModel> questFriendModelList;

        // View側パーツリスト保存用
        private List<QuestJoinFriendParts> questJoinFriendPartsList = new List<QuestJoinFriendParts>();

        public void Initialize(List<QuestFriendModel> questFriendModelList)
        {
            SetFriendListScrollView(questFriendModelList);
        }

        public void SetFriendListScrollView(List<QuestFriendModel> questFriendModelList)
        {
            // パーツリスト初期化
            questJoinFriendPartsList.Clear();

            // 子オブジェクト削除
            for (var i = 0; i < transform.childCount; i++)
            {
                // Destroy is deferred to the end of the frame, so childCount does not drop inside
                // this loop and every existing child is queued for removal. New entries are added
                // while the old ones still exist for the rest of the frame.
                Destroy(transform.GetChild(i).gameObject);
            }

            for (var i = 0; i < questFriendModelList.Count; i++)
            {
                var questFriendModel = questFriendModelList[i];
                AddItem(questFriendModel);
            }
        }

        private void AddItem(QuestFriendModel questFriendModel)
        {
            var go = Instantiate(joinFriendPartsPrefab);
            // Passing false keeps the prefab's local position, rotation and scale under the new
            // parent.
            go.transform.SetParent(transform, false);

            // The prefab must carry a QuestJoinFriendParts component, because the result is used
            // without a check.
            var component = go.GetComponent<QuestJoinFriendParts>();
            questJoinFriendPartsList.Add(component);
            component.Initialize(questFriendModel);
        }
    }
}
