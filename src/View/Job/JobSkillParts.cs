/*
 * Displays one row of a job skill list. It swaps among four name objects (acquired or not
 * acquired, common or job skill), a check icon pair, and a dark and a light copy of the skill name
 * text. SetJobSkillListView picks the name object and whether the check area shows. The two
 * SetAcquiredCheck… methods pick the icon and which name text is visible for a light or dark
 * background. SetJobSkillMergeConfirmView writes the same name into both texts along with the
 * level.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Job
{
    public class JobSkillParts : MonoBehaviour
    {
        /// <summary>
        /// 習得済みのﾊﾟｯｼﾌﾞｽｷﾙ名
        /// </summary>
        [SerializeField] private GameObject acquiredCommonSkill;

        /// <summary>
        /// 習得済みのジョブｽｷﾙ名
        /// </summary>
        [SerializeField] private  GameObject acquiredJobSkill;

        /// <summary>
        /// 未習得のﾊﾟｯｼﾌﾞｽｷﾙ名
        /// </summary>
        [SerializeField] private  GameObject unAcquiredCommonSkill;

        /// <summary>
        /// 未習得のジョブｽｷﾙ名
        /// </summary>
        [SerializeField] private  GameObject unAcquiredJobSkill;

        /// <summary>
        /// チェックアイコン
        /// </summary>
        [SerializeField] private GameObject checkIconParts;
        /// <summary>
        /// チェックオンアイコン
        /// </summary>
        [SerializeField] private GameObject checkIconOnImage;

        /// <summary>
        /// チェックオフアイコン
        /// </summary>
        [SerializeField] private GameObject checkIconOffImage;
        
        /// <summary>
        /// ｽｷﾙ名テキスト
        /// </summary>
        [SerializeField] private Text jobSkillNameValueDarkText;
        /// <summary>
        /// Always holds the same string as the dark text; the check methods choose which of the two
        /// is visible.
        /// </summary>
        [SerializeField] private Text jobSkillNameValueLightText;

        /// <summary>
        /// ｽｷﾙレベルテキスト
        /// </summary>
        [SerializeField] private Text jobSkillLevelValueText;

        /// <summary>
        /// ジョブスキルリストの表示編集
        /// </summary>
        /// <param name="isCheck"></param>
        /// <param name="isSkillTypeCommon"></param>
        public void SetJobSkillListView(bool isCheck, bool isSkillTypeCommon, bool showCheckIcon = true)
        {
            // Exactly one of the four name objects ends up active. For example, isCheck true with
            // isSkillTypeCommon false leaves only acquiredJobSkill on.
            if (isCheck)
            {
                unAcquiredCommonSkill.SetActive(false);
                unAcquiredJobSkill.SetActive(false);

                acquiredCommonSkill.SetActive(isSkillTypeCommon);
                acquiredJobSkill.SetActive(!isSkillTypeCommon);
            }
            else
            {
                unAcquiredCommonSkill.SetActive(isSkillTypeCommon);
                unAcquiredJobSkill.SetActive(!isSkillTypeCommon);

                acquiredCommonSkill.SetActive(false);
                acquiredJobSkill.SetActive(false);
            }

            // The check area is toggled on its own, independent of the acquired state; it defaults
            // to shown.
            checkIconParts.SetActive(showCheckIcon);
        }

        /// <summary>
        /// チェック系の表示入れ替え
        /// 背景白
        /// </summary>
        /// <param name="isCheck"></param>
        public void SetAcquiredCheckJobSkillViewLightBack(bool isCheck)
        {
            // Light background: a checked row shows the dark text, an unchecked row shows the
            // light text.
            checkIconOnImage.SetActive(isCheck);
            checkIconOffImage.SetActive(!isCheck);
            jobSkillNameValueDarkText.gameObject.SetActive(isCheck);
            jobSkillNameValueLightText.gameObject.SetActive(!isCheck);
        }

        /// <summary>
        /// チェック系の表示入れ替え
        /// 背景色
        /// </summary>
        /// <param name="isCheck"></param>
        public void SetAcquiredCheckJobSkillViewDarkBack(bool isCheck)
        {
            // Dark background reverses the text choice of the light version: a checked row shows
            // the light text. The check icons behave the same in both.
            checkIconOnImage.SetActive(isCheck);
            checkIconOffImage.SetActive(!isCheck);
            jobSkillNameValueDarkText.gameObject.SetActive(!isCheck);
            jobSkillNameValueLightText.gameObject.SetActive(isCheck);
        }

        /// <summary>
        /// ジョブスキルマージ結果用 
        /// スキル名・レベル表示
        /// </summary>
        public void SetJobSkillMergeConfirmView(string jobSkillNameValueString, int jobSkillLevelNum, bool isMinus, string labelColor = null)
        {
            // An empty or null name, or a negative level, is logged and leaves both texts
            // unchanged. A level of 0 is accepted.
            if (String.IsNullOrEmpty(jobSkillNameValueString) || jobSkillLevelNum < 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            // isMinus takes precedence over labelColor, so a supplied color is ignored for minus
            // rows.
            if (isMinus)
            {
                jobSkillNameValueString = "<color=#a54410ff>" + jobSkillNameValueString + "</color>";
            }
            else if (labelColor != null)
            {
                // labelColor is placed into the tag as given, so it must already be in a form the
                // rich-text color tag accepts; for example, "#fff" and "A" yield
                // "<color=#fff>A</color>".
                jobSkillNameValueString = "<color=" + labelColor + ">" + jobSkillNameValueString + "</color>";
            }
            
            // Both texts get the same string so that either one can be shown by the check methods
            // without rewriting.
            jobSkillNameValueDarkText.text = jobSkillNameValueString;
            jobSkillNameValueLightText.text = jobSkillNameValueString;

            // The level is written without grouping; 3 becomes "JLv.3".
            jobSkillLevelValueText.text = "JLv." + jobSkillLevelNum.ToString();
        }
    }
}
