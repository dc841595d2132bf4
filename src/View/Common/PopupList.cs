using System;
using System.Collections.Generic;
using UnityEngine;

namespace Alice.View.Common
{
	/// <summary>
	/// Holds a scene's popups (the PopupParts object). Page popups are prefabs picked by index;
	/// common popups are loaded by name. Each shown popup is a new instance placed under this
	/// object and destroyed when it is hidden.
	/// </summary>
	public class PopupList : MonoBehaviour
	{
		/// <summary>
		/// Where common popups are loaded from when no path is given.
		/// </summary>
		public const string CommonPopupPath = "Prefabs/Popup/Common/";

		[SerializeField]
		private List<PopupView> pagePopupList = new List<PopupView>();

		private readonly List<PopupView> activePopups = new List<PopupView>();

		/// <summary>
		/// The popup shown last and still open, or null.
		/// </summary>
		public PopupView Popup
		{
			get
			{
				activePopups.RemoveAll(popup => popup == null);
				return activePopups.Count > 0 ? activePopups[activePopups.Count - 1] : null;
			}
		}

		public int ActivePopupCount
		{
			get
			{
				activePopups.RemoveAll(popup => popup == null);
				return activePopups.Count;
			}
		}

		public IEnumerable<PopupView> PagePopupList()
		{
			return pagePopupList;
		}

		/// <summary>
		/// Shows a page popup without data: its data Show runs with null, so it sets itself up the
		/// same way as with data.
		/// </summary>
		public void Show(int index, Action action)
		{
			PopupView popup = Create(pagePopupList[index]);
			popup.Show<object>(transform, null, action);
		}

		public void Show<T>(int index, T data, Action action)
		{
			PopupView popup = Create(pagePopupList[index]);
			popup.Show(transform, data, action);
		}

		public void ShowCommon(string popupName, string path, Action action)
		{
			PopupView popup = CreateCommon(popupName, path);
			if (popup != null)
			{
				popup.Show<object>(transform, null, action);
			}
		}

		public void ShowCommon<T>(string popupName, string path, T data, Action action)
		{
			PopupView popup = CreateCommon(popupName, path);
			if (popup != null)
			{
				popup.Show(transform, data, action);
			}
		}

		public void Hide(PopupView popupView, Action action)
		{
			if (popupView == null)
			{
				if (action != null)
				{
					action();
				}
				return;
			}
			popupView.Hide(() =>
			{
				Remove(popupView);
				if (action != null)
				{
					action();
				}
			});
		}

		public void HideImmediate(PopupView popupView)
		{
			if (popupView == null)
			{
				return;
			}
			popupView.gameObject.SetActive(false);
			Remove(popupView);
		}

		private PopupView Create(PopupView prefab)
		{
			PopupView popup = Instantiate(prefab, transform, false);
			// Named as its prefab, so callers can tell popups apart by name.
			popup.gameObject.name = prefab.gameObject.name;
			activePopups.Add(popup);
			return popup;
		}

		private PopupView CreateCommon(string popupName, string path)
		{
			GameObject prefab = Resources.Load<GameObject>((string.IsNullOrEmpty(path) ? CommonPopupPath : path) + popupName);
			if (prefab == null)
			{
				Debug.LogWarning("ポップアップは見つかりませんでした：" + popupName, this);
				return null;
			}
			GameObject obj = Instantiate(prefab, transform, false);
			obj.name = popupName;
			PopupView popup = obj.GetComponent(CommonPopupList.GetViewType(popupName)) as PopupView;
			if (popup == null)
			{
				popup = obj.GetComponent<PopupView>();
			}
			activePopups.Add(popup);
			return popup;
		}

		private void Remove(PopupView popupView)
		{
			activePopups.Remove(popupView);
			Destroy(popupView.gameObject);
		}
	}
}
