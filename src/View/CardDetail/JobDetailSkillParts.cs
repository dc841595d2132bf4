/*
 * Fills one row of the job skill list: a type badge with its label and background, a release-level
 * number, the skill text, and a dimmed look for skills not yet acquired. Invalid input is logged
 * and leaves the row as it was.
 */
using Alice.Model.Mst;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.CardDetail
{
    public class JobDetailSkillParts : MonoBehaviour
    {
        [SerializeField] private Image jobDetailSkillTypeBackGroundImageCommon;
        
        [SerializeField] private Image jobDetailSkillTypeBackGroundImageJob;

        [SerializeField] private Text jobDetailSkillTypeNameValueText;

        [SerializeField] private Text jobDetailSkillLevelValueText;

        [SerializeField] private Text jobDetailSkillValueText;

        [SerializeField] private CanvasGroup canvasGroup;
        
        public void SetJobAbilityTextBackgroundImage(CharacterAbilityMstModel.AbilitySkillType jobDetailSkillType, int jobDetailSkillLevelValueNum)
        {
            // A negative type value or a level of zero or less logs an error and changes nothing.
            if (jobDetailSkillType < 0 || jobDetailSkillLevelValueNum <= 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            // Only Common and Job choose a label and background; any other type keeps the previous
            // ones but still sets the level.
            if (jobDetailSkillType == CharacterAbilityMstModel.AbilitySkillType.Common)
            {
                jobDetailSkillTypeNameValueText.text = "共通";
                jobDetailSkillTypeBackGroundImageCommon.gameObject.SetActive(true);
                jobDetailSkillTypeBackGroundImageJob.gameObject.SetActive(false);
            }
            else if (jobDetailSkillType == CharacterAbilityMstModel.AbilitySkillType.Job)
            {
                jobDetailSkillTypeNameValueText.text = "職業";
                jobDetailSkillTypeBackGroundImageJob.gameObject.SetActive(true);
                jobDetailSkillTypeBackGroundImageCommon.gameObject.SetActive(false);
            }
            // Formatted with group separators, e.g. 1234 becomes 1,234 under a comma-grouping
            // culture.
            jobDetailSkillLevelValueText.text = jobDetailSkillLevelValueNum.ToString("#,0");
        }

        public void SetJobDetailSkillValueText(string jobDetailSkillValueString, bool isMinus)
        {
            // Null or empty text is logged and the previous text is kept.
            if (string.IsNullOrEmpty(jobDetailSkillValueString))
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            // Text for negative-effect skills is wrapped in a rich-text color tag to set it apart.
            if (isMinus)
            {
                jobDetailSkillValueString = "<color=#a54410ff>" + jobDetailSkillValueString + "</color>";
            }
            jobDetailSkillValueText.text = jobDetailSkillValueString;
        }

        /// <summary>
        /// Acquired rows are fully opaque; unacquired rows drop to half alpha through the canvas
        /// group, which dims every child element.
        /// </summary>
        public void SetAcquire(bool isAcquire)
        {
            if (isAcquire)
            {
                canvasGroup.alpha = 1.0f;
            }
            else
            {
                canvasGroup.alpha = 0.5f;//半透明にする
            }
        }
    }
}
