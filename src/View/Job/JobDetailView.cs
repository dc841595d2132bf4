/*
 * Fills the job panel of the limit-break confirmation. It shows the character's name, level and
 * maximum, the maximum after the item's effect is added, the limit-break icons and count, and the
 * abilities the raised maximum would unlock. The character icon is loaded asynchronously and set
 * when the loader's callback runs.
 */
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Extension;
using System.Collections.Generic;
using Alice.Model.Mst;
using Alice.Model.Character;
using Alice.Model.Item;
using Aries.Common;
using Alice.AssetBundle.Character;
using System.Collections;
using Alice.View.Card;


namespace Alice.View.Job
{
    /// <summary>
    /// ジョブ詳細画面表示
    /// </summary>
    public class JobDetailView : MonoBehaviour
    {
        [SerializeField]
        [Header("ジョブ画像（共通prefab使用）")]
        private Image jobImage;
        [SerializeField]
        private GameObject limitBreakIconImage;
        [SerializeField]
        private Text limitBreakValueText;
        [SerializeField]
        [Header("ジョブ名")]
        private JobNameValue jobNameValue;
        [SerializeField]
        [Header("ジョブレベル/最大レベル")]
        private JobLevelValue jobLevelValue;
        [SerializeField]
        private JobLevelMaxValue jobLevelMaxValue;
        [Header("強化後ジョブレベル")]
        [SerializeField]
        private AfterJobLevelMaxValue afterJobLevelMaxValue;
        [Header("限界突破アイコン")]
        [SerializeField]
        private LimitBreakIcon limitBreakIcon;
        [Header("解放アビリティ")]
        [SerializeField]
        private GameObject jobSkillListBackgroundImage;
        [SerializeField]
        private CharacterSkillListView characterSkillListView;

        /// <summary>
        ///キャラクター選択画面：初期化
        /// </summary>
        /// <param name="characterModel">キャラクター情報</param>
        /// <param name="itemModelLimitBreak"></param>
        /// <param name="abilityMstLimitBreakItr"></param>
        public void Init(CharacterModel characterModel, ItemModel itemModelLimitBreak, IEnumerable<CharacterAbilityMstModel> abilityMstLimitBreakItr)
        {
            /// <summary>
            ///Lv情報
            ///</summary>
            jobLevelValue.SetLevelValueView(characterModel.Level);
            jobNameValue.SetJobNameValueView(characterModel.Name);
            jobLevelMaxValue.SetLevelMaxValueView(characterModel.MaxLevel);
            // The raised maximum is the current maximum plus the item's EffectValue. For example,
            // 50 plus 5 gives 55.
            afterJobLevelMaxValue.SetAfterLevelMaxValueView(characterModel.MaxLevel + itemModelLimitBreak.EffectValue);

            /// <summary>
            ///　限界突破アイコン処理
            /// </summary>
            limitBreakIcon.SetLimitBreakIconTypeView(characterModel.LimitBreakCount, characterModel.LimitBreakCount + 1);

            /// <summary>
            ///　習得済み,未習得スキル処理
            /// </summary>
            int listCount = characterSkillListView.InitRangeAcquired(abilityMstLimitBreakItr, characterModel.MaxLevel, characterModel.MaxLevel + itemModelLimitBreak.EffectValue, false, false);
            // listCount comes from the range filter between the current and raised maximum:
            // ReleaseLevel 51 to 55 in the example above, with no check icons and a light
            // background. The list background is hidden when the count is 0.
            jobSkillListBackgroundImage.SetActive(listCount > 0);

            /// <summary>
            ///　限界突破数値表示
            ///　既に値が0の場合はアイコンを非表示にして数値を非表示にする。
            /// </summary>
            limitBreakIconImage.SetActive(characterModel.LimitBreakCount > 0 ? true : false);
            // The count text is written even when it is 0. Only limitBreakIconImage is hidden in
            // that case.
            limitBreakValueText.text = characterModel.LimitBreakCount.ToString("#,0");

            // Started on this component, so the coroutine runs on this view's GameObject, and the
            // sprite is assigned only when loading finishes.
            StartCoroutine(AriesSingleton<CharacterAssetLoader>.Instance.LoadCharacterIconSprite(characterModel, res =>
            {
                /// <summary>
                /// キャラ情報(アイコン)処理
                /// </summary>
                jobImage.sprite = res;
            }));

        }
    }
}
