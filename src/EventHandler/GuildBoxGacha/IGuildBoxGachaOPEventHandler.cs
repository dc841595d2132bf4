using UnityEngine.EventSystems;

namespace Alice.EventHandler.GuildBoxGacha
{
    /// <summary>
    /// オープニングムービーのイベントハンドラー
    /// </summary>
    public interface IGuildBoxGachaOPEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// ムービー再生をスキップする
        /// </summary>
        void SkipMovie();
    }
}
