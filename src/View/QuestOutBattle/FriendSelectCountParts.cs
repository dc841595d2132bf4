/*
 * Shows how many friends are currently selected as "count/max" text.
 */
using Alice.Model.QuestOutBattle;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.QuestOutBattle
{
    public class FriendSelectCountParts : MonoBehaviour
    {
        // 現在の選択フレンド数
        [SerializeField]
        private Text friendSelectCountValueText;

        // 初期化
        public void Initialize(QuestFriendSelectModel questFriendSelectModel)
        {
            // The cap is fixed at 4 here, so two selected friends read "2/4".
            SetFriendSelectCountView(questFriendSelectModel.SelectedFriendCount, 4);
        }

        // 現在の選択フレンド数表示設定
        public void SetFriendSelectCountView(int friendSelectCountValueNum, int friendSelectCountMaxValueNum)
        {
            friendSelectCountValueText.text = friendSelectCountValueNum + "/" + friendSelectCountMaxValueNum;
        }
    }
}
