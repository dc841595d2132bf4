/*
 * Shows the current friend sort choice as one label. It maps the sort key and the direction enums
 * to display strings from QuestOutBattleDefine and joins them with a vertical bar.
 */
using Alice.Config;
using Alice.Model.QuestOutBattle;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.QuestOutBattle
{
    public class FriendSelectSortingSelectParts : MonoBehaviour
    {
        // 現在の選択ソーティング
        [SerializeField]
        private Text friendSelectortingSelectValueText;

        // 初期化
        public void Initialize(QuestFriendSelectModel questFriendSelectModel)
        {
            SetSSortingText(questFriendSelectModel.SortParam, questFriendSelectModel.SortOrderBy);
        }

        // 現在の選択ソーティング表示設定
        public void SetSSortingText(QuestFriendSelectModel.SortParamType sortParamType, QuestFriendSelectModel.SortOrderByType sortOrderByType)
        {

            var sortParamString = string.Empty;
            // Only TotalPower and Rank have text; any other key value leaves this part empty.
            switch (sortParamType)
            {
                case QuestFriendSelectModel.SortParamType.TotalPower:
                    sortParamString = QuestOutBattleDefine.sortParamTotalPowerText;
                    break;
                case QuestFriendSelectModel.SortParamType.Rank:
                    sortParamString = QuestOutBattleDefine.sortParamRankText;
                    break;
            }

            var sortOrderByString = string.Empty;
            // Only Asc and Desc have text; any other direction value leaves this part empty.
            switch (sortOrderByType)
            {
                case QuestFriendSelectModel.SortOrderByType.Asc:
                    sortOrderByString = QuestOutBattleDefine.sortOrderByAscText;
                    break;
                case QuestFriendSelectModel.SortOrderByType.Desc:
                    sortOrderByString = QuestOutBattleDefine.sortOrderByDescText;
                    break;
            }

            // For example, Rank with Desc gives the rank text, then "|", then the descending text.
            // If neither enum value is mapped, the label is just "|".
            friendSelectortingSelectValueText.text = string.Format("{0}|{1}", sortParamString, sortOrderByString);
        }
    }
}
