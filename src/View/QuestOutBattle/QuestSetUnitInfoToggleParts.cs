/*
 * Turns a view type into a toggle selection. The enum's integer value is used as an index, and
 * SetToggle turns on only the Toggle at that index, refreshes every toggle's labels and shows the
 * Off object for every other index.
 */
using UnityEngine;
using Alice.Model.QuestOutBattle;
using UnityEngine.UI;

namespace Alice.View.QuestOutBattle
{
    /// <summary>
    /// 同行するフレンドを変更するパーツを表示クラス
    /// </summary>
    public class QuestSetUnitInfoToggleParts : MonoBehaviour
    {
        [SerializeField, Header("Toggleリスト")]
        Toggle[] setUnitInfoToggleOnList;

        [SerializeField]
        GameObject[] setUnitInfoToggleOffList;

        public void Initialize(QuestSetUnitInfoViewType type)
        {
            SetToggle((int)type);
        }

        /// <summary>
        /// Toggle
        /// </summary>
        /// <param name="activeNum"></param>
        void SetToggle(int activeNum)
        {
            //選択されたものだけオンにする
            for (int i = 0; i < setUnitInfoToggleOnList.Length; i++)
            {
                // Example: type value 1 with three toggles gives off, on, off, so Off objects 0
                // and 2 become active. A value outside the range leaves every toggle off.
                bool isOn = activeNum == i;
                setUnitInfoToggleOnList[i].isOn = isOn;
                // Each toggle needs a QuestSetUnitInfoToggle component, and the Off list must be
                // at least as long as the toggle list, since both are indexed by i.
                setUnitInfoToggleOnList[i].GetComponent<QuestSetUnitInfoToggle>().SetQuestSetUnitInfoToggle();
                setUnitInfoToggleOffList[i].SetActive(!isOn);

            }
        }
    }
}
