using UnityEngine;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Guild
{
    /// <summary>
    /// ギルド戦法紹介のイベントハンドラ
    /// </summary>
    public interface IGuildTacticsDescriptionEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// 「戦法書く」ボタン押下
        /// </summary>
        void OnClickShowTacticsPostingButton();
        
        /// <summary>
        /// 「閉じる」ボタン押下
        /// </summary>
        void OnClickHideTacticsPostingButton();

        /// <summary>
        /// 「投稿」ボタン押下
        /// </summary>
        /// <param name="tacticsDescription">戦法</param>
        /// <param name="view">ビュー</param>
        void OnClickWriteTacticsDescriptionButton(string tacticsDescription, GameObject view);
    }
}
