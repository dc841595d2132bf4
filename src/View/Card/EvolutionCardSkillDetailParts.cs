/*
 * Drives the skill section of an equipment evolution screen, switching between before and after
 * skill rows and filling each detail sub-view. SetEvolutionSkillViewChange flips only the paired
 * before and after container objects. The three Set...DetailView methods, for weapon, protector
 * and art, are the ones that decide which detail parts and separator lines are active, and they
 * forward names, SP, ranges, timings and descriptions to those parts. In every branch a detail
 * part is shown only when its skill master id is nonzero. The toggle method and the fill methods
 * touch disjoint objects, so neither one undoes the other's visibility choices.
 */
using UnityEngine;
using Alice.View.Evolution;

namespace Alice.View.Card
{
    public class EvolutionCardSkillDetailParts : MonoBehaviour
    {
        /// <summary>
        /// Container for the pre-evolution quest skill row. It is active exactly when
        /// SetEvolutionSkillViewChange receives false, and afterQuestSkillParts is its counterpart.
        /// </summary>
        [SerializeField]
        [Header("モノガタリスキル")]
        private GameObject questSkillParts;

        [SerializeField] private GameObject afterQuestSkillParts;

        [SerializeField]
        private EvolutionQuestSkillDetailParts questSkillDetailParts;

        [SerializeField]
        private EvolutionAfterQuestSkillDetailParts afterQuestSkillDetailParts;

        /// <summary>
        /// Quest support containers follow the same before and after pairing; only the protector
        /// view fills their detail parts.
        /// </summary>
        [SerializeField]
        [Header("モノガタリ補助スキル")]
        private GameObject questSupportSkillParts;

        [SerializeField] private GameObject afterQuestSupportSkillParts;

        [SerializeField]
        private EvolutionQuestSupportSkillDetailParts questSupportSkillDetailParts;

        [SerializeField]
        private EvolutionAfterQuestSupportSkillDetailParts afterQuestSupportSkillDetailParts;

        /// <summary>
        /// Shown by the weapon and art views and hidden by the protector view.
        /// </summary>
        [Header("境界線1")]
        [SerializeField]
        private GameObject punctuationLine001;

        [SerializeField]
        [Header("コロシアムスキル")]
        private GameObject gvgSkillParts;

        [SerializeField] private GameObject afterGvgSkillSkillParts;

        [SerializeField]
        private EvolutionGvgSkillDetailParts gvgSkillDetailParts;

        [SerializeField]
        private EvolutionAfterGvgSkillDetailParts afterGvgSkillDetailParts;

        /// <summary>
        /// In the weapon view this line follows gvgSupportSkillMstId being nonzero; the protector
        /// and art views always hide it.
        /// </summary>
        [Header("境界線2")]
        [SerializeField]
        private GameObject punctuationLine002;
        /// <summary>
        /// In the weapon view this line follows afterGvgSupportSkillMstId being nonzero; the
        /// protector and art views always hide it.
        /// </summary>
        [Header("境界線3")]
        [SerializeField]
        private GameObject punctuationLine003;

        [SerializeField]
        [Header("コロシアム補助スキル")]
        private GameObject gvgSupportSkillParts;

        [SerializeField] private GameObject afterGvgSupportSkillSkillParts;

        [SerializeField]
        private EvolutionGvgSupportSkillDetailParts gvgSupportSkillDetailParts;

        [SerializeField]
        private EvolutionAfterGvgSupportSkillDetailParts afterGvgSupportSkillDetailParts;

        /// <summary>
        /// Each before container gets !isAfter and each after container gets isAfter, so exactly
        /// one of every pair is active. Detail parts and separator lines are left as the last
        /// Set...DetailView call put them, so this can be called repeatedly to toggle views without
        /// refilling data.
        /// </summary>
        public void SetEvolutionSkillViewChange(bool isAfter)
        {
            questSkillParts.SetActive(!isAfter);
            afterQuestSkillParts.SetActive(isAfter);
            questSupportSkillParts.SetActive(!isAfter);
            afterQuestSupportSkillParts.SetActive(isAfter);

            gvgSkillParts.SetActive(!isAfter);
            afterGvgSkillSkillParts.SetActive(isAfter);
            gvgSupportSkillParts.SetActive(!isAfter);
            afterGvgSupportSkillSkillParts.SetActive(isAfter);
        }

