/*
 * Wraps one deck data record and layers adjustments on top of it. Several stat and element-count
 * getters add a matching Diff value to the stored number, while their setters write only the
 * stored number. CalcByDeckCardModelList adds card stats into the record: sub-deck cards are
 * scaled down, and element counts, deck cost and character bonuses are counted for the main deck
 * only. It then rebuilds totalPower. Because the calculation adds to the record's current values,
 * it expects zeroed or freshly loaded fields, and a main-deck call followed by a sub-deck call
 * sums both into the same record.
 */
using System;
using System.Collections.Generic;
using Alice.Data.Deck;
using Alice.Model.Card;
using Alice.Model.Character;
using Alice.Model.Skill;
using Alice.Model.User;
using UnityEngine;

namespace Alice.Model.Deck
{
    public class DeckModel
    {
        /// <summary>
        /// Applied to each sub-deck card's stats before flooring: a card with Attack 37 adds
        /// FloorToInt(3.7) = 3, and any value below 10 adds nothing.
        /// </summary>
        public const float subDeckStatusEffect = 0.1f;
        public const int MaxDeckCount = 15;
        public const int MaxMainProtectorCardCount = 4;
        public const int MaxMainArtCardCount = 5;

        public DeckDataRecord deckDataRecord;
        /// <summary>
        /// Set through SetDeckCharacter; the constructor leaves it null, so HasCharacter is false
        /// until then.
        /// </summary>
        public CharacterModel characterModel;

        public DeckModel(DeckDataRecord deckDataRecord)
        {
            this.deckDataRecord = deckDataRecord;
        }

        public int DeckDataId
        {
            get { return this.deckDataRecord.deckDataId; }
        }

        public int UserId
        {
            get { return this.deckDataRecord.userId; }
        }

        public string DeckName
        {
            get { return this.deckDataRecord.deckName; }
        }

        public int CharacterDataId
        {
            get { return this.deckDataRecord.characterDataId; }
        }

        public int DeckType
        {
            get { return this.deckDataRecord.deckType; }
        }

        public bool IsGvg
        {
            get { return this.deckDataRecord.isGvg; }
        }

        public bool IsQuest
        {
            get { return this.deckDataRecord.isQuest; }
        }

        public bool IsRecommend
        {
            get { return this.deckDataRecord.isRecommend; }
        }

        /// <summary>
        /// CalcByDeckCardModelList does not update deckCardNum, maxDeckCardNum, totalAttack,
        /// totalDefence or the vs-element totals; those values come only from the stored record.
        /// </summary>
        public int DeckCardNum
        {
            get { return this.deckDataRecord.deckCardNum; }
        }

        public int MaxDeckCardNum
        {
            get { return this.deckDataRecord.maxDeckCardNum; }
        }

        /// <summary>
        /// Reads include DiffFireCount, but the setter stores the value as given, so writing back a
        /// read value folds the diff into the record. Example: stored 3 with diff 1 reads 4;
        /// setting 4 makes later reads 5 while the diff stays 1.
        /// </summary>
        public int FireCardNum
        {
            get { return this.deckDataRecord.fireCardNum + DiffFireCount; }
            set { deckDataRecord.fireCardNum = value; }
        }

        public int WaterCardNum
        {
            get { return this.deckDataRecord.waterCardNum + DiffWaterCount; }
            set { deckDataRecord.waterCardNum = value; }
        }

        public int WindCardNum
        {
            get { return this.deckDataRecord.windCardNum + DiffWindCount; }
            set { deckDataRecord.windCardNum = value; }
        }

        public int TotalDeckCost
        {
            get { return this.deckDataRecord.totalDeckCost; }
        }

        /// <summary>
        /// Follows the same read/write asymmetry with DiffAttack; TotalDefence, TotalPower and the
        /// two magic totals do the same with their own Diff values.
        /// </summary>
        public int TotalAttack
        {
            get { return this.deckDataRecord.totalAttack + DiffAttack; }
            set { deckDataRecord.totalAttack = value; }
        }

        public int VsFireTotalAttack
        {
            get { return this.deckDataRecord.vsFireTotalAttack; }
        }

        public int VsWaterTotalAttack
        {
            get { return this.deckDataRecord.vsWaterTotalAttack; }
        }

        public int VsWindTotalAttack
        {
            get { return this.deckDataRecord.vsWindTotalAttack; }
        }

        public int TotalDefence
        {
            get { return this.deckDataRecord.totalDefence + DiffDefence; }
            set { deckDataRecord.totalDefence = value; }
        }

        public int VsFireTotalDefence
        {
            get { return this.deckDataRecord.vsFireTotalDefence; }
        }

        public int VsWaterTotalDefence
        {
            get { return this.deckDataRecord.vsWaterTotalDefence; }
        }

        public int VsWindTotalDefence
        {
            get { return this.deckDataRecord.vsWindTotalDefence; }
        }

        /// <summary>
        /// The stored totalPower is rebuilt by CalcByDeckCardModelList from the four power fields,
        /// not from totalAttack or totalDefence, and DiffTotalPower is added on top of it.
        /// </summary>
        public int TotalPower
        {
            get { return this.deckDataRecord.totalPower + DiffTotalPower; }
            set { deckDataRecord.totalPower = value; }
        }

        /// <summary>
        /// Unlike MagicAttackTotalPower, this total has no Diff term and no setter; only
        /// CalcByDeckCardModelList changes it, by writing the record field directly.
        /// </summary>
        public int AttackTotalPower
        {
            get { return this.deckDataRecord.attackTotalPower; }
        }

        public int MagicAttackTotalPower
        {
            get { return this.deckDataRecord.magicAttackTotalPower + DiffMagicAttack; }
            set { deckDataRecord.magicAttackTotalPower = value; }
        }

