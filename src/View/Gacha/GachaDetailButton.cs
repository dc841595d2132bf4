/*
 * Button whose Execute passes its serialized GachaMainView to the handler's detail click;
 * GetGachaMainView instead finds one among the parent objects.
 */
using Alice.EventHandler.Gacha;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Gacha
{
	public class GachaDetailButton : BaseButton<IGachaEventHandler>
	{
		[SerializeField]
		private GachaMainView gachaMainView;

		public GachaMainView GetGachaMainView()
		{
			return base.GetComponentInParent<GachaMainView>();
		}

		public override void Execute(IGachaEventHandler controller)
		{
			controller.OnGachaDetailButtonClick(this.gachaMainView);
		}
	}
}
