/*
 * Defines the abstract contract for a reward's display data: a sprite and whether it is ready, a
 * name, and the asset bundle and resource names to load it from.
 */
using UnityEngine;

namespace Alice.Model.QuestOutBattle
{
    public abstract class QuestBaseRewardModel
    {
        protected Sprite sprite;

        public abstract Sprite Sprite { get; }
        public abstract bool IsReadySprite { get; }

        public abstract string Name { get; }
        public abstract string AssetBundleName { get; }
        public abstract string ResourceName { get; }
    }
}
