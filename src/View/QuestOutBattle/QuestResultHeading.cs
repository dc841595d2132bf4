/*
 * Shows the stage name in the quest result heading.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.QuestOutBattle
{
    public class QuestResultHeading : MonoBehaviour
    {
        [SerializeField]
        private Text questResultStageNameValueText;

        /// <summary>
        /// ステージ名表示
        /// </summary>
        /// <param name="questResultStageNameValueString"></param>
        public void SetQuestMapNameValueView(string questResultStageNameValueString)
        {
            // A null or empty name logs an error against this object and returns, so the text
            // keeps its previous value.
            if (string.IsNullOrEmpty(questResultStageNameValueString))
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            questResultStageNameValueText.text = questResultStageNameValueString;
        }
    }
}
