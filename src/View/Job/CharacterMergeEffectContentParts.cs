/*
 * Panel for the unit merge effect that fills itself with fixed sample values. Start calls
 * Initialize, which writes a job name string, level 10 before and after, and max level 10 before
 * and after, and then initializes the skill-list part.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.Config;
using Alice.EventHandler;
using Alice.EventHandler.Job;
using Alice.Util;
using Aries.Common;
using Alice.AssetBundle;
using Alice.Model.Character;
using EnhancedUI.EnhancedScroller;
using Alice.AssetBundle.Character;
using Alice.View.Card;

namespace Alice.View.Job
{
	/*
	* ユニットの記憶強化   
	*/
	public class CharacterMergeEffectContentParts: MonoBehaviour
    {
        [SerializeField, Header("ジョブ画像")]
        private Image characterImage;
		[Header("ジョブ名")]
		[SerializeField]
		private JobNameValue characterNameValue;
		[Header("ジョブレベル")]
		[SerializeField]
		private JobLevelValue beforeJobLevelValue;
        [SerializeField]
        private AfterJobLevelValue afterJobLevelValue;
        [Header("ジョブ最大レベル")]
		[SerializeField]
		private JobLevelMaxValue beforeJobLevelMaxValue;
        [SerializeField]
        private AfterJobLevelMaxValue afterJobLevelMaxValue;
        [Header("ジョブスキル")]
        [SerializeField]
        private CharacterMergeEffectSkillParts characterMergeEffectSkillList;

        private void Start()
		{
            // Start runs once, when the component is first enabled; Initialize is public and can
            // be called again to rewrite the same values.
            this.Initialize();
        }

        /// <summary>
        /// 初期化（仮データ）
        /// </summary>
        public void Initialize()
        {
            this.characterNameValue.SetJobNameValueView("職業名稱");

            this.beforeJobLevelValue.SetLevelValueMergeEffectView(10);
            // The after views prefix the number, so both after texts read JLv.10.
            this.afterJobLevelValue.SetAfterLevelValueMergeEffectView(10);

            this.beforeJobLevelMaxValue.SetLevelMaxValueMergeEffectView(10);
            this.afterJobLevelMaxValue.SetAfterLevelMaxValueMergeEffectView(10);

            // The skill part also calls its own Initialize from its Start, so it is called from
            // both places.
            this.characterMergeEffectSkillList.Initialize();
        }
	}
}
