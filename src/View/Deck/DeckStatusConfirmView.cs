/*
 * Switches the deck status confirmation panel between fixed layouts by turning serialized
 * GameObjects on and off; no text or value is set here. Each card kind (weapon, protector, art)
 * has two methods. The plain method shows the card status block, the top separator line, the
 * before-change skill block and the before/after arrow, and the After method hides those four.
 * Some objects are not set by every method, so an object a method skips keeps the state left by
 * the previous call.
 */
using Boomlagoon.JSON;
using UnityEngine;

namespace Alice.View.Deck
{
    public class DeckStatusConfirmView : MonoBehaviour
    {
        /// <summary>
        /// Card status block: shown by the three plain methods and hidden by the three After
        /// methods.
        /// </summary>
        [Header("ステータス")]
        [SerializeField]
        private GameObject deckCardStatusParts;
        
        /// <summary>
        /// The four total-power blocks are shown in every layout except
        /// SetProtectorDeckStatusConfirmView, which keeps only the two defence blocks.
        /// </summary>
        [Header("物理攻撃")]
        [SerializeField]
        private GameObject attackTotalPowerParts;
        
        [Header("物理防御")]
        [SerializeField]
        private GameObject defenceTotalPowerParts;
        
        [Header("魔法攻撃")]
        [SerializeField]
        private GameObject magicAttackTotalPowerParts;
        
        [Header("魔法防御")]
        [SerializeField]
        private GameObject magicDefenceTotalPowerParts;
        
        /// <summary>
        /// Follows deckCardStatusParts exactly: shown in the plain methods and hidden in the After
        /// ones.
        /// </summary>
        [Header("境界線")]
        [SerializeField]
        private GameObject punctuationLine002Parts;
        
        [Header("スキル")]
        [SerializeField]
        private GameObject deckSkillParts;

        /// <summary>
        /// Before-change skill block. Its visibility matches deckSkillArrowParts in every method,
        /// so it appears only in the plain layouts.
        /// </summary>
        [Header("変更前スキル")]
        [SerializeField]
        private GameObject beforeSkillParts;
        
        [Header("変更前モノガタリスキル")]
        [SerializeField]
        private GameObject beforeQuestSkillParts;
        
        /// <summary>
        /// The four skill-level objects (quest and GvG, before and after) are shown by both weapon
        /// methods and hidden by both art methods. The protector methods do not set them, so they
        /// keep their earlier state.
        /// </summary>
        [Header("変更前モノガタリスキルレベル")]
        [SerializeField]
        private GameObject beforeQuestSkillLevelParts;
        
        [Header("変更前モノガタリ補助スキル")]
        [SerializeField]
        private GameObject beforeQuestSupportSkillParts;
        
        /// <summary>
        /// Before-side separator 001 is hidden only by SetProtectorDeckStatusConfirmView. The
        /// after-side 001 separator is hidden by both protector methods and shown by the other four
        /// methods.
        /// </summary>
        [Header("変更前境界線001")]
        [SerializeField]
        private GameObject beforeSkillPartsPunctuationLine001Parts;
        
        [Header("変更前コロシアムスキル")]
        [SerializeField]
        private GameObject beforeGvgSkillParts;
        
        [Header("変更前コロシアムスキルレベル")]
        [SerializeField]
        private GameObject beforeGvgSkillLevelParts;
        
        /// <summary>
        /// Before-side separator 002 appears in the weapon layouts only when the GvG support name
        /// is non-empty, and it is always shown in the after protector layout. The after-side 002
        /// separator appears only in that weapon case.
        /// </summary>
        [Header("変更前境界線002")]
        [SerializeField]
        private GameObject beforeSkillPartsPunctuationLine002Parts;
        
        /// <summary>
        /// GvG support objects depend on the name string in the weapon layouts. In the after
        /// protector layout only the before side is shown, and they are hidden in every other
        /// layout.
        /// </summary>
        [Header("変更前コロシアム補助スキル")]
        [SerializeField]
        private GameObject beforeGvgSupportSkillParts;
        
        /// <summary>
        /// The arrow between the before and after sides is shown only by the plain methods.
        /// </summary>
        [Header("変更前後矢印")]
        [SerializeField]
        private GameObject deckSkillArrowParts;
        
