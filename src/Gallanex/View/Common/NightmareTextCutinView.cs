/*
 * Fills a skill cut-in panel in two phases. InitStart shows the start group with the user name and
 * skill name, and InitAffect shows the begin group with name, skill and detail text. Both replace
 * the icon only when a sprite is given. With selfcheck set, the object destroys itself
 * timerForDelLim seconds after Start; otherwise DeleteObject removes it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Gallanex.View.Common
{
    public class NightmareTextCutinView : MonoBehaviour
    {
        [SerializeField] private Image      userIcon;
        [SerializeField] private GameObject startGroup;
        [SerializeField] private GameObject beginGroup;
        [SerializeField] private Text       startWho;
        [SerializeField] private Text       startWhat;
        [SerializeField] private Text       usedText;
        [SerializeField] private Text       skillText;
        [SerializeField] private Text       detailText;
        public float timerForDelLim;

        public bool selfcheck;

        // Use this for initialization
        private void Start()
        {
            if (selfcheck)
                Destroy(gameObject, timerForDelLim);
        }

        public void InitStart(string userName, string skillName, Sprite iconImage)
        {
            startGroup.SetActive(true);
            // A null or destroyed sprite tests false here, so the previous icon stays.
            if (iconImage)
            {
                userIcon.sprite = iconImage;
            }
            // The user name is wrapped in a rich-text color tag, and the rest of each label is
            // fixed text around the name.
            startWho.text  = "<color=#a54410ff>" + userName + "</color>使用夢魘";
            startWhat.text = "開始準備【" + skillName + "】";
        }


        public void InitAffect(string userName, string skillName, string skillDetail, Sprite iconImage)
        {
            beginGroup.SetActive(true);
            if (iconImage)
            {
                userIcon.sprite = iconImage;
            }
                    
            usedText.text = "<color=#a54410ff>" + userName + "</color>";
            skillText.text = "發動【" + skillName + "】";
            detailText.text = skillDetail;
        }

        public void DeleteObject()
        {
            Destroy(gameObject);
        }
    }
}
