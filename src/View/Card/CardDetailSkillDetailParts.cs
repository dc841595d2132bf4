/*
 * Switches a card's skill detail panel between three layouts: weapon, protector and art. Each
 * public method sets the active state of all four skill parts and both divider lines, then passes
 * its arguments on to the parts it shows. The most recent call alone therefore decides what is
 * visible, whatever was shown before. Weapon shows the story and arena skill parts with the first
 * divider, plus the arena support part and second divider when a support name is given. Protector
 * shows only the story support part. Art shows the story and arena skill parts with no dividers.
 */
using UnityEngine;
using Alice.View.CardDetail;

namespace Alice.View.Card
{
    /// <summary>
    /// カード詳細スキル詳細パーツView
    /// </summary>
    public class CardDetailSkillDetailParts : MonoBehaviour
    {
        /// <summary>カード詳細モノガタリスキル詳細パーツView</summary>
        [SerializeField, Header("モノガタリスキル")] private CardDetailQuestSkillDetailParts cardDetailQuestSkillDetailParts = null;

        /// <summary>カード詳細モノガタリ補助スキル詳細パーツView</summary>
        [SerializeField, Header("モノガタリ補助スキル")] private CardDetailQuestSupportSkillDetailParts cardDetailQuestSupportSkillDetailParts = null;

        /// <summary>境界線1</summary>
        [SerializeField, Header("境界線1")] private GameObject punctuationLine001 = null;

        /// <summary>カード詳細コロシアムスキル詳細パーツView</summary>
        [SerializeField, Header("コロシアムスキル")] private CardDetailGvgSkillDetailParts cardDetailGvgSkillDetailParts = null;

        /// <summary>境界線2</summary>
        [SerializeField, Header("境界線2")] private GameObject punctuationLine002 = null;

        /// <summary>カード詳細コロシアム補助スキル詳細パーツView</summary>
        [SerializeField, Header("コロシアム補助スキル")] private CardDetailGvgSupportSkillDetailParts cardDetailGvgSupportSkillDetailParts = null;

