using Alice.Config;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Guild
{
    /// <summary>
    /// ギルド画面の遷移のイベントハンドラ
    /// </summary>
    public interface IGuildTransitionEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// 遷移
        /// </summary>
        /// <param name="guildDataId">ギルドデータID</param>
        /// <param name="sceneType">シーンの種類</param>
        void OnClickTransition(int guildDataId, AppDefine.SceneType sceneType);
    }
}
