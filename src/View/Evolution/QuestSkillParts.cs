using UnityEngine;

namespace Alice.View.Evolution
{
    /// <summary>
    /// Quest skill name in the evolution confirm view: the current name, or the name after
    /// evolution.
    /// </summary>
    public class QuestSkillParts : MonoBehaviour
    {
        [SerializeField]
        private GameObject questSkillNameValueText;
        [SerializeField]
        private GameObject afterQuestSkillNameValueText;

        public void SetEvolutionValueChange(bool isEvolution)
        {
            questSkillNameValueText.SetActive(!isEvolution);
            afterQuestSkillNameValueText.SetActive(isEvolution);
        }
    }
}
