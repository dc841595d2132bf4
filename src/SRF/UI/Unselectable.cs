using SRF;
using UnityEngine;
using UnityEngine.EventSystems;

namespace SRF.UI
{
	/// <summary>
	/// UI component which ensures that the gameobject is never selected.
	/// Useful for buttons which shouldn't be focused.
	/// </summary>
	[AddComponentMenu("SRF/UI/Unselectable")]
	public sealed class Unselectable : SRMonoBehaviour, ISelectHandler
	{
		private bool _suspectedSelected;

		/// <summary>
		/// This only records the selection; the check and clear happen in Update, after the event
		/// system has finished selecting.
		/// </summary>
		public void OnSelect(BaseEventData eventData)
		{
			_suspectedSelected = true;
		}

		private void Update()
		{
			if (!_suspectedSelected)
			{
				return;
			}

			// Clears only if this object is still selected, so a selection that has since moved
			// elsewhere is left alone.
			if (EventSystem.current.currentSelectedGameObject == CachedGameObject)
			{
				EventSystem.current.SetSelectedGameObject(null);
			}

			_suspectedSelected = false;
		}
	}
}
