/*
 * Holds one gacha banner's image, its child object and the series and gacha models it stands for.
 * SetUI copies the priority and series id out of the series record and keeps both models for later
 * reads. GachaTopBannerScrollView sorts on Priority and reads the series and gacha models, and
 * GachaTopView reads BannerImageSprite and ChildObject when a banner is pressed.
 */
using RenvaNix.Core.Common;
using UnityEngine;
using UnityEngine.UI;
using Alice.Model.Gacha;

namespace Alice.View.Gacha
{
    /// <summary>
    /// ガチャボタンビュー（メイン）
    /// </summary>
    public class GachaBannerView : MonoBehaviour
    {
        [SerializeField]
        private Image bannerImageSprite;

        [SerializeField]
        private GameObject childObject;

        /// <summary>
        /// Copied from the series record in SetUI; also settable, so a later set replaces the
        /// record's value.
        /// </summary>
        private int priority;

        private int gachaSeriesMstId;

        private GachaMstModel gachaMstModel;

        private GachaSeriesModel gachaSeriesModel;

        /// <summary>
        /// Reads the sprite currently on the Image, so it reflects any SetBannerImage call.
        /// </summary>
        public Sprite BannerImageSprite
        {
            get
            {
                return bannerImageSprite.sprite;
            }
        }

        /// <summary>
        /// GachaTopView hides this object while the banner is pressed and shows it again in Reset.
        /// </summary>
        public GameObject ChildObject
        {
            get
            {
                return childObject;
            }
        }

        public int Priority
        {
            get
            {
                return priority;
            }
			set
			{
				priority = value;
			}
        }

        public int GachaSeriesMstId
        {
            get
            {
                return gachaSeriesMstId;
            }
			set
			{
				gachaSeriesMstId = value;
			}
        }

        public GachaMstModel GachaMstModel
        {
            get
            {
                return gachaMstModel;
            }
        }

        public GachaSeriesModel GachaSeriesModel
        {
            get
            {
                return gachaSeriesModel;
            }
        }

        /// <summary>
        /// The series model must carry its master record; both fields are read from it before
        /// anything is stored.
        /// </summary>
        public void SetUI(GachaSeriesModel _gachaSeriesModel, GachaMstModel _gachaMstModel)
        {
            priority = _gachaSeriesModel.gachaSeriesMstModel.gachaSeriesMstRecord.priority;
            gachaSeriesMstId = _gachaSeriesModel.gachaSeriesMstModel.gachaSeriesMstRecord.gachaSeriesMstId;
            gachaMstModel = _gachaMstModel;
            gachaSeriesModel = _gachaSeriesModel;
        }

        public void SetBannerImage(Sprite sprite)
        {
            bannerImageSprite.sprite = sprite;
        }
    }
}
