/*
 * Switches the guild ranking view to the mode type serialized on this button.
 */
using Alice.EventHandler.Guild;
using Alice.Model.Guild;
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.Guild
{
    public class GuildRankingSwitchVIewButton : BaseButton<IGuildRankingEventHandler>
    {
        /// <summary>
        /// Set in the inspector, so each button instance stands for a single fixed mode.
        /// </summary>
        [SerializeField] private GuildRankingModel.ModeType modeType;
        
        public override void Execute(IGuildRankingEventHandler controller)
        {
            controller.OnClickGuildRankingSwitchVIewButton(modeType);
        }
    }
}