        [Header("変更後モノガタリスキル")]
        [SerializeField]
        private GameObject afterQuestSkillParts;
        
        [Header("変更後モノガタリスキルレベル")]
        [SerializeField]
        private GameObject afterQuestSkillLevelParts;
        
        [Header("変更後モノガタリ補助スキル")]
        [SerializeField]
        private GameObject afterQuestSupportSkillParts;
        
        [Header("変更後境界線001")]
        [SerializeField]
        private GameObject afterSkillPartsPunctuationLine001Parts;
        
        [Header("変更後コロシアムスキル")]
        [SerializeField]
        private GameObject afterGvgSkillParts;
        
        [Header("変更後コロシアムスキルレベル")]
        [SerializeField]
        private GameObject afterGvgSkillLevelParts;
        
        [Header("変更後境界線002")]
        [SerializeField]
        private GameObject afterSkillPartsPunctuationLine002Parts;
        
        [Header("変更後コロシアム補助スキル")]
        [SerializeField]
        private GameObject afterGvgSupportSkillParts;

        //武器
        public void SetAfterWeaponDeckStatusConfirmView(string gvgSupportSkillNameValueString)
        {
            // After-change weapon layout: quest and GvG skills with their levels on both sides. Of
            // the quest support skills, only the before-side one is shown. A non-empty
            // gvgSupportSkillNameValueString shows both GvG support objects and both 002 skill
            // separators, while a null or empty name hides all four.
            deckCardStatusParts.SetActive(false);
            attackTotalPowerParts.SetActive(true);
            defenceTotalPowerParts.SetActive(true);
            magicAttackTotalPowerParts.SetActive(true);
            magicDefenceTotalPowerParts.SetActive(true);
            // This top-level separator is separate from the before/after 002 skill separators,
            // which are set from the name string below.
            punctuationLine002Parts.SetActive(false);
            deckSkillParts.SetActive(true);
            deckSkillArrowParts.SetActive(false);

            //変更前
            beforeSkillParts.SetActive(false);
            beforeQuestSkillParts.SetActive(true);
            afterQuestSkillParts.SetActive(true);
            beforeQuestSkillLevelParts.SetActive(true);
            afterQuestSkillLevelParts.SetActive(true);
            beforeGvgSkillLevelParts.SetActive(true);
            afterGvgSkillLevelParts.SetActive(true);
            afterQuestSupportSkillParts.SetActive(false);
            beforeGvgSkillParts.SetActive(true);
            afterGvgSkillParts.SetActive(true);
            
            beforeQuestSupportSkillParts.SetActive(true);
            
            // Three separate checks of the same string set the GvG support pair and the before and
            // after 002 separators, so all four always end up in the same state.
            if (!string.IsNullOrEmpty(gvgSupportSkillNameValueString))
            {
                beforeGvgSupportSkillParts.SetActive(true);
                afterGvgSupportSkillParts.SetActive(true);
            }
            else
            {
                beforeGvgSupportSkillParts.SetActive(false);
                afterGvgSupportSkillParts.SetActive(false);
            }
            
            beforeSkillPartsPunctuationLine001Parts.SetActive(true);

            
            if (!string.IsNullOrEmpty(gvgSupportSkillNameValueString))
            {
                beforeSkillPartsPunctuationLine002Parts.SetActive(true);
            }
            else
            {
                beforeSkillPartsPunctuationLine002Parts.SetActive(false);
            }
            
            //変更後
            afterSkillPartsPunctuationLine001Parts.SetActive(true);
            
            if (!string.IsNullOrEmpty(gvgSupportSkillNameValueString))
            {
                afterSkillPartsPunctuationLine002Parts.SetActive(true);
            }
            else
            {
                afterSkillPartsPunctuationLine002Parts.SetActive(false);
            }
        }

