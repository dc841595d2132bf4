using UnityEngine.EventSystems;

namespace Alice.EventHandler.Job
{
    /// <summary>
    /// キャラクター合成処理のイベント
    /// </summary>
    public interface IJobMergeEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// キャラクター合成
        /// </summary>
        /// <param name="characterMstId">キャラクターマスタID</param>
        /// <param name="characterPoint">キャラクターポイント</param>
        void OnAddCharacterPoint(int characterMstId, int characterPoint);
        
        /// <summary>
        /// キャラ合成演出スキップ
        /// </summary>
        void OnCharacterEffectSkip();
    }
}
