/*
 * Drives one tab of the thread list: the Toggle on the same object switches the tab between the
 * pressed sprite with its on-label and the default sprite with its off-label. The facade reads
 * each tab's category type through GetBbsTabViewType.
 */
using UnityEngine.Events;

namespace Alice.View.Bbs.ThreadList
{
	using UnityEngine;
	using UnityEngine.UI;
	using Alice.Model.Bbs;

	[RequireComponent(typeof(Toggle))]
	public class BbsTabViewBase:MonoBehaviour
	{
		[SerializeField]
		private GameObject textOn;

		[SerializeField]
		private GameObject textOff;

		[SerializeField]
		private Image image;

		[SerializeField]
		private Sprite downImage;

		[SerializeField]
		private Sprite defaultImage;

		private Toggle toggle;

		[SerializeField]
		private BbsTabViewType bbsTabViewType;

        public void Setup()
		{
			this.toggle = this.GetComponent<Toggle>();
			
			// Visuals change only through this listener, so a tab keeps its scene look until its
			// toggle first changes value. Calling Setup again adds a second copy of the handler.
			this.toggle.onValueChanged.AddListener(this.OnToggleValueChange);
		}

		public BbsTabViewType GetBbsTabViewType()
		{
			return this.bbsTabViewType;
		}

		public void OnToggleValueChange(bool isOn)
		{
			// Exactly one of textOn and textOff stays active in either branch.
			if(isOn)
			{
				this.image.sprite = this.downImage;

				this.textOff.SetActive(false);
				this.textOn.SetActive(true);
			}
			else
			{
				this.image.sprite = this.defaultImage;

				this.textOff.SetActive(true);
				this.textOn.SetActive(false);
			}
		}
	}
}
