/*
 * A button for switching the GvG guild ranking popup between ranking modes. When executed, it
 * passes the mode set on this button in the Inspector, together with its popup reference, to the
 * handler's OnClickGvgEventGuildRankingSwitchViewButton.
 */
using Alice.EventHandler.GvgEvent;
using Alice.Model.Guild;
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.GvgEvent
{
    /// <summary>
    /// ギルドイベントランキングを切り替えるボタン
    /// </summary>
    public class GvgEventGuildRankingSwitchViewButton : BaseButton<IGvgEventGuildRankingEventHandler>
    {
        /// <summary>
        /// 切り替え画面のモード
        /// </summary>
        [SerializeField]
        private GuildGvgEventRankingModel.ModeType modeType;

        /// <summary>
        /// ポップアップのパーツ
        /// </summary>
        [SerializeField]
        private GvgEventRankingPopUpParts GvgEventRankingPopUpParts;

        /// <summary>
        /// Both arguments come from serialized fields, so each button instance in the scene carries
        /// its own mode and target popup.
        /// </summary>
        public override void Execute(IGvgEventGuildRankingEventHandler controller)
        {
            controller.OnClickGvgEventGuildRankingSwitchViewButton(modeType, GvgEventRankingPopUpParts);
        }
    }
}
