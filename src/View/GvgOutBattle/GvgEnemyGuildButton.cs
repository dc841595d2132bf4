/*
 * Button that stores a guild data id and, when executed, passes it to the common out-of-battle
 * handler's enemy guild click method.
 */
using Alice.EventHandler.GvgOutBattle;
using Alice.View.Common;

namespace Alice.View.GvgOutBattle
{
    public class GvgEnemyGuildButton : BaseButton<IGvgCommonOutBattleEventHandler>
    {
        private int    guildDataId;
        public void SetGuildDataId( int guildDataId)
        {
            this.guildDataId = guildDataId;
        }
        public override void Execute(IGvgCommonOutBattleEventHandler controller)
        {
            // Ids of zero or below, including the unset default 0, send nothing to the controller.
            if (guildDataId > 0)
            {
                controller.OnGvgEnemyGuildButtonClicked(guildDataId);
            }
        }
    }
}
