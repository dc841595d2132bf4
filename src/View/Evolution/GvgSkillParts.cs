using UnityEngine;

namespace Alice.View.Evolution
{
    /// <summary>
    /// Colosseum skill name in the evolution confirm view, for weapons and for arts: the current
    /// name, or the name after evolution.
    /// </summary>
    public class GvgSkillParts : MonoBehaviour
    {
        [SerializeField]
        private GameObject gvgSkillNameValueText;
        [SerializeField]
        private GameObject afterGvgSkillNameValueText;
        [SerializeField]
        private GameObject artGvgSkillNameValueText;
        [SerializeField]
        private GameObject afterArtGvgSkillNameValueText;

        public void SetEvolutionValueChange(bool isEvolution)
        {
            gvgSkillNameValueText.SetActive(!isEvolution);
            afterGvgSkillNameValueText.SetActive(isEvolution);
        }

        public void SetArtEvolutionValueChange(bool isEvolution)
        {
            artGvgSkillNameValueText.SetActive(!isEvolution);
            afterArtGvgSkillNameValueText.SetActive(isEvolution);
        }
    }
}
