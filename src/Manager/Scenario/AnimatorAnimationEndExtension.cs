using System;
using UnityEngine;

namespace Alice.Manager.Scenario
{
	/// <summary>
	/// Animator拡張: 再生中のアニメーションの終了を通知する.
	/// </summary>
	public static class AnimatorAnimationEndExtension
	{
		/// <summary>
		/// 現在のステートが最後まで再生されたらonEndを一度だけ呼ぶ
		/// </summary>
		public static void SubscribeToAnimationEnd(this Animator animator, Action onEnd)
		{
			var observer = animator.gameObject.AddComponent<AnimationEndObserver>();
			observer.animator = animator;
			observer.onEnd = onEnd;
		}

		/// <summary>
		/// Watches the animator each frame; once the current state has reached its end
		/// (normalizedTime 1, not in a transition) it calls back and removes itself.
		/// </summary>
		private class AnimationEndObserver : MonoBehaviour
		{
			public Animator animator;
			public Action onEnd;

			private void Update()
			{
				if (animator == null)
				{
					Destroy(this);
					return;
				}
				if (animator.IsInTransition(0) || animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1f)
				{
					return;
				}
				var callback = onEnd;
				onEnd = null;
				Destroy(this);
				if (callback != null)
				{
					callback();
				}
			}
		}
	}
}