        /// <summary>
        /// Same as the after weapon layout, except that the four shared objects are shown and the
        /// before-side quest support is hidden. As a result, neither quest support object appears.
        /// </summary>
        public void SetWeaponDeckStatusConfirmView(string gvgSupportSkillNameValueString)
        {
            deckCardStatusParts.SetActive(true);
            attackTotalPowerParts.SetActive(true);
            defenceTotalPowerParts.SetActive(true);
            magicAttackTotalPowerParts.SetActive(true);
            magicDefenceTotalPowerParts.SetActive(true);
            punctuationLine002Parts.SetActive(true);
            deckSkillParts.SetActive(true);
            deckSkillArrowParts.SetActive(true);

            //変更前
            beforeSkillParts.SetActive(true);
            beforeQuestSkillParts.SetActive(true);
            afterQuestSkillParts.SetActive(true);
            beforeQuestSkillLevelParts.SetActive(true);
            afterQuestSkillLevelParts.SetActive(true);
            beforeGvgSkillLevelParts.SetActive(true);
            afterGvgSkillLevelParts.SetActive(true);
            beforeQuestSupportSkillParts.SetActive(false);
            afterQuestSupportSkillParts.SetActive(false);
            beforeGvgSkillParts.SetActive(true);
            afterGvgSkillParts.SetActive(true);
            
            
            // Same rule as in the after layout: a null or empty name hides the GvG support pair,
            // and below it both 002 skill separators.
            if (!string.IsNullOrEmpty(gvgSupportSkillNameValueString))
            {
                beforeGvgSupportSkillParts.SetActive(true);
                afterGvgSupportSkillParts.SetActive(true);
            }
            else
            {
                beforeGvgSupportSkillParts.SetActive(false);
                afterGvgSupportSkillParts.SetActive(false);
            }
            beforeSkillPartsPunctuationLine001Parts.SetActive(true);

            if (!string.IsNullOrEmpty(gvgSupportSkillNameValueString))
            {
                beforeSkillPartsPunctuationLine002Parts.SetActive(true);
            }
            else
            {
                beforeSkillPartsPunctuationLine002Parts.SetActive(false);
            }

            
            //変更後
            afterSkillPartsPunctuationLine001Parts.SetActive(true);
            
            if (!string.IsNullOrEmpty(gvgSupportSkillNameValueString))
            {
                afterSkillPartsPunctuationLine002Parts.SetActive(true);
            }
            else
            {
                afterSkillPartsPunctuationLine002Parts.SetActive(false);
            }
        }

        //防具
        public void SetAfterProtectorDeckStatusConfirmView()
        {
            // After-change protector layout. On the before side, the quest skill, quest support,
            // GvG skill, GvG support and both separators are shown. On the after side, only the
            // quest support skill appears. The skill-level objects are not set here.
            deckCardStatusParts.SetActive(false);
            attackTotalPowerParts.SetActive(true);
            defenceTotalPowerParts.SetActive(true);
            magicAttackTotalPowerParts.SetActive(true);
            magicDefenceTotalPowerParts.SetActive(true);
            punctuationLine002Parts.SetActive(false);
            deckSkillParts.SetActive(true);
            deckSkillArrowParts.SetActive(false);
            
            //変更前
            beforeSkillParts.SetActive(false);
            beforeQuestSkillParts.SetActive(true);
            afterQuestSkillParts.SetActive(false);
            beforeQuestSupportSkillParts.SetActive(true);
            afterQuestSupportSkillParts.SetActive(true);
            beforeGvgSkillParts.SetActive(true);
            afterGvgSkillParts.SetActive(false);
            beforeGvgSupportSkillParts.SetActive(true);
            afterGvgSupportSkillParts.SetActive(false);
            beforeSkillPartsPunctuationLine001Parts.SetActive(true);
            beforeSkillPartsPunctuationLine002Parts.SetActive(true);
            
            //変更後
            afterSkillPartsPunctuationLine001Parts.SetActive(false);
            afterSkillPartsPunctuationLine002Parts.SetActive(false);
        }

