/*
 * Writes the given map name straight into a UI Text, replacing whatever it showed before.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.QuestOutBattle
{
    public class QuestMapNameValue : MonoBehaviour
    {
        [SerializeField] private Text questMapNameValueText;
        public void SetQuestMapNameValueView(string mapName)
        {
            questMapNameValueText.text = mapName;
        }
    }
}
