using UnityEngine.EventSystems;

namespace Alice.EventHandler.Tutorial
{
    /// <summary>
    /// 序章クエスト チュートリアルキャラクタースポットライトのEventHandler
    /// </summary>
    public interface IBeforeQuestTutorialCharacterSpotlightEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// 序章クエスト チュートリアルキャラクタースポットライトを実行するハンドラ
        /// </summary>
        void ExecuteBeforeQuestTutorialCharacterSpotlightEvent();
    }
}
