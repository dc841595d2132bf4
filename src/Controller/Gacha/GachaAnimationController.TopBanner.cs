// Rest of GachaAnimationController: builds the gacha top banner list, written from its caller in Start.
using System;
using System.Linq;
using System.Collections;
using Aries.Common;
using Alice.Model.Banner;
using Alice.Model.Gacha;
using Alice.View.Gacha;

namespace Alice.Controller.Gacha
{
    public partial class GachaAnimationController
    {
        /// <summary>
        /// ガシャトップのバナー一覧を生成する
        /// One banner per series, with the series' first gacha; each banner image is loaded before
        /// the next banner is made, then the list is sorted and shown and the callback runs.
        /// </summary>
        private IEnumerator SetGachaTopBannerScrollView(Action callback)
        {
            var gachaTopBannerScrollView = this.gachaGeneralView.GachaTransitionView.GachaTopPageView.GachaTopBannerScrollView;
            foreach (var gachaSeriesModel in this.gachaSeriesModelList)
            {
                var gachaMstModel = gachaModel.gachaMstModelList.Where(item => item.gachaMstRecord.gachaMstId == gachaSeriesModel.gachaDataModelList.FirstOrDefault().gachaDataRecord.gachaMstId).FirstOrDefault();
                var gachaBannerView = gachaTopBannerScrollView.AddGachaBannerView(gachaSeriesModel, gachaMstModel);

                // A series whose banner id matches no banner record shows no image.
                var bannerDataModel = AriesSingleton<BannerDataModelRepository>.Instance.GetByBannerMstId(gachaSeriesModel.gachaSeriesMstModel.gachaSeriesMstRecord.bannerMstId);
                if (bannerDataModel.BannerMst != null)
                {
                    yield return bannerDataModel.GetAsyncLoadSprite(sprite => gachaBannerView.SetBannerImage(sprite));
                }
            }
            gachaTopBannerScrollView.SortByPriority();

            callback();
        }
    }
}
