/*
 * Reads and writes the character list filter settings kept in the local Rdb store as
 * CharacterListExtensionRecord rows, keyed by characterListExtensionMstId.
 * GetByCharacterListExtensionMstId loads a row through GetOne. If no row exists, it writes a
 * default row with SetCharacterSorting and reads it back; with initRefine, it rewrites the row and
 * keeps only its sort settings. SetCharacterSorting always builds a whole new record and
 * serialises the character selection into two parallel comma-separated strings, which
 * CharacterListExtensionModel parses back. Every read wraps the row through
 * CharacterListExtensionModelFactory, so each returned model is a fresh object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Aries.Common;
using RenvaNix.Core.Local;
using Alice.Data.Character;
using UniRx;

namespace Alice.Model.Character
{
    public class CharacterListExtensionModelRepository : AriesSingleton<CharacterListExtensionModelRepository>
    {
        /// <summary>
        /// モデル取得
        /// </summary>
        private CharacterListExtensionModel GetOne(int characterListExtensionMstId)
        {
            // Filters inside the store query and takes the first match. A missing row gives null
            // instead of a model, which the public getter uses to detect first use.
            var characterListExtensionRecord = AriesSingleton<Rdb>.Instance.GetDataSync<CharacterListExtensionRecord>(record =>
                record.characterListExtensionMstId == characterListExtensionMstId
            ).FirstOrDefault();

            return (characterListExtensionRecord == null) ? null : AriesSingleton<CharacterListExtensionModelFactory>.Instance.Create(characterListExtensionRecord);
        }

        /// <summary>
        /// キャラクター一覧の絞り込みマスターIDから取得する
        /// </summary>
        /// <param name="characterListExtensionMstId">キャラクター一覧の絞り込みマスターID</param>
        /// <param name="initRefine">絞り込み情報を初期化するかどうか</param>
        /// <returns>キャラクター絞り込み情報</returns>
        public CharacterListExtensionModel GetByCharacterListExtensionMstId(int characterListExtensionMstId, bool initRefine = false)
        {
            var characterKinkaModel = GetOne(characterListExtensionMstId);

            if (characterKinkaModel == null)
            {
                // レコードがないので初期化する
                SetCharacterSorting(characterListExtensionMstId);
                // Reads the row again after the default one is registered: sort 0, order 0, all
                // weapons off and every master character unselected.
                characterKinkaModel = GetOne(characterListExtensionMstId);
            }
            else
            {
                // The reset keeps the current sortingType and sortingOrderType but passes no
                // weapon flags or dictionary, so every weapon and character selection goes back to
                // off.
                if (initRefine)
                {
                    // 絞り込み情報を初期化する
                    SetCharacterSorting(characterListExtensionMstId, characterKinkaModel.sortingType, characterKinkaModel.sortingOrderType);
                    // Reads again so the returned model reflects the rewritten row and not the one
                    // loaded before it.
                    characterKinkaModel = GetOne(characterListExtensionMstId);
                }
            }

            return characterKinkaModel;
        }

        /// <summary>
        /// 絞込み設定
        /// </summary>
        /// <param name="characterListExtensionMstId">
        /// キャラクター一覧の絞り込みマスターID
        /// </param>
        /// <param name="sortingType">
        /// ソートタイプ
        /// </param>
        /// <param name="sortingOrderType">
        /// ソートオーダータイプ
        /// </param>
        /// <param name="isInstrument">
        /// 楽器
        /// </param>
        /// <param name="isGrimoire">
        /// 魔道書
        /// </param>
        /// <param name="isTalisman">
        /// 護符
        /// </param>
        /// <param name="isStick">
        /// 杖
        /// </param>
        /// <param name="isSword">
        /// 剣
        /// </param>
        /// <param name="isHammer">
        /// ハンマー
        /// </param>
        /// <param name="isGun">
        /// 銃
        /// </param>
        /// <param name="isSpear">
        /// 槍
        /// </param>
        /// <param name="isCharaDict">
        /// キャラ辞書群
        /// </param>
        public void SetCharacterSorting(
            int characterListExtensionMstId,
            int sortingType = 0,
            int sortingOrderType = 0,
            bool isInstrument = false,
            bool isGrimoire = false,
            bool isTalisman = false,
            bool isStick = false,
            bool isSword = false,
            bool isHammer = false,
            bool isGun = false,
            bool isSpear = false,
            Dictionary<int, bool> isCharaDict = null
        )
        {
            // A new record is built each time rather than editing the stored one, so any field not
            // passed as an argument takes its default. A caller changing one setting must pass all
            // the others too.
            var characterListExtensionRecord = new CharacterListExtensionRecord();
            characterListExtensionRecord.characterListExtensionMstId = characterListExtensionMstId;
            characterListExtensionRecord.sortingType = sortingType;
            characterListExtensionRecord.sortingOrderType = sortingOrderType;
            characterListExtensionRecord.isInstrument = isInstrument;
            characterListExtensionRecord.isGrimoire = isGrimoire;
            characterListExtensionRecord.isTalisman = isTalisman;
            characterListExtensionRecord.isStick = isStick;
            characterListExtensionRecord.isSword = isSword;
            characterListExtensionRecord.isHammer = isHammer;
            characterListExtensionRecord.isGun = isGun;
            characterListExtensionRecord.isSpear = isSpear;
            // Both strings start empty so the loops below can tell the first entry, which has no
            // leading comma, from later ones.
            characterListExtensionRecord.characterUniqueId = string.Empty;
            characterListExtensionRecord.isSelectCharacter = string.Empty;

            // Without a dictionary, every character in the master list is written as unselected;
            // for example, master unique IDs 3 and 7 give "3,7" and "0,0".
            if (isCharaDict == null)
            {
                // キャラマスター情報
                var characterMstList = Aries.Common.AriesSingleton<CharacterModelRepository>.Instance.GetListByCharacterUniqueId();
                for (var i = 0; i < characterMstList.Count; i++)
                {
                    if (characterListExtensionRecord.characterUniqueId == string.Empty)
                    {
                        characterListExtensionRecord.characterUniqueId = characterMstList[i].CharacterUniqueId.ToString();
                        characterListExtensionRecord.isSelectCharacter = "0";
                    }
                    else
                    {
                        characterListExtensionRecord.characterUniqueId = string.Format("{0},{1}", characterListExtensionRecord.characterUniqueId, characterMstList[i].CharacterUniqueId.ToString());
                        characterListExtensionRecord.isSelectCharacter = string.Format("{0},{1}", characterListExtensionRecord.isSelectCharacter, "0");
                    }
                }
            }
            else
            {
                // Dictionary登録
                var keys = new int[isCharaDict.Count];
                var values = new bool[isCharaDict.Count];
                // The Keys and Values of one Dictionary enumerate in matching order, so keys[i]
                // and values[i] belong together; for example, {3:false, 7:true} gives "3,7" and
                // "0,1".
                isCharaDict.Keys.CopyTo(keys, 0);
                isCharaDict.Values.CopyTo(values, 0);

                // Only keys in the dictionary are saved. When the row is read back, the model
                // still seeds from the master list, so master characters missing here load as
                // unselected and extra keys are dropped.
                for (var i = 0; i < isCharaDict.Count; i++)
                {
                    if (characterListExtensionRecord.characterUniqueId == string.Empty)
                    {
                        characterListExtensionRecord.characterUniqueId = keys[i].ToString();
                        characterListExtensionRecord.isSelectCharacter = values[i] == false ? "0" : "1";
                    }
                    else
                    {
                        characterListExtensionRecord.characterUniqueId = string.Format("{0},{1}", characterListExtensionRecord.characterUniqueId, keys[i].ToString());
                        characterListExtensionRecord.isSelectCharacter = string.Format("{0},{1}", characterListExtensionRecord.isSelectCharacter, (values[i] == false ? "0" : "1"));
                    }
                }
            }

            // Nothing is written until this final call, so an exception while building the strings
            // leaves the stored row unchanged.
            AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(characterListExtensionRecord);
        }
    }
}