        /// <summary>
        /// Plain protector layout: only the two defence totals are shown, and on both sides only
        /// the quest support skill. Quest and GvG skills, GvG supports and all four skill
        /// separators are hidden, and the level objects again keep their earlier state.
        /// </summary>
        public void SetProtectorDeckStatusConfirmView()
        {
            deckCardStatusParts.SetActive(true);
            attackTotalPowerParts.SetActive(false);
            defenceTotalPowerParts.SetActive(true);
            magicAttackTotalPowerParts.SetActive(false);
            magicDefenceTotalPowerParts.SetActive(true);
            punctuationLine002Parts.SetActive(true);
            deckSkillParts.SetActive(true);
            deckSkillArrowParts.SetActive(true);
            
            //変更前
            beforeSkillParts.SetActive(true);
            beforeQuestSkillParts.SetActive(false);
            afterQuestSkillParts.SetActive(false);
            beforeQuestSupportSkillParts.SetActive(true);
            afterQuestSupportSkillParts.SetActive(true);
            beforeGvgSkillParts.SetActive(false);
            afterGvgSkillParts.SetActive(false);
            beforeGvgSupportSkillParts.SetActive(false);
            afterGvgSupportSkillParts.SetActive(false);
            beforeSkillPartsPunctuationLine001Parts.SetActive(false);
            beforeSkillPartsPunctuationLine002Parts.SetActive(false);
            
            //変更後
            afterSkillPartsPunctuationLine001Parts.SetActive(false);
            afterSkillPartsPunctuationLine002Parts.SetActive(false);
        }

        //アクセサリー
        public void SetAfterArtDeckStatusConfirmView()
        {
            // After-change art layout: quest and GvG skills on both sides, with no level or
            // support objects. Only the two 001 separators are shown.
            deckCardStatusParts.SetActive(false);
            attackTotalPowerParts.SetActive(true);
            defenceTotalPowerParts.SetActive(true);
            magicAttackTotalPowerParts.SetActive(true);
            magicDefenceTotalPowerParts.SetActive(true);
            punctuationLine002Parts.SetActive(false);
            deckSkillParts.SetActive(true);
            deckSkillArrowParts.SetActive(false);

            //変更前
            beforeSkillParts.SetActive(false);
            beforeQuestSkillParts.SetActive(true);
            afterQuestSkillParts.SetActive(true);
            beforeQuestSkillLevelParts.SetActive(false);
            afterQuestSkillLevelParts.SetActive(false);
            beforeQuestSupportSkillParts.SetActive(false);
            afterQuestSupportSkillParts.SetActive(false);
            beforeGvgSkillParts.SetActive(true);
            afterGvgSkillParts.SetActive(true);
            beforeGvgSkillLevelParts.SetActive(false);
            afterGvgSkillLevelParts.SetActive(false);
            beforeGvgSupportSkillParts.SetActive(false);
            afterGvgSupportSkillParts.SetActive(false);
            beforeSkillPartsPunctuationLine001Parts.SetActive(true);
            beforeSkillPartsPunctuationLine002Parts.SetActive(false);
            
            //変更後
            afterSkillPartsPunctuationLine001Parts.SetActive(true);
            afterSkillPartsPunctuationLine002Parts.SetActive(false);
        }

        /// <summary>
        /// Sets every skill object exactly as the after art layout does; it differs only in showing
        /// the four shared objects.
        /// </summary>
        public void SetArtDeckStatusConfirmView()
        {
            deckCardStatusParts.SetActive(true);
            attackTotalPowerParts.SetActive(true);
            defenceTotalPowerParts.SetActive(true);
            magicAttackTotalPowerParts.SetActive(true);
            magicDefenceTotalPowerParts.SetActive(true);
            punctuationLine002Parts.SetActive(true);
            deckSkillParts.SetActive(true);
            deckSkillArrowParts.SetActive(true);
            
            //変更前
            beforeSkillParts.SetActive(true);
            beforeQuestSkillParts.SetActive(true);
            afterQuestSkillParts.SetActive(true);
            beforeQuestSkillLevelParts.SetActive(false);
            afterQuestSkillLevelParts.SetActive(false);
            beforeQuestSupportSkillParts.SetActive(false);
            afterQuestSupportSkillParts.SetActive(false);
            beforeGvgSkillParts.SetActive(true);
            afterGvgSkillParts.SetActive(true);
            beforeGvgSkillLevelParts.SetActive(false);
            afterGvgSkillLevelParts.SetActive(false);
            beforeGvgSupportSkillParts.SetActive(false);
            afterGvgSupportSkillParts.SetActive(false);
            beforeSkillPartsPunctuationLine001Parts.SetActive(true);
            beforeSkillPartsPunctuationLine002Parts.SetActive(false);
            
            //変更後
            afterSkillPartsPunctuationLine001Parts.SetActive(true);
            afterSkillPartsPunctuationLine002Parts.SetActive(false);
        }
    }
}
