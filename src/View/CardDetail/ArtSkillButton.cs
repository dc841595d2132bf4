/*
 * Shows an art's kind by activating one marker object of artSkillTypeViewList, and shows its name
 * in a text. Setting the kind also makes the whole button visible.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.CardDetail
{
    /// <summary>
    /// ナイトメアのアーツ欄：モノガタリ攻撃かコロシアム攻撃かの表示とアーツ名
    /// </summary>
    public class ArtSkillButton : MonoBehaviour
    {
        /// <summary>
        /// 値は artSkillTypeViewList の添字
        /// </summary>
        public enum ButtonType
        {
            Quest = 0,
            Battle = 1,
        }

        [SerializeField]
        private GameObject[] artSkillTypeViewList = null;

        [SerializeField]
        private Text artSkillNameValueText = null;

        public void SetArtSkillTypeView(int buttonType)
        {
            // Example: buttonType 1 (Battle) activates only the second object. A value outside the
            // list's range hides every marker.
            for (int i = 0; i < artSkillTypeViewList.Length; i++)
            {
                artSkillTypeViewList[i].SetActive(i == buttonType);
            }
            gameObject.SetActive(true);
        }

        public void SetArtSkillNameValueText(string artSkillName)
        {
            artSkillNameValueText.text = artSkillName;
        }
    }
}
