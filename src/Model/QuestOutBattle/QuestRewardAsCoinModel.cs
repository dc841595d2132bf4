using Alice.AssetBundle.Common;
using RenvaNix.Core.Common;
using UnityEngine;

namespace Alice.Model.QuestOutBattle
{
    public class QuestRewardAsCoinModel : QuestBaseRewardModel
    {
        public QuestRewardAsCoinModel()
        {
            // The crystal image is fetched once, synchronously, in the constructor, so the sprite
            // is set before it returns unless the provider gives null.
            this.sprite = SingletonMonoBehaviour<LocalImageAssetProvider>.Instance.GetCrystalImage();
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
                return "魔晶石";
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
