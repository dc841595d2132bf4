/*
 * Rebuilds the friend list under a content object from relationship models. Each model with a
 * positive CharacterMstId gets one FriendUserList row, which receives its data first and then its
 * button type. SwitchListStatus flips the status view of every row at once.
 */
using Alice.Controller.RelationShip;
using Alice.Model.RelationShip;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Alice.View.RelationShip
{
    /// <summary>
    /// フレンド一覧のスクロールビューを制御するクラス
    /// </summary>
    public class FriendListScrollView : MonoBehaviour
    {
        [SerializeField]
        private GameObject friendUserListContent = default;
        [SerializeField]
        private GameObject friendUserListPrefab = default;

        /// <summary>
        /// フレンド一覧を表示する処理
        /// </summary>
        public void SetFriendListScrollView(List<RelationShipModel> relationshipModelList, RelationShipListButtonType buttonType)
        {
            // Destroy takes effect at the end of the frame, so childCount stays fixed during the
            // loop and each index still points at an existing child.
            for (int i = 0; i < friendUserListContent.transform.childCount; i++)
            {
                Destroy(friendUserListContent.transform.GetChild(i).gameObject);
            }

            var newList = relationshipModelList.Select((value, index) => new { value, index });
            foreach (var item in newList)
            {
                // Models with a CharacterMstId of zero or below get no row.
                if (item.value.CharacterMstId > 0)
                {
                    GameObject friendUserListGameObject = Instantiate(friendUserListPrefab);
                    friendUserListGameObject.transform.SetParent(friendUserListContent.transform, false);
                    // The prefab must carry a FriendUserList component, which receives the model
                    // and then the button type.
                    var CurrentList = friendUserListGameObject.GetComponent<FriendUserList>();
                    CurrentList.SetData(item.value);
                    CurrentList.SetUI(buttonType);
                }
            }
        }
        /// <summary>
        /// 通常一覧の中に消去リストボタンが押されたらステータスの流し込みをひっくり返して、ステートを保存する処理
        /// </summary>
        public void SwitchListStatus()
        {
            // Every child must have a FriendUserList component.
            for (int i = 0; i < friendUserListContent.transform.childCount; i++)
            {
                //ステータスの流し込みをひっくり返して、ステートを保存する
                friendUserListContent.transform.GetChild(i).GetComponent<FriendUserList>().SwitchStatusView();
            }
        }

    }
}
