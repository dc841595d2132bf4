/*
 * Relays an animation event by name to the nearest IAnimationEventReceiver, so animation clips
 * only need to call this one method.
 */
using UnityEngine;

/// <summary>
/// AnimationEvent中継役
/// </summary>
/// <remarks>
/// Animationの一部から直接Scriptを呼ぶと再生コストが跳ね上がるらしい
/// AnimationEventは再生コスト低いみたい
///
/// 呼び出し者は必要な型を継承していれば良い
/// これはアタッチした対象を直接呼びます
/// </remarks>
namespace RenvaNix.Core.Common
{
    public class AnimationEventRelay : MonoBehaviour
    {
        /// <summary>
        /// アニメーションイベントを親の受信者へ送る
        /// </summary>
        public void SendEvent(string eventName)
        {
            // GetComponentInParent checks this GameObject first and then each ancestor, and the
            // lookup is repeated on every event rather than cached.
            IAnimationEventReceiver animationEventReceiver = GetComponentInParent<IAnimationEventReceiver>();

            if (animationEventReceiver == null)
            {
                // 見つからない場合は何もやめて早期リターン
                return;
            }

            animationEventReceiver.OnAnimationEvent(eventName);
        }
    }
}
