using UnityEngine.EventSystems;

namespace Alice.EventHandler.MemberLibrary
{
    /// <summary>
    /// メンバー検索行のイベントハンドラー
    /// </summary>
    public interface IMemberConsonantEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// サンプリング時の処理
        /// </summary>
        /// <param name="consonant">子音</param>
        void OnSampling(string consonant);
    }
}