        /// <summary>
        /// Weapon layout with quest skill, colosseum skill and colosseum support skill, each before
        /// and after. The quest support rows are hidden and the first line is shown. A master id of
        /// 0 means no skill: that part is hidden but still receives the strings passed. For
        /// example, gvgSupportSkillMstId 0 with afterGvgSupportSkillMstId 12 hides the before
        /// support part and line002, and shows the after part and line003.
        /// </summary>
        public void SetWeaponSkillDetailView(int questSkillMstId,
            string questSkillNameValueString,
            int questSkillSpValueNum,
            string questSkillAttackRangeValueString,
            string questSkillDetailValueString,
            int gvgSkillMstId,
            string gvgSkillNameValueString,
            int gvgSkillSpValueNum,
            string gvgSkillAttackRangeValueString,
            string gvgSkillDetailValueString,
            int gvgSupportSkillMstId,
            string gvgSupportSkillNameValueString,
            int gvgSupportSkillSpValueNum,
            string gvgSupportSkillAttackRangeValueString,
            string gvgSupportSkillDetailValueString,
            
            int afterQuestSkillMstId,
            string afterQuestSkillNameValueString,
            int afterQuestSkillSpValueNum,
            string afterQuestSkillAttackRangeValueString,
            string afterQuestSkillDetailValueString,
            
            int afterGvgSkillMstId,
            string afterGvgSkillNameValueString,
            int afterGvgSkillSpValueNum,
            string afterGvgSkillAttackRangeValueString,
            string afterGvgSkillDetailValueString,
            
            int afterGvgSupportSkillMstId,
            string afterGvgSupportSkillNameValueString,
            int afterGvgSupportSkillSpValueNum,
            string afterGvgSupportSkillAttackRangeValueString,
            string afterGvgSupportSkillDetailValueString)
        {
            // The pre-evolution quest skill takes only display values. The after part is also
            // given the before id, so it has both ids.
            questSkillDetailParts.gameObject.SetActive(questSkillMstId != 0);
            questSkillDetailParts.SetWeaponEvolutionQuestSkillView(
                questSkillNameValueString,
                questSkillSpValueNum,
                questSkillAttackRangeValueString,
                questSkillDetailValueString);
            
            afterQuestSkillDetailParts.gameObject.SetActive(afterQuestSkillMstId != 0);
            afterQuestSkillDetailParts.SetWeaponEvolutionQuestSkillView(
                questSkillMstId,
                afterQuestSkillMstId,
                afterQuestSkillNameValueString,
                afterQuestSkillSpValueNum,
                afterQuestSkillAttackRangeValueString,
                afterQuestSkillDetailValueString);
            
            // Quest support skills do not appear in the weapon layout, so both parts are hidden
            // whatever ids arrive.
            questSupportSkillDetailParts.gameObject.SetActive(false);
            afterQuestSupportSkillDetailParts.gameObject.SetActive(false);
            punctuationLine001.SetActive(true);
            
            gvgSkillDetailParts.gameObject.SetActive(gvgSkillMstId != 0);
            gvgSkillDetailParts.SetWeaponEvolutionGvgSkillView(
                gvgSkillMstId,
                gvgSkillNameValueString,
                gvgSkillSpValueNum,
                gvgSkillAttackRangeValueString,
                gvgSkillDetailValueString);
            
            afterGvgSkillDetailParts.gameObject.SetActive(afterGvgSkillMstId != 0);
            afterGvgSkillDetailParts.SetWeaponEvolutionGvgSkillView(
                gvgSkillMstId,
                afterGvgSkillMstId,
                afterGvgSkillNameValueString,
                afterGvgSkillSpValueNum,
                afterGvgSkillAttackRangeValueString,
                afterGvgSkillDetailValueString);
            
            punctuationLine002.SetActive(gvgSupportSkillMstId != 0);
            gvgSupportSkillDetailParts.gameObject.SetActive(gvgSupportSkillMstId != 0);
            // The after id is appended after the detail string, which matches that method's
            // parameter order.
            gvgSupportSkillDetailParts.SetEvolutionGvgSupportSkillView(
                gvgSupportSkillMstId,
                gvgSupportSkillNameValueString,
                gvgSupportSkillSpValueNum,
                gvgSupportSkillAttackRangeValueString,
                gvgSupportSkillDetailValueString,afterGvgSupportSkillMstId);
            
            punctuationLine003.SetActive(afterGvgSupportSkillMstId != 0);
            afterGvgSupportSkillDetailParts.gameObject.SetActive(afterGvgSupportSkillMstId != 0);
            // This callee takes its arguments in a different order: before id, then SP, range and
            // detail, then name, then after id. Keep this order if the argument list changes.
            afterGvgSupportSkillDetailParts.SetEvolutionGvgSupportSkillView(gvgSupportSkillMstId,
                afterGvgSupportSkillSpValueNum,
                afterGvgSupportSkillAttackRangeValueString,
                afterGvgSupportSkillDetailValueString,
                afterGvgSupportSkillNameValueString,afterGvgSupportSkillMstId);
        }

