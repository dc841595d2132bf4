/*
 * Toggles the "off" images of the reward list popup's tabs so that every tab except the selected
 * one shows its off image.
 */
using UnityEngine;
using Alice.Model.GvgEventReward;

namespace Alice.View.GvgEvent
{
    public class GvgEventRewardTabMenuParts : MonoBehaviour
    {
        [SerializeField]
        GameObject[] GvgEventRewardTabMenuOffButtonList;

        /// <summary>
        /// ランキング報酬一覧ポップアップのメニューボタンをランキングに沿った状態にする。
        /// （GvgEventRewardTabMenuOffButtonListの要素数に依存して四位二体や四位一体のボタンは制御していないので注意）
        /// </summary>
        /// <param name="GvgEventRewardType">ギルド対抗戦ランキング報酬のタイプ</param>
        public void SwitchRankTab(GvgEventRewardModel.GvgEventRewardType GvgEventRewardType)
        {
            // The enum value is used as the array index. With four entries and a type whose value
            // is 2, entries 0, 1 and 3 are shown and entry 2 is hidden; a value outside the array
            // leaves every entry shown.
            for (int i = 0; i < GvgEventRewardTabMenuOffButtonList.Length; i++)
            {
                GvgEventRewardTabMenuOffButtonList[i].SetActive(i != (int)GvgEventRewardType);
            }
        }
    }
}
