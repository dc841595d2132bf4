/*
 * Fills one row of the quest deck selection list. SetDeckData writes the name, the grouped total
 * power and the per-attribute card counts, initializes the job parts, hands the deck to the detail
 * and core bonus buttons, and keeps the deck's DeckDataId for GetDeckDataId.
 * SetDeckDataForTutorial takes only the name and the character from the deck and writes constant
 * numbers for everything else. It leaves the stored id, detail button and bonus button untouched.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Alice.View.Deck;
using Alice.Model.Deck;
using Alice.Model.QuestOutBattle;

namespace Alice.View.QuestOutBattle
{
    public class QuestSelectDeckList : MonoBehaviour
    {
        [SerializeField] Text deckNameValueText; // デック名
        [SerializeField] JobParts jobParts; // 職業
        [SerializeField] Text totalPowerValueText; // デック攻撃力
        [SerializeField] Text attributeFireCountValueText; // 火属性
        [SerializeField] Text attributeWaterCountValueText; // 水属性
        [SerializeField] Text attributewindCountValueText; // 風属性
        [SerializeField] QuestDeckDetailButton questDeckDetailButton; // 詳細ボタン
        [SerializeField] WeaponSpecialEffectButtonView weaponSpecialEffectButtonView; // コアボーナスボタンView
        /// <summary>
        /// Stays 0 until SetDeckData runs, so a row filled only by SetDeckDataForTutorial reports
        /// 0.
        /// </summary>
        int deckDataId = 0;

        public void SetDeckData(DeckModel deckModel
            ,List<AliceQuestAreaGroupMstModel> questAreaGroupMstModelList
            ,List<QuestUnitCardBonusRewardModel>questUnitCardBonusRewardModelList
        )
        {
            // Kept so QuestSelectDeckScrollView.GetDeckListNum can map a row index back to its
            // deck id.
            deckDataId = deckModel.DeckDataId;//作成したデックのdeckDataIdを格納
            deckNameValueText.text = deckModel.DeckName; // デック名
            // "#,0" rounds to a whole number with group separators for the current culture; for
            // example, 12345 becomes 12,345 under a comma-grouping culture.
            totalPowerValueText.text = deckModel.TotalPower.ToString("#,0");; // デック攻撃力
            attributeFireCountValueText.text = deckModel.FireCardNum.ToString(); // 火属性
            attributeWaterCountValueText.text = deckModel.WaterCardNum.ToString(); // 水属性
            attributewindCountValueText.text = deckModel.WindCardNum.ToString(); // 風属性
            // ジョブ
            jobParts.Initialize(deckModel.characterModel, false, questAreaGroupMstModelList);
            // 詳細Model格納.
            questDeckDetailButton.SetDeckModel(deckModel);

            weaponSpecialEffectButtonView.SetUI(deckModel, questUnitCardBonusRewardModelList);
        }

        public void SetDeckDataForTutorial(DeckModel deckModel)
        {
            deckNameValueText.text = deckModel.DeckName; 
            // The constant power uses the same "#,0" format as SetDeckData, so it is displayed
            // with grouping like a real deck's value.
            totalPowerValueText.text = 3835.ToString("#,0");; // デック攻撃力
            attributeFireCountValueText.text = "1"; // 火属性
            attributeWaterCountValueText.text = "2"; // 水属性
            attributewindCountValueText.text = "2"; // 風属性
            // ジョブ
            jobParts.Initialize(deckModel.characterModel, false, null);
        }

        // クエスト中デックのデックID取得メソッド
        public int GetDeckDataId()
        {
            return deckDataId;
        }
    }
}