        /// <summary>
        /// Protector layout, where only the quest support before and after rows can appear. Every
        /// other detail part and all three separator lines are hidden. For example,
        /// questSupportSkillMstId 5 and afterQuestSupportSkillMstId 0 shows only the before support
        /// part.
        /// </summary>
        public void SetProtectorSkillDetailView(int questSupportSkillMstId,
            string questSupportSkillNameValueString,
            string questSupportSkillDetailValueString,

            int afterQuestSupportSkillMstId,
            string afterQuestSupportSkillNameValueString,
            string afterQuestSupportSkillDetailValueString)
        {
            questSkillDetailParts.gameObject.SetActive(false);
            afterQuestSkillDetailParts.gameObject.SetActive(false);
            
            // gameObject.gameObject resolves to the same GameObject, so this is the part's own
            // object.
            questSupportSkillDetailParts.gameObject.gameObject.SetActive(questSupportSkillMstId != 0);
            questSupportSkillDetailParts.SetWeaponEvolutionQuestSkillView(
                questSupportSkillMstId,
                questSupportSkillNameValueString,
                questSupportSkillDetailValueString);
            
            afterQuestSupportSkillDetailParts.gameObject.gameObject.SetActive(afterQuestSupportSkillMstId != 0);
            afterQuestSupportSkillDetailParts.SetWeaponEvolutionQuestSkillView(
                questSupportSkillMstId,
                afterQuestSupportSkillMstId,
                afterQuestSupportSkillNameValueString,
                afterQuestSupportSkillDetailValueString);
            
            punctuationLine001.SetActive(false);
            punctuationLine002.SetActive(false);
            punctuationLine003.SetActive(false);
            
            gvgSkillDetailParts.gameObject.SetActive(false);
            afterGvgSkillDetailParts.gameObject.SetActive(false);
            gvgSupportSkillDetailParts.gameObject.SetActive(false);
            afterGvgSupportSkillDetailParts.gameObject.SetActive(false);
        }

        public void SetArtSkillDetailView(int questSkillMstId,
            string questSkillNameValueString,
            int questSkillSpValueNum,
            int questSkillLeadTimeValueNum,
            int questSkillDurationTimeValueNum,
            string questSkillDetailValueString,
            int afterQuestSkillMstId,
            string afterQuestSkillNameValueString,
            int afterQuestSkillSpValueNum,
            int afterQuestSkillLeadTimeValueNum,
            int afterQuestSkillDurationTimeValueNum,
            string afterQuestSkillDetailValueString,
            int gvgSkillMstId,
            string gvgSkillNameValueString,
            int gvgSkillSpValueNum,
            int gvgSkillLeadTimeValueNum,
            int gvgSkillDurationTimeValueNum,
            string gvgSkillDetailValueString,
            int afterGvgSkillMstId,
            string afterGvgSkillNameValueString,
            int afterGvgSkillSpValueNum,
            int afterGvgSkillLeadTimeValueNum,
            int afterGvgSkillDurationTimeValueNum,
            string afterGvgSkillDetailValueString)
        {
            questSkillDetailParts.gameObject.SetActive(questSkillMstId != 0);
            questSkillDetailParts.SetArtEvolutionQuestSkillView(
                questSkillNameValueString,
                questSkillSpValueNum,
                questSkillLeadTimeValueNum,
                questSkillDurationTimeValueNum,
                questSkillDetailValueString);
            
            afterQuestSkillDetailParts.gameObject.SetActive(afterQuestSkillMstId != 0);
            afterQuestSkillDetailParts.SetArtEvolutionQuestSkillView(
                questSkillMstId,
                afterQuestSkillMstId,
                afterQuestSkillNameValueString,
                afterQuestSkillSpValueNum,
                afterQuestSkillLeadTimeValueNum,
                afterQuestSkillDurationTimeValueNum,
                afterQuestSkillDetailValueString);
            
            questSupportSkillDetailParts.gameObject.SetActive(false);
            afterQuestSupportSkillDetailParts.gameObject.SetActive(false);
            punctuationLine001.SetActive(true);
            
            gvgSkillDetailParts.gameObject.SetActive(gvgSkillMstId != 0);
            // The gvg part here gets the after id as its last argument, unlike the weapon call.
            gvgSkillDetailParts.SetArtEvolutionGvgSkillView(
                gvgSkillMstId,
                gvgSkillNameValueString,
                gvgSkillSpValueNum,
                gvgSkillLeadTimeValueNum,
                gvgSkillDurationTimeValueNum,
                gvgSkillDetailValueString,
                afterGvgSkillMstId);
            
            afterGvgSkillDetailParts.gameObject.SetActive(afterGvgSkillMstId != 0);
            afterGvgSkillDetailParts.SetArtEvolutionGvgSkillView(
                gvgSkillMstId,
                afterGvgSkillMstId,
                afterGvgSkillNameValueString,
                afterGvgSkillSpValueNum,
                afterGvgSkillLeadTimeValueNum,
                afterGvgSkillDurationTimeValueNum,
                afterGvgSkillDetailValueString);
            
            punctuationLine002.SetActive(false);
            punctuationLine003.SetActive(false);
            
            // Support parts are hidden here because the art layout has no colosseum support skill.
            gvgSupportSkillDetailParts.gameObject.SetActive(false);
            afterGvgSupportSkillDetailParts.gameObject.SetActive(false);
        }
    }
}
