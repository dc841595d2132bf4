/*
 * Builds the text lines that describe one weapon bonus. SetUI clones Text prefabs under this
 * object in a fixed order: a main sentence from the bonus item and type, a blank spacer, then the
 * first-stage and last-stage values. Bonus type 1 is shown as an addition and type 2 as a
 * multiplier, with the number colored. Each call appends four new lines and removes none.
 */
using Alice.Config;
using Alice.Model.QuestOutBattle;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Util;

namespace Alice.View.QuestOutBattle
{
    public class WeaponSpecialEffectItemContentView : MonoBehaviour
    {
        private const string mainTemplate = "由於{0}，{1}將進行{2}";
        private const string additionBonusValueStr = "+{0}";
        private const string multiplyBonusValueStr = "{0}倍";
        private const string lastStepStr = "最終階段：{0} {1}";
        private const string firstStepStr = "初期階段：{0} {1}";

        [SerializeField]
        private Text contentTextPrefab = default;
        [SerializeField]
        private Text emptyTextPrefab = default;

        public void SetUI(QuestUnitCardBonusRewardModel model)
        {
            SetWeaponSpecialEffectItem(contentTextPrefab, string.Format(mainTemplate, model.BonusItemName, model.BonusItemNumName, GetBonusTypeStr(model.BonusType)));
            SetWeaponSpecialEffectItem(emptyTextPrefab, string.Empty);
            // The first stage uses AddBonus and the last stage uses AddWhenMaxLimitBreak; both
            // values go through the same type switch.
            SetWeaponSpecialEffectItem(contentTextPrefab, string.Format(firstStepStr, model.BonusItemNumName, GetBonusEffectStr(model.BonusType, model.AddBonus)));
            SetWeaponSpecialEffectItem(contentTextPrefab, string.Format(lastStepStr, model.BonusItemNumName, GetBonusEffectStr(model.BonusType, model.AddWhenMaxLimitBreak)));
        }

        private string GetBonusTypeStr(int bonusType)
        {
            switch (bonusType)
            {
                case 1:
                    return "正";
                case 2:
                    return "UP";
                default:
                    // Unknown types log a warning and leave that slot of the main sentence empty.
                    Debug.LogWarning($"invalid bonus type : {bonusType}");
                    return string.Empty;
            }
        }

        private string GetBonusEffectStr(int bonusType, float bonusValue)
        {
            switch (bonusType)
            {
                case 1:
                    // The inner Format puts the value into the colored placeholder, and the outer
                    // Format adds the sign. For example, type 1 with 3 gives "+" followed by a
                    // colored 3.
                    return string.Format(additionBonusValueStr, string.Format(ViewDefine.ColorText("{0}", "B42F00"), bonusValue));
                case 2:
                    return string.Format(multiplyBonusValueStr, string.Format(ViewDefine.ColorText("{0}", "B42F00"), bonusValue));
                default:
                    // Unknown types log a warning and return an empty string, so the stage line
                    // shows only its label and item name.
                    Debug.LogWarning($"invalid bonus type : {bonusType}");
                    return string.Empty;
            }
        }

        private void SetWeaponSpecialEffectItem(Text prefab, string effectText)
        {
            var weaponSpecialEffectContent = GameObject.Instantiate(prefab);
            // Passing false keeps the prefab's local layout under the new parent.
            weaponSpecialEffectContent.transform.SetParent(transform, false);
            weaponSpecialEffectContent.gameObject.SetActive(false);
            weaponSpecialEffectContent.text = effectText;
            // Activating last makes the clone visible with its text, even if the prefab itself is
            // inactive.
            weaponSpecialEffectContent.gameObject.SetActive(true);
        }
    }
}
