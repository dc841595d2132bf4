/*
 * Placeholder reward for a missing record or an unhandled object type; it loads nothing, counts as
 * ready and returns empty strings for every name.
 */
using UnityEngine;

namespace Alice.Model.QuestOutBattle
{
    public class QuestRewardAsNonRewardModel : QuestBaseRewardModel
    {
        public QuestRewardAsNonRewardModel()
        {
        }

        public override Sprite Sprite
        {
            get
            {
                // Base sprite field, which this class never sets.
                return sprite;
            }
        }

        public override bool IsReadySprite
        {
            get
            {
                // Reporting ready keeps IsReadySprite checks from waiting on an icon that will
                // never load.
                return true;
            }
        }

        public override string Name
        {
            get
            {
                return string.Empty;
            }
        }

        public override string AssetBundleName
        {
            get
            {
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
