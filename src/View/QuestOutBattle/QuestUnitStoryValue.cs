/*
 * Writes the given story text straight into its Text component, with no validation of the string.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.QuestOutBattle
{
    public class QuestUnitStoryValue : MonoBehaviour
    {
        [SerializeField] private Text unitQuestStoryValueText;

        public void SetQuestUnitStoryValueView(string unitQuestStoryValueString)
        {
            unitQuestStoryValueText.text = unitQuestStoryValueString;
        }
    }
}
