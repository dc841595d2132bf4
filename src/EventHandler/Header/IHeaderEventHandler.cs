using UnityEngine.EventSystems;

namespace Alice.EventHandler.Header
{
    /// <summary>
    /// 共通ヘッダーのイベントハンドラ
    /// </summary>
    public interface IHeaderEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// ギルドボタン押下
        /// </summary>
        void OnHeaderGuildButtonClicked();

        /// <summary>
        /// ギルド対戦ボタン押下
        /// </summary>
        void OnHeaderGvgButtonClicked();
    }
}
