/*
 * Switches the join-management submenu between its tabs. For the selected index the on button,
 * content parts and scroll list are shown and the off button is hidden, and every other index gets
 * the opposite.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Guild
{
    public class JoinMenuParts : MonoBehaviour {
        [SerializeField] private GameObject[] joinMenuOnButtonList;
        [SerializeField] private GameObject[] joinMenuOffButtonList;
        [SerializeField] private GameObject[] joinPartsList;
        [SerializeField] private GameObject[] joinScrollListList;
        public void Initialize(JoinMenuType joinMenuType){
            // The enum order gives the array index, so JoinRequest is 0, InvitationRequestParts is
            // 1 and InvitationInParts is 2.
            this.OnSetJoinMenuViewType((int)joinMenuType);
        }
        public enum JoinMenuType{
            JoinRequest,
            InvitationRequestParts,
            InvitationInParts
        }
        /// <summary>
        /// 加入申請管理で使われているサブメニューボタンを処理する。
        /// </summary>
        /// <param name="joinMenuType">加入申請管理の範囲番号</param>
        public void OnSetJoinMenuViewType(int joinMenuType){
            // The loop runs over the off-button array, so the other three arrays need at least as
            // many entries. An index outside the range shows every off button and hides everything
            // else.
            for (int i = 0; i < joinMenuOffButtonList.Length; i++) {
                joinMenuOffButtonList[i].SetActive(i != joinMenuType);
                joinMenuOnButtonList[i].SetActive(i == joinMenuType);
                joinPartsList[i].SetActive(i == joinMenuType);
                joinScrollListList[i].SetActive(i == joinMenuType);
            }
        }
    }
}
