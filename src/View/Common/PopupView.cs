using System;
using System.Collections;
using UnityEngine;

namespace Alice.View.Common
{
	/// <summary>
	/// Base of every popup. PopupList places it in its container and calls Show; Hide plays the
	/// closing animation and then calls back, after which PopupList removes it.
	/// </summary>
	public class PopupView : MonoBehaviour
	{
		public const float DefaultAnimationTime = 0.2f;

		[SerializeField]
		protected PopupAnimationType animationType = PopupAnimationType.Expand;

		[SerializeField]
		protected float animationTime = DefaultAnimationTime;

		private IEnumerator animation;

		/// <summary>
		/// Shows the popup as it is (subclasses call this after setting themselves up).
		/// </summary>
		public virtual void Show(Transform container, Action action = null)
		{
			DoShow(container, action);
		}

		/// <summary>
		/// Shows the popup with data; subclasses read data and then call base.Show or DoShow.
		/// </summary>
		public virtual void Show<T>(Transform container, T data, Action action = null)
		{
			DoShow(container, action);
		}

		/// <summary>
		/// Puts the popup under container, activates it and plays the opening animation over
		/// duration seconds; action is called when it ends.
		/// </summary>
		protected void DoShow(Transform container, Action action, float duration = -1f)
		{
			if (container != null && transform.parent != container)
			{
				transform.SetParent(container, false);
			}
			transform.SetAsLastSibling();
			gameObject.SetActive(true);
			Play(true, duration < 0f ? animationTime : duration, action);
		}

		/// <summary>
		/// Plays the closing animation and deactivates the popup; action is called at the end.
		/// </summary>
		public virtual void Hide(Action action)
		{
			if (!gameObject.activeInHierarchy)
			{
				if (action != null)
				{
					action();
				}
				return;
			}
			Play(false, animationTime, () =>
			{
				gameObject.SetActive(false);
				if (action != null)
				{
					action();
				}
			});
		}

		private void Play(bool isOpen, float duration, Action onComplete)
		{
			if (animation != null)
			{
				StopCoroutine(animation);
				animation = null;
			}
			if (animationType == PopupAnimationType.None || duration <= 0f || !gameObject.activeInHierarchy)
			{
				Apply(isOpen ? 1f : 0f);
				if (onComplete != null)
				{
					onComplete();
				}
				return;
			}
			animation = Animate(isOpen, duration, onComplete);
			StartCoroutine(animation);
		}

		private IEnumerator Animate(bool isOpen, float duration, Action onComplete)
		{
			float time = 0f;
			while (time < duration)
			{
				float rate = time / duration;
				Apply(isOpen ? rate : 1f - rate);
				yield return null;
				time += Time.deltaTime;
			}
			Apply(isOpen ? 1f : 0f);
			animation = null;
			if (onComplete != null)
			{
				onComplete();
			}
		}

		/// <summary>
		/// rate 0 is closed, 1 is fully open.
		/// </summary>
		private void Apply(float rate)
		{
			switch (animationType)
			{
				case PopupAnimationType.Expand:
					transform.localScale = Vector3.one * Mathf.Lerp(0.8f, 1f, rate);
					SetAlpha(rate);
					break;
				case PopupAnimationType.Fade:
					SetAlpha(rate);
					break;
				case PopupAnimationType.Slide:
					RectTransform rectTransform = transform as RectTransform;
					if (rectTransform != null)
					{
						rectTransform.anchoredPosition = new Vector2(0f, Mathf.Lerp(-rectTransform.rect.height, 0f, rate));
					}
					break;
				default:
					transform.localScale = Vector3.one;
					SetAlpha(1f);
					break;
			}
		}

		private void SetAlpha(float alpha)
		{
			CanvasGroup canvasGroup = GetComponent<CanvasGroup>();
			if (canvasGroup != null)
			{
				canvasGroup.alpha = alpha;
			}
		}
	}
}
