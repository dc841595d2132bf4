/*
 * Mirrors one Toggle's isOn onto a pair of labels: SetQuestSetUnitInfoToggle shows the On label
 * when the toggle is on and the Off label otherwise, so exactly one label is active after each
 * call.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.QuestOutBattle
{
    public class QuestSetUnitInfoToggle : MonoBehaviour
    {
        [SerializeField]
        Toggle setToggle;

        [SerializeField]
        GameObject setToggleLabelOn;

        [SerializeField]
        GameObject setToggleLabelOff;
        
        public void SetQuestSetUnitInfoToggle()
        {
            setToggleLabelOn.SetActive(setToggle.isOn);
            setToggleLabelOff.SetActive(!setToggle.isOn);
        }
    }
}
