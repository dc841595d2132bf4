/*
 * Weapon-type filter for the character list: the base class holds the per-type flags, exposed as
 * isWeaponTypeDic, and SetButtonList loads them from the list model's weapon-type dictionary.
 */
using System.Collections.Generic;
using Alice.Model.Character;
using Alice.View.Card;

namespace Alice.View.Deck
{
    /// <summary>
    /// キャラクター一覧の武器種絞り込み
    /// </summary>
    public class CharacterWeaponRefineParts : RefineTypeParts<CharacterWeaponType>
    {
        public Dictionary<CharacterWeaponType, bool> isWeaponTypeDic
        {
            get { return TypeDic; }
        }

        public void SetButtonList(CharacterListExtensionModel characterListExtensionModel)
        {
            SetButtonList(characterListExtensionModel.isWeaponTypeDic);
        }
    }
}
