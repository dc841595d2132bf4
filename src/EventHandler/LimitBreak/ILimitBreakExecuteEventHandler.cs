using UnityEngine.EventSystems;

namespace Alice.EventHandler.LimitBreak
{
    /// <summary>
    /// 限界突破実行画面のイベントハンドラー
    /// </summary>
    public interface ILimitBreakExecuteEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// 限界突破の実行ボタン押下時の処理
        /// </summary>
        void OnLimitBreakExecute();

        /// <summary>
        /// キャラ限界突破スキップ
        /// </summary>
        void OnEffectSkip();
    }
}
