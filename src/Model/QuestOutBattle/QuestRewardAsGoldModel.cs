/*
 * Gold reward whose icon is the local gold image, fetched once when the model is created.
 */
using Alice.AssetBundle.Common;
using RenvaNix.Core.Common;
using UnityEngine;

namespace Alice.Model.QuestOutBattle
{
    public class QuestRewardAsGoldModel : QuestBaseRewardModel
    {
        public QuestRewardAsGoldModel()
        {
            // The gold image is fetched synchronously, so IsReadySprite is true right after
            // construction unless the provider returns null.
            this.sprite = SingletonMonoBehaviour<LocalImageAssetProvider>.Instance.GetGoldImage();
        }

        public override Sprite Sprite
        {
            get
            {
                return this.sprite;
            }
        }

        public override bool IsReadySprite
        {
            get
            {
                return this.sprite != null;
            }
        }

        public override string Name
        {
            get
            {
                // Fixed display name; no master data is involved.
                return "金幣";
            }
        }

        public override string AssetBundleName
        {
            get
            {
                // Asset names are empty because the image comes from the local provider, not an
                // asset bundle.
                return string.Empty;
            }
        }

        public override string ResourceName
        {
            get
            {
                return string.Empty;
            }
        }
    }
}
