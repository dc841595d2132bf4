/*
 * One banner button: Setup stores the BannerDataModel, SetImage shows its loaded sprite, and
 * Execute passes the stored model to the handler's OnBanner, which gets null if Setup never ran.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.EventHandler.MyPage;
using Alice.Model.Banner;
using Alice.View.Common;

namespace Alice.View.MyPage
{
	public class MyPageBannerDetailParts : BaseButton<IMyPageEventHandler>
	{
		private BannerDataModel bannerDataModel;
		[SerializeField]
		private Image bannerImage;
		public override void Execute(IMyPageEventHandler controller)
		{
			controller.OnBanner(bannerDataModel);
		}
		public void Setup(BannerDataModel bannerDataModel)
		{
			this.bannerDataModel = bannerDataModel;
		}

	    public void SetImage(Sprite sprite)
	    {
			bannerImage.sprite = sprite;
		}
	}
}