        public int DefenceTotalPower
        {
            get { return this.deckDataRecord.defenceTotalPower; }
        }

        public int MagicDefenceTotalPower
        {
            get { return this.deckDataRecord.magicDefenceTotalPower + DiffMagicDefence; }
            set { deckDataRecord.magicDefenceTotalPower = value; }
        }

        public bool IsDeleted
        {
            get { return this.deckDataRecord.isDeleted; }
        }

        public string CreatedTime
        {
            get { return this.deckDataRecord.createdTime; }
        }

        public string UpdatedTime
        {
            get { return this.deckDataRecord.updatedTime; }
        }

        public int Index
        {
            get { return this.deckDataRecord.index; }
        }

        /// <summary>
        /// Each Diff value starts at 0 and is only added in the getters above; nothing in this
        /// class resets them.
        /// </summary>
        public int DiffAttack { get; set; }

        public int DiffDefence { get; set; }

        public int DiffMagicAttack { get; set; }

        public int DiffMagicDefence { get; set; }

        public int DiffTotalPower { get; set; }

        public int DiffFireCount { get; set; }

        public int DiffWaterCount { get; set; }

        public int DiffWindCount { get; set; }

        private bool specialWeaponEffect;
        /// <summary>
        /// A plain flag that plays no part in any calculation here.
        /// </summary>
        public bool SpecialWeaponEffect
        {
            get { return specialWeaponEffect; }
            set { specialWeaponEffect = value; }
        }

        /// <summary>
        /// デッキデータの計算を行う
        /// </summary>
        /// <param name="deckCardModelList">デッキカードモデルのリスト</param>
        /// <param name="userModel">ユーザーモデル</param>
        /// <param name="isSubDeck">サブデッキかどうか</param>
        public void CalcByDeckCardModelList(List<CardModel> deckCardModelList, UserModel userModel, bool isSubDeck = false)
        {
            // A missing record is replaced by a new one with the summed fields zeroed, so later
            // reads of this model use the new record.
            if (deckDataRecord == null)
            {
                // ここが引っかかることはソート機能などでは通らないことから起きない処理だが、メモリ参照エラー潰しのためのデッキ参照処理
                deckDataRecord = new DeckDataRecord();
                deckDataRecord.attackTotalPower = 0;
                deckDataRecord.defenceTotalPower = 0;
                deckDataRecord.magicAttackTotalPower = 0;
                deckDataRecord.magicDefenceTotalPower = 0;
                deckDataRecord.fireCardNum = 0;
                deckDataRecord.waterCardNum = 0;
                deckDataRecord.windCardNum = 0;
                deckDataRecord.totalDeckCost = 0;
            }
            //サブデッキの場合はメインのデッキの1/10を加算する
            float statusRate = isSubDeck ? subDeckStatusEffect : 1;
            foreach (var deckCard in deckCardModelList)
            {
                // Null entries are skipped, so a partly filled card list is accepted.
                if (deckCard == null) { continue; }
                // Flooring happens per card, so fractions are lost card by card: two sub-deck
                // cards with Attack 15 add 1 + 1 = 2, not the 3 that flooring the total would
                // give.
                deckDataRecord.attackTotalPower += Mathf.FloorToInt(statusRate * deckCard.Attack);
                deckDataRecord.defenceTotalPower += Mathf.FloorToInt(statusRate * deckCard.Defence);
                deckDataRecord.magicAttackTotalPower += Mathf.FloorToInt(statusRate * deckCard.MagicAttack);
                deckDataRecord.magicDefenceTotalPower += Mathf.FloorToInt(statusRate * deckCard.MagicDefence);
                if (!isSubDeck)
                {
                    // デッキに基づく属性カードの枚数とデッキコストは、メインデッキの分しか計算しない
                    if (deckCard.CardType == CardType.Weapon)
                    {
                        // Only weapon cards count towards element totals and deck cost. Each
                        // weapon adds 1 to at most one element count, and attributes other than
                        // Fire, Water and Wind add to none.
                        deckDataRecord.fireCardNum += deckCard.Attribute == CardAttribute.Fire ? 1 : 0;
                        deckDataRecord.waterCardNum += deckCard.Attribute == CardAttribute.Water ? 1 : 0;
                        deckDataRecord.windCardNum += deckCard.Attribute == CardAttribute.Wind ? 1 : 0;
                        deckDataRecord.totalDeckCost += deckCard.DeckCost;
                    }
                }
            }
            // userModel is read only in this branch, so a sub-deck call may pass null for it.
            if (!isSubDeck)
            {
                // キャラクターボーナスはメインデッキの分しか計算しない
                deckDataRecord.attackTotalPower += userModel.AttackCharacterBonus;
                deckDataRecord.defenceTotalPower += userModel.DefenceCharacterBonus;
                deckDataRecord.magicAttackTotalPower += userModel.MagicAttackCharacterBonus;
                deckDataRecord.magicDefenceTotalPower += userModel.MagicDefenceCharacterBonus;
            }
            // 結果のデッキステータス
            deckDataRecord.totalPower = deckDataRecord.attackTotalPower + deckDataRecord.defenceTotalPower +
                                                       deckDataRecord.magicAttackTotalPower + deckDataRecord.magicDefenceTotalPower;
        }

        /// <summary>
        /// キャラクターの情報をはめる
        /// </summary>
        /// <param name="characterModel"></param>
        public void SetDeckCharacter(CharacterModel characterModel)
        {
            // Stores the reference only; passing null makes HasCharacter false again.
            this.characterModel = characterModel;
        }

        public bool HasCharacter()
        {
            return !(characterModel == null);
        }
    }
}
