/*
 * A button bound to a card row. It sends that row's CharacterModel to the character click handler
 * on click and to the press handler on press. The model is null when SetJobUI found no character.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.View.Common;
using Alice.EventHandler.Character;
using Alice.Model.Character;

namespace Alice.View.Gacha
{
    public class GachaRateJobDetailButton : BaseButton<ICharacterPartsClickEventHandler, ICharacterPartsPressEventHandler>
    {
        [SerializeField]
        GachaRateCardView gachaRateCardView = null;

        public override void ExecutePress(ICharacterPartsPressEventHandler controller)
        {
            controller.OnPressCharacter(gachaRateCardView.CharacterModel);
        }

        public override void ExecuteClick(ICharacterPartsClickEventHandler controller)
        {
            controller.OnClickCharacter(gachaRateCardView.CharacterModel);
        }
    }
}
