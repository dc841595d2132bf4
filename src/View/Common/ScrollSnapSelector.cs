using System.Collections;
using Alice.Controller.Common;
using Alice.EventHandler.Common;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Alice.View.Common
{
	/// <summary>
	/// ScrollRect that snaps to pages by lerping normalizedPosition. Each snap tells the
	/// controller's IScrollSnapEventHandler the page indices.
	/// </summary>
	public class ScrollSnapSelector : ScrollRect
	{
		[HideInInspector]
		public int HIndex;

		[HideInInspector]
		public int VIndex;

		public int HorizontalPages = 1;

		public int VerticalPages = 1;

		/// <summary>
		/// スナップにかかる秒数
		/// </summary>
		[SerializeField]
		public float Smooth = 0.2f;

		[System.NonSerialized]
		public Vector2 targetPosition;

		/// <summary>
		/// With true the selector sets itself up on Start; else InitScrollSnapSelector is called.
		/// </summary>
		public bool isAutoStart = true;

		/// <summary>
		/// 自動スクロールの間隔
		/// </summary>
		[SerializeField]
		float intervalTime = 5f;

		private float hPerPage;
		private float vPerPage;
		private bool dragging;
		private bool isLerping;
		private float timeStartedLerping;
		private IEnumerator autoScroll;

		void Start()
		{
			if (isAutoStart)
			{
				UpdatePerPage();
				targetPosition = GetSnapPosition();
			}
		}

		/// <summary>
		/// Sets the page counts and jumps to the given page without lerping.
		/// </summary>
		public void InitScrollSnapSelector(int horizontalPages, int verticalPages, int hIndex, int vIndex)
		{
			HorizontalPages = horizontalPages;
			VerticalPages = verticalPages;
			UpdatePerPage();
			HIndex = Mathf.Clamp(hIndex, 0, Mathf.Max(HorizontalPages - 1, 0));
			VIndex = Mathf.Clamp(vIndex, 0, Mathf.Max(VerticalPages - 1, 0));
			targetPosition = GetSnapPosition();
			normalizedPosition = targetPosition;
			isLerping = false;
		}

		/// <summary>
		/// Moves one page to the right every intervalTime seconds, back to the first after the last;
		/// a drag pauses it.
		/// </summary>
		public void StartAutoScroll()
		{
			if (autoScroll != null)
			{
				StopCoroutine(autoScroll);
			}
			autoScroll = AutoScroll();
			StartCoroutine(autoScroll);
		}

		IEnumerator AutoScroll()
		{
			while (true)
			{
				yield return new WaitForSeconds(intervalTime);
				if (dragging || HorizontalPages <= 1)
				{
					continue;
				}
				HIndex = (HIndex + 1) % HorizontalPages;
				targetPosition = GetSnapPosition();
				OnScrollSnapUpdateIndex(HIndex, VIndex);
			}
		}

		void Update()
		{
			if (dragging || !isLerping)
			{
				return;
			}
			float percentage = Smooth > 0f ? (Time.time - timeStartedLerping) / Smooth : 1f;
			normalizedPosition = Vector2.Lerp(normalizedPosition, targetPosition, percentage);
			if (percentage >= 1f)
			{
				isLerping = false;
				normalizedPosition = targetPosition;
			}
		}

		public override void OnBeginDrag(PointerEventData eventData)
		{
			base.OnBeginDrag(eventData);
			dragging = true;
			isLerping = false;
		}

		public override void OnEndDrag(PointerEventData eventData)
		{
			base.OnEndDrag(eventData);
			dragging = false;
			UpdateIndex();
			targetPosition = GetSnapPosition();
			OnScrollSnapUpdateIndex(HIndex, VIndex);
		}

		/// <summary>
		/// Starts the snap to targetPosition and tells the controller the new page.
		/// </summary>
		public void OnScrollSnapUpdateIndex(int hIndex, int vIndex)
		{
			isLerping = true;
			timeStartedLerping = Time.time;
			if (BaseController.Instance == null)
			{
				return;
			}
			ExecuteEvents.Execute<IScrollSnapEventHandler>(BaseController.Instance.gameObject, null, (controller, data) =>
			{
				controller.OnScrollSnapUpdateIndex(hIndex, vIndex, gameObject);
			});
		}

		public Vector2 GetSnapPosition()
		{
			return new Vector2(
				(horizontal && HorizontalPages > 0) ? HIndex * hPerPage : normalizedPosition.x,
				(vertical && VerticalPages > 0) ? VIndex * vPerPage : normalizedPosition.y
			);
		}

		private void UpdatePerPage()
		{
			// One page is 1/(pages-1) of the normalized range: 3 pages gives steps of 0.5.
			hPerPage = HorizontalPages > 1 ? 1f / (HorizontalPages - 1) : 0f;
			vPerPage = VerticalPages > 1 ? 1f / (VerticalPages - 1) : 0f;
		}

		private void UpdateIndex()
		{
			if (horizontal && HorizontalPages > 0 && hPerPage > 0f)
			{
				HIndex = Mathf.Clamp(Mathf.RoundToInt(normalizedPosition.x / hPerPage), 0, HorizontalPages - 1);
			}
			if (vertical && VerticalPages > 0 && vPerPage > 0f)
			{
				VIndex = Mathf.Clamp(Mathf.RoundToInt(normalizedPosition.y / vPerPage), 0, VerticalPages - 1);
			}
		}
	}
}
