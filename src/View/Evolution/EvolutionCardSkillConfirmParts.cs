/*
 * Forwards one evolution flag to the story skill, colosseum skill and story support skill parts,
 * so that they all switch their evolution view state together.
 */
using Alice.Config;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Evolution
{
    public class EvolutionCardSkillConfirmParts : MonoBehaviour
    {
        #region SerializedField

        [SerializeField]
        private QuestSkillParts questSkillParts;

        [SerializeField]
        private GvgSkillParts      gvgSkillParts;

        [SerializeField]
        private QuestSupportSkillParts questSupportSkillParts;
        #endregion SerializedField

        #region Public method.

        public void SetEvolutionValueChenge(bool isEvolution)
        {
            questSkillParts.SetEvolutionValueChange(isEvolution);
            gvgSkillParts.SetEvolutionValueChange(isEvolution);
            // The colosseum skill parts get two calls with the same flag: the general setter and
            // the art setter.
            gvgSkillParts.SetArtEvolutionValueChange(isEvolution);
            questSupportSkillParts.SetEvolutionValueChange(isEvolution);
        }

        #endregion Public method.
    }
}
