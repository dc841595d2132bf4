/*
 * Button on a job release result view that calls the IJobReleaseEventHandler's confirm handler,
 * with no arguments, when pressed.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.EventHandler.Common;

namespace Alice.View.Common
{
	public class JobReleaseConfirmButton : BaseButton<IJobReleaseEventHandler>
	{
		private ResultJobReleaseView resultJobReleaseView;

		private void Awake()
		{
			// The field is private and not serialized, so it starts null and is looked up from the
			// parents.
			if (ReferenceEquals(resultJobReleaseView, null))
			{
				resultJobReleaseView = GetComponentInParent<ResultJobReleaseView>();
			}
		}

		public override void Execute(IJobReleaseEventHandler controller)
		{
			controller.OnJobReleaseConfirmButtonClick();
		}
	}
}
