/*
 * Remembers a guild ID and a target scene and, when executed, passes both to the handler's
 * OnClickTransition.
 */
using Alice.Config;
using Alice.View.Common;
using Alice.EventHandler.Guild;

namespace Alice.View.Guild
{
    /// <summary>
    /// ギルド画面遷移ボタン
    /// </summary>
    public class GuildTransitionButton : BaseButton<IGuildTransitionEventHandler>
    {
        private int guildDataId;
        private AppDefine.SceneType sceneType;

        /// <summary>
        /// 実行処理
        /// </summary>
        /// <param name="controller"></param>
        public override void Execute(IGuildTransitionEventHandler controller)
        {
            // SetGuildInfo must be called first; otherwise the ID is 0 and the scene type is the
            // enum's default value.
            controller.OnClickTransition(guildDataId, sceneType);
        }

        public void SetGuildInfo(int guildDataId, AppDefine.SceneType sceneType)
        {
            this.guildDataId = guildDataId;
            this.sceneType = sceneType;
        }
    }
}
