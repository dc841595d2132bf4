/*
 * Button on a job release result view that passes the view's card master data and gacha record to
 * IGachaJobReleaseEventHandler when pressed.
 */
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;
using Alice.EventHandler.Common;

namespace Alice.View.Common
{
	public class GachaJobReleaseConfirmButton : BaseButton<IGachaJobReleaseEventHandler>
	{
		[SerializeField] private ResultJobReleaseView resultJobReleaseView;

		private void Awake()
		{
			// When no view is set in the inspector, the nearest ResultJobReleaseView up the parent
			// chain is used instead.
			if (resultJobReleaseView == null)
			{
				resultJobReleaseView = GetComponentInParent<ResultJobReleaseView>();
			}
		}

		public override void Execute(IGachaJobReleaseEventHandler controller)
		{
			controller.OnJobReleaseConfirmButtonClick(resultJobReleaseView.CardMstModel, resultJobReleaseView.GachaRecord);
		}
	}
}
