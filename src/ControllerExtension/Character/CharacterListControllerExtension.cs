/*
 * Filters character models by favorite weapon and by character unique id, keeping input order in a
 * new list. Each character must pass both checks. Within each check any enabled flag may match,
 * and a check with no flag enabled passes everyone. The flags come from the
 * CharacterListExtensionModel passed in, and the component keeps no state of its own.
 */
using UnityEngine;
using System.Collections.Generic;
using RenvaNix.Util;
using System.Linq;
using Alice.Model.Character;

namespace Alice.ControllerExtension.Character
{
    public class CharacterListControllerExtension : MonoBehaviour {

        public List<CharacterModel> RefineCharacterList (
            List<CharacterModel> characterModelList,
            CharacterListExtensionModel characterListExtensionModel)
        {
            var refinedCharacterModelList = new List<CharacterModel>();
            // Input order is preserved among the characters that pass.
            for (int i = 0; i < characterModelList.Count; i++)
            {
                if (IsRefined(characterModelList[i], characterListExtensionModel))
                {
                    refinedCharacterModelList.Add(characterModelList[i]);
                }
            }
            return refinedCharacterModelList;
        }

        bool IsRefined(
            CharacterModel characterModel,
            CharacterListExtensionModel characterListExtensionModel)
        {
            // 絞り込み条件追加時はここに武器タイプ、キャラタイプ以外の元素、星の数、レアリティ、キャラ固有IDなどを連ねていく。
            return IsRefineByWeaponType(characterModel, characterListExtensionModel)
                && IsRefineByCharacterUniqueId(characterModel, characterListExtensionModel);
        }

        bool IsRefineByWeaponType (CharacterModel characterModel,
                                   CharacterListExtensionModel characterListExtensionModel)
        {
            // Every weapon key is read with the indexer, so all eight must exist in
            // isWeaponTypeDic. When no flag is on, weapon filtering is off.
            if (!characterListExtensionModel.isWeaponTypeDic[CharacterWeaponType.Instrument] && !characterListExtensionModel.isWeaponTypeDic[CharacterWeaponType.Grimoire]
                && !characterListExtensionModel.isWeaponTypeDic[CharacterWeaponType.Talisman] && !characterListExtensionModel.isWeaponTypeDic[CharacterWeaponType.Stick]
                && !characterListExtensionModel.isWeaponTypeDic[CharacterWeaponType.Sword] && !characterListExtensionModel.isWeaponTypeDic[CharacterWeaponType.Hammer]
                && !characterListExtensionModel.isWeaponTypeDic[CharacterWeaponType.Gun] && !characterListExtensionModel.isWeaponTypeDic[CharacterWeaponType.Spear]) {
                return true;
            }
            // FavoriteWeapon codes 1 through 8 pair with Instrument through Spear in the order
            // shown. For example, with Sword and Gun on, characters with 5 or 7 are kept.
            if (characterListExtensionModel.isWeaponTypeDic[CharacterWeaponType.Instrument] && characterModel.FavoriteWeapon == 1) {
                return true;
            }
            if (characterListExtensionModel.isWeaponTypeDic[CharacterWeaponType.Grimoire] && characterModel.FavoriteWeapon == 2) {
                return true;
            }
            if (characterListExtensionModel.isWeaponTypeDic[CharacterWeaponType.Talisman] && characterModel.FavoriteWeapon == 3) {
                return true;
            }
            if (characterListExtensionModel.isWeaponTypeDic[CharacterWeaponType.Stick] && characterModel.FavoriteWeapon == 4) {
                return true;
            }
            if (characterListExtensionModel.isWeaponTypeDic[CharacterWeaponType.Sword] && characterModel.FavoriteWeapon == 5) {
                return true;
            }
            if (characterListExtensionModel.isWeaponTypeDic[CharacterWeaponType.Hammer] && characterModel.FavoriteWeapon == 6) {
                return true;
            }
            if (characterListExtensionModel.isWeaponTypeDic[CharacterWeaponType.Gun] && characterModel.FavoriteWeapon == 7) {
                return true;
            }
            if (characterListExtensionModel.isWeaponTypeDic[CharacterWeaponType.Spear] && characterModel.FavoriteWeapon == 8) {
                return true;
            }
            return false;
        }

        bool IsRefineByCharacterUniqueId(CharacterModel characterModel,
                                         CharacterListExtensionModel characterListExtensionModel)
        {
            // キャラ固有IDに対応する絞り込みフラグ
            bool result = false;
            // trueが１つもない場合にチェックをパスするためのフラグ
            bool trueExist = false;
            // The flags are copied out only to test whether any of them is true. An empty
            // dictionary gives an empty array and so lets every character pass.
            bool[] array = new bool[characterListExtensionModel.isCharacterUniqueIdTypeDic.Count];
            characterListExtensionModel.isCharacterUniqueIdTypeDic.Values.CopyTo (array, 0);
            for ( int i = 0; i < array.Count(); i++){
                if (array[i]){
                    trueExist = true;
                }
            }

            // trueが１つも存在しなかったら、本来のキャラクターリスト取得画面の動作となる。
            if ( trueExist == false ){
                return true;
            }
            // キャラ固有IDのフラグがtrueだった場合trueを返す。
            if ( characterListExtensionModel.isCharacterUniqueIdTypeDic.TryGetValue(characterModel.CharacterUniqueId, out result) ){
                if ( result== true ) {
                    return true;
                }
            }
            // どれにも該当しなかった場合はfalseを返す。
            return false;
        }
    }
}