        /// <summary>
        /// Weapon layout. The first nine arguments go to the story skill part and the next nine to
        /// the arena skill part, in the same order each part's weapon setter takes them. The last
        /// seven go to the arena support part, whose setter takes the experience percent and max
        /// flag before the detail text.
        /// </summary>
        public void SetWeaponSkillDetailView(
            string questSkillNameValueString,
            int questSkillSpValueNum,
            string questSkillAttackRangeValueString,
            int questSkillLevelValueNum,
            int questSkillMaxLevelValueNum,
            int questSkillNextLevelExpValueNum,
            int questSkillExpPercentValue,
            bool questSkillIsMax,
            string questSkillDetailValueString,
            string gvgSkillNameValueString,
            int gvgSkillSpValueNum,
            string gvgSkillAttackRangeValueString,
            int gvgSkillLevelValueNum,
            int gvgSkillMaxLevelValueNum,
            int gvgSkillNextLevelExpValueNum,
            int gvgSkillExpPercentValue,
            bool gvgSkillIsMax,
            string gvgSkillDetailValueString,
            string gvgSupportSkillNameValueString,
            int gvgSupportSkillLevelValueNum,
            int gvgSupportSkillMaxLevelValueNum,
            int gvgSupportSkillNextLevelExpValueNum,
            int gvgSupportSkillExpPercentValue,
            bool gvgSupportSkillIsMax,
            string gvgSupportSkillDetailValueString
            )
        {
            cardDetailQuestSkillDetailParts.gameObject.SetActive(true);
            cardDetailQuestSkillDetailParts.SetWeaponCardDetailGvgSkillView(
                questSkillNameValueString,
                questSkillSpValueNum,
                questSkillAttackRangeValueString,
                questSkillLevelValueNum,
                questSkillMaxLevelValueNum,
                questSkillNextLevelExpValueNum,
                questSkillExpPercentValue,
                questSkillIsMax,
                questSkillDetailValueString
                );

            // The story support part is not used by this layout, so it is hidden here to clear any
            // earlier protector layout.
            cardDetailQuestSupportSkillDetailParts.gameObject.SetActive(false);

            // The first divider separates the story and arena skill parts, and this is the only
            // layout that turns it on.
            punctuationLine001.SetActive(true);

            cardDetailGvgSkillDetailParts.gameObject.SetActive(true);
            cardDetailGvgSkillDetailParts.SetWeaponCardDetailGvgSkillView(
                gvgSkillNameValueString,
                gvgSkillSpValueNum,
                gvgSkillAttackRangeValueString,
                gvgSkillLevelValueNum,
                gvgSkillMaxLevelValueNum,
                gvgSkillNextLevelExpValueNum,
                gvgSkillExpPercentValue,
                gvgSkillIsMax,
                gvgSkillDetailValueString
                );

            // The arena support part and the second divider show only when a name is given. With
            // an empty or null name this method hides them.
            if (!string.IsNullOrEmpty(gvgSupportSkillNameValueString))
            {
                punctuationLine002.SetActive(true);

                cardDetailGvgSupportSkillDetailParts.gameObject.SetActive(true);

                cardDetailGvgSupportSkillDetailParts.SetCardDetailGvgSupportSkillView(
                    gvgSupportSkillNameValueString,
                    gvgSupportSkillLevelValueNum,
                    gvgSupportSkillMaxLevelValueNum,
                    gvgSupportSkillNextLevelExpValueNum,
                    gvgSupportSkillExpPercentValue,
                    gvgSupportSkillIsMax,
                    gvgSupportSkillDetailValueString
                    );
            }
            else
            {
                punctuationLine002.SetActive(false);
                cardDetailGvgSupportSkillDetailParts.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Protector layout: the story support part is the only part shown. Its detail text comes
        /// before the experience percent and max flag, matching that part's setter; this is the
        /// reverse of the arena support order.
        /// </summary>
        public void SetProtectorSkillDetailView(
            string skillNameValueString, 
            int skillLevelValueNum, 
            int skillMaxLevelValueNum,
            int skillNextLevelExpValueNum,
            string skillDetailValueString,
            int expPercentValue, 
            bool isMax
            )
        {
            cardDetailQuestSkillDetailParts.gameObject.SetActive(false);

            cardDetailQuestSupportSkillDetailParts.gameObject.SetActive(true);
            cardDetailQuestSupportSkillDetailParts.SetCardDetailQuestSupportSkillView(
                skillNameValueString,
                skillLevelValueNum,
                skillMaxLevelValueNum,
                skillNextLevelExpValueNum,
                skillDetailValueString,
                expPercentValue,
                isMax
                );

            // With a single part shown, both dividers are hidden.
            punctuationLine001.SetActive(false);
            punctuationLine002.SetActive(false);

            cardDetailGvgSkillDetailParts.gameObject.SetActive(false);
            cardDetailGvgSupportSkillDetailParts.gameObject.SetActive(false);
        }

        /// <summary>
        /// Art layout: the story and arena skill parts show lead time and duration in place of
        /// range, level and experience, so no level or experience arguments are taken. Each part's
        /// art setter writes a separate SP widget from the one its weapon setter uses.
        /// </summary>
        public void SetArtSkillDetailView(
            string questSkillNameValueString,
            int questSkillSpValueNum,
            int questSkillLeadTimeValueNum,
            int questSkillDurationTimeValueNum,
            string questSkillDetailValueString,
            string gvgSkillNameValueString,
            int gvgSkillSpValueNum,
            int gvgSkillLeadTimeValueNum,
            int gvgSkillDurationTimeValueNum,
            string gvgSkillDetailValueString
            )
        {
            cardDetailQuestSkillDetailParts.gameObject.SetActive(true);
            cardDetailQuestSkillDetailParts.SetArtCardDetailQuestSkillView(
                questSkillNameValueString,
                questSkillSpValueNum,
                questSkillLeadTimeValueNum,
                questSkillDurationTimeValueNum,
                questSkillDetailValueString
                );

            cardDetailQuestSupportSkillDetailParts.gameObject.SetActive(false);

            // Unlike the weapon layout, the two skill parts are shown here without the first
            // divider between them.
            punctuationLine001.SetActive(false);
            punctuationLine002.SetActive(false);

            cardDetailGvgSkillDetailParts.gameObject.SetActive(true);
            cardDetailGvgSkillDetailParts.SetArtCardDetailGvgSkillView(
                gvgSkillNameValueString,
                gvgSkillSpValueNum,
                gvgSkillLeadTimeValueNum,
                gvgSkillDurationTimeValueNum,
                gvgSkillDetailValueString
                );

            // No support skill is passed for this layout, so the arena support part is hidden.
            cardDetailGvgSupportSkillDetailParts.gameObject.SetActive(false);
        }
    }
}
