/*
 * Highlights the selected ranking tab. For each index, the 'on' button is shown and the 'off'
 * button hidden only where the index equals the mode's integer value, so both arrays must be
 * ordered like the ModeType values.
 */
using Alice.Model.Guild;
using UnityEngine;

namespace Alice.View.GvgEvent
{
    /// <summary>
    /// ギルドのGvgイベントランキングのメニューボタンのパーツ
    /// </summary>
    public class GvgEventGuildRankingMenuParts : MonoBehaviour
    {
        /// <summary>
        /// ランキングメニュー押された時のボタンリスト
        /// </summary>
        [SerializeField]
        private GameObject[] guildRankingMenuOnButtonList;

        /// <summary>
        /// ランキングメニュー押されていない時のボタンリスト
        /// </summary>
        [SerializeField]
        private GameObject[] guildRankingMenuOffButtonList;

        /// <summary>
        /// ギルドランキングメニューの表示状態
        /// </summary>
        /// <param name="modeType">表示するランキングのモード</param>
        public void OnSetGuildRankingMenuViewType(GuildGvgEventRankingModel.ModeType modeType)
        {
            // The loop length comes from the off list, so the on list needs at least as many
            // entries or indexing it throws. A mode value outside the range leaves every tab in
            // its off state.
            var buttonListCount = guildRankingMenuOffButtonList.Length;
            for (var i = 0; i < buttonListCount; i++)
            {
                guildRankingMenuOffButtonList[i].SetActive(i != (int)modeType);
                guildRankingMenuOnButtonList[i].SetActive(i == (int)modeType);
            }
        }
    }
}
