/*
 * Character reward that takes its name and asset names from the character master model and does no
 * sprite loading.
 */
using Alice.AssetBundle.Character;
using Alice.Model.Character;
using UnityEngine;

namespace Alice.Model.QuestOutBattle
{
    public class QuestRewardAsCharacterModel : QuestBaseRewardModel
    {
        private CharacterMstModel characterMstModel;

        public QuestRewardAsCharacterModel(CharacterMstModel characterMstModel)
        {
            this.characterMstModel = characterMstModel;
        }

        public override Sprite Sprite
        {
            get
            {
                return sprite;
            }
        }

        /// <summary>
        /// Always ready because nothing is loaded; Sprite returns the base field, which this class
        /// never assigns.
        /// </summary>
        public override bool IsReadySprite
        {
            get
            {
                return true;
            }
        }

        public override string Name
        {
            get
            {
                return characterMstModel.Name;
            }
        }

        public override string AssetBundleName
        {
            get
            {
                return characterMstModel.AssetBundleName;
            }
        }

        public override string ResourceName
        {
            get
            {
                return characterMstModel.ResourceName;
            }
        }
    }
}
