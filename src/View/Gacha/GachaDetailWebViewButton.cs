/*
 * Button that passes the announce URL of the period view's stored gacha series to the handler, so
 * GachaPeriodView.SetUI must have run first.
 */
using Alice.EventHandler.Gacha;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Gacha
{
	public class GachaDetailWebViewButton : BaseButton<IGachaEventHandler>
	{
		[SerializeField]
		private GachaPeriodView gachaPeriodView;

		public override void Execute(IGachaEventHandler controller)
		{
			controller.OnGachaDetailButtonClick(this.gachaPeriodView.GachaSeriesModel.gachaSeriesMstModel.AnnonceUrl());
		}
	}
}
