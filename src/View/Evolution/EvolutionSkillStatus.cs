/*
 * Shows the skill levels, maximum levels and a changed/unchanged marker for six skill slots of an
 * evolution: quest, arena, arena support, quest support, quest art and arena art. Initialize
 * handles each slot in the same way. With no new card model it shows the base card's values with
 * the marker off. Otherwise it shows the new card's values and sets the marker when the new
 * skill's id differs from the base one. A slot whose new-card id is 0 gets no write at all, so its
 * widgets keep whatever they showed before.
 */
using Alice.Model.Card;
using Alice.View.Card;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Evolution
{
    public class EvolutionSkillStatus : MonoBehaviour
    {
        [SerializeField] [Header("モノガタリスキル")]
        private QuestSkillLevelValue questSkillLevelValue;

        [SerializeField] private QuestSkillMaxLevelValue questSkillMaxLevelValue;
        [SerializeField] private QuestSkillResultValue questSkillResultValue;
        [SerializeField] [Header("コロシアムスキル")]
        private GvgSkillLevelValue gvgSkillLevelValue;

        [SerializeField] private GvgSkillMaxLevelValue gvgSkillMaxLevelValue;
        [SerializeField] private GvgSkillResultValue gvgSkillResultValue;
        [SerializeField] [Header("コロシアム補助スキル")]
        private GvgSupportSkillLevelValue gvgSupportSkillLevelValue;

        [SerializeField] private GvgSupportSkillMaxLevelValue gvgSupportSkillMaxLevelValue;
        [SerializeField] private GvgSupportSkillResultValue gvgSupportSkillResultValue;
 
        [SerializeField]
            [Header("モノガタリ補助スキル")] 
        private QuestSupportSkillLevelValue questSupportSkillLevelValue;

        [SerializeField] private QuestSupportSkillMaxLevelValue questSupportSkillMaxLevelValue;
        [SerializeField] private QuestSupportSkillResultValue questSupportSkillResultValue;
 
        [SerializeField] [Header("召喚モノガタリスキル")]
        private ArtQuestSkillNameValue artQuestSkillNameValue;

        [SerializeField] private ArtQuestSkillResultValue artQuestSkillResultValue;
        [Header("召喚コロシアムスキル")]
        [SerializeField] 
        private ArtGvgSkillNameValue artGvgSkillNameValue;

        [SerializeField] private ArtGvgSkillResultValue artGvgSkillResultValue;

        /// <summary>
        /// baseCardModel is dereferenced whenever newCardModel is null or a slot's id is nonzero,
        /// so in those cases it must not be null. The six blocks are independent: a 0 id in one
        /// slot does not stop the others from updating.
        /// </summary>
        public void Initialize(CardModel baseCardModel, CardModel newCardModel)
        {
            if (newCardModel == null)
            {
                questSkillLevelValue.SetQuestSkillLevelValueView(baseCardModel.QuestSkillLevel);
                questSkillMaxLevelValue.SetQuestSkillMaxLevelValueView(baseCardModel.QuestSkillMaxLevel);
                questSkillResultValue.SetQuestSkillResultValueView(false);
            }
            else if (newCardModel.QuestSkillMstId != 0)
            {
                questSkillLevelValue.SetQuestSkillLevelValueView(newCardModel.QuestSkillLevel);
                questSkillMaxLevelValue.SetQuestSkillMaxLevelValueView(newCardModel.QuestSkillMaxLevel);

                // The ternary is true exactly when the ids differ. Example: base 101 and new 102
                // set the marker on, while 101 and 101 leave it off.
                questSkillResultValue.SetQuestSkillResultValueView(
                    newCardModel.QuestSkillMstId == baseCardModel.QuestSkillMstId ? false : true);
            }      

            if (newCardModel == null)
            {
                gvgSkillLevelValue.SetGvgSkillLevelValueView(baseCardModel.FrontSkillLevel);
                gvgSkillMaxLevelValue.SetGvgSkillMaxLevelValueView(baseCardModel.FrontSkillMaxLevel);
                gvgSkillResultValue.SetGvgSkillResultValueView(false);
            }
            else if (newCardModel.FrontSkillMstId != 0)
            {
                gvgSkillLevelValue.SetGvgSkillLevelValueView(newCardModel.FrontSkillLevel);
                gvgSkillMaxLevelValue.SetGvgSkillMaxLevelValueView(newCardModel.FrontSkillMaxLevel);

                gvgSkillResultValue.SetGvgSkillResultValueView(
                    newCardModel.FrontSkillMstId == baseCardModel.FrontSkillMstId ? false : true);
            }

            if (newCardModel == null)
            {
                gvgSupportSkillLevelValue.SetGvgSupportSkillLevelValueView(baseCardModel.AutoSkillLevel);
                gvgSupportSkillMaxLevelValue.SetGvgSupportSkillMaxLevelValueView(baseCardModel.AutoSkillMaxLevel);
                gvgSupportSkillResultValue.SetGvgSupportSkillResultValueView(false);
            }
            else if (newCardModel.AutoSkillMstId != 0)
            {
                gvgSupportSkillLevelValue.SetGvgSupportSkillLevelValueView(newCardModel.AutoSkillLevel);
                gvgSupportSkillMaxLevelValue.SetGvgSupportSkillMaxLevelValueView(newCardModel.AutoSkillMaxLevel);

                gvgSupportSkillResultValue.SetGvgSupportSkillResultValueView(
                    newCardModel.AutoSkillMstId == baseCardModel.AutoSkillMstId ? false : true);
            }

            if (newCardModel == null)
            {
                questSupportSkillLevelValue.SetQuestSupportSkillLevelValueView(baseCardModel.ProtectorSkillLevel);
                questSupportSkillMaxLevelValue.SetQuestSupportSkillMaxLevelValueView(baseCardModel.ProtectorSkillMaxLevel);
                questSupportSkillResultValue.SetQuestSupportSkillResultValueView(false);
            }
            else if (newCardModel.ProtectorSkillMstId != 0)
            {
                questSupportSkillLevelValue.SetQuestSupportSkillLevelValueView(newCardModel.ProtectorSkillLevel);
                questSupportSkillMaxLevelValue.SetQuestSupportSkillMaxLevelValueView(newCardModel.ProtectorSkillMaxLevel);

                questSupportSkillResultValue.SetQuestSupportSkillResultValueView(
                    newCardModel.ProtectorSkillMstId == baseCardModel.ProtectorSkillMstId ? false : true);
            }

            // The art slots show a name instead of a level and maximum level, and have no
            // max-level widget.
            if (newCardModel == null)
            {
                artQuestSkillNameValue.SetArtQuestSkillNameValueView(baseCardModel.QuestArtName);
                artQuestSkillResultValue.SetArtQuestSkillResultValueView(false);
            }
            else if (newCardModel.QuestArtUniqueId != 0)
            {
                artQuestSkillNameValue.SetArtQuestSkillNameValueView(newCardModel.QuestArtName);

                artQuestSkillResultValue.SetArtQuestSkillResultValueView(
                    newCardModel.QuestArtMstId == baseCardModel.QuestArtMstId ? false : true);
            }

            if (newCardModel == null)
            {
                artGvgSkillNameValue.SetArtGvgSkillNameValueView(baseCardModel.GvGArtName);
                artGvgSkillResultValue.SetArtGvgSkillResultValueView(false);
            }
            else if (newCardModel.GvGArtUniqueId != 0)
            {
                artGvgSkillNameValue.SetArtGvgSkillNameValueView(newCardModel.GvGArtName);

                artGvgSkillResultValue.SetArtGvgSkillResultValueView(
                    newCardModel.ArtMstId == baseCardModel.ArtMstId ? false : true);
            }
        }
    }
}
