/*
 * Shows exactly one of two name text objects: the first when isEvolution is false, the
 * after-evolution one when it is true.
 */
using UnityEngine;

namespace Alice.View.Evolution
{
    public class QuestSupportSkillParts:MonoBehaviour
    {
        [SerializeField]
        private GameObject questSupportSkillNameValueText;
        [SerializeField]
        private GameObject afterQuestSupportSkillNameValueText;
        public void SetEvolutionValueChange(bool isEvolution)
        {
            questSupportSkillNameValueText.SetActive(!isEvolution);
            afterQuestSupportSkillNameValueText.SetActive(isEvolution);
        }
    }
}
