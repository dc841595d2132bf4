/*
 * Shows the stage heading, built by joining the area name and the stage name with a single space.
 * The result goes to a setter that ignores null or empty text.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.Model.QuestOutBattle;

namespace Alice.View.QuestOutBattle
{
    public class QuestUnitStandByHeading : MonoBehaviour
    {
        // クエスト名
        [SerializeField] private Text questStageNameValueText;

        /// <summary>
        /// 戦闘概要キャラクター情報主に名称の初期化
        /// </summary>
        public void Initialize(AliceQuestAreaMstModel aliceQuestAreaMstModel, QuestStageMstModel questStageMstModel)
        {
            // For example, area "A" and stage "B" give "A B". A null name formats as empty, so the
            // result always contains the space and passes the setter's check.
            var questMapNameValueString = string.Format(
                "{0} {1}",
                aliceQuestAreaMstModel.Name,
                questStageMstModel.Name
            );

            this.SetQuestMapNameValueView(questMapNameValueString);
        }

        /// <summary>
        /// クエスト名ビュー設定
        /// </summary>
        public void SetQuestMapNameValueView(string questStageNameValueString)
        {
            if (string.IsNullOrEmpty(questStageNameValueString))
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            questStageNameValueText.text = questStageNameValueString;
        }
    }
}
