/*
 * Drives the result display after a job merge or a limit break, switching one shared layout
 * between two modes. MergeInit shows the level before and after; LimitBreakInit shows the maximum
 * level before and after. Each one fills the skill list for that range, sets every mode-specific
 * object through its matching Set…EffectView method, and sizes the background to the content area,
 * once at once and again a frame later. The character sprite and limit-break badge are filled when
 * the asset loader's callback runs. Both inits start coroutines, so the object must be active when
 * they are called.
 */
using System.Collections;
using System.Collections.Generic;
using Alice.AssetBundle.Character;
using Alice.Model.Character;
using Alice.Model.Mst;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Job
{
    /// <summary>
    /// ジョブマージ時演出View
    /// </summary>
    public class JobMergeEffectView : MonoBehaviour
    {
        /// <summary>
        /// ========演出確認用=======
        /// </summary>
        [Header("========演出確認用=======")]
        /// <summary>
        /// 大成功?
        /// </summary>
        [SerializeField, Header("大成功?")]
        private bool isGreatSuccess;
        
        /// <summary>
        /// レベルアップ?
        /// </summary>
        [SerializeField, Header("レベルアップ?")]
        private bool isLevelUp;

        /// <summary>
        /// スキルレベルアップ?
        /// </summary>
        [SerializeField, Header("スキルレベルアップ?")]
        private bool isSkillLevelUp;

        /// <summary>
        /// =====================
        /// </summary>
        [TooltipAttribute("=====================")]
        /// <summary>
        /// LevelUp!大テキスト画像
        /// </summary>
        [SerializeField, Header("「LevelUp!」大テキスト画像")]
        private GameObject characterLevelUpTextParts;

        /// <summary>
        /// Max LevelUp!大テキスト画像
        /// </summary>
        [SerializeField, Header("「Max LevelUp!」テキスト画像")]
        private GameObject characterMaxLevelUpTextParts;
        
        /// <summary>
        /// 成功時キャラクター画像集
        /// </summary>
        [SerializeField, Header("キャラクター画像")]
        private GameObject characterParts;

        /// <summary>
        /// キャラクター画像
        /// </summary>
        [SerializeField] private Image characterImage;

        /// <summary>
        /// 限界突破アイコン画像
        /// </summary>
        [SerializeField] private GameObject limitBreakIconImage;

        /// <summary>
        /// 限界突破テキスト
        /// </summary>
        [SerializeField] private Text limitBreakValueText;

        /// <summary>
        /// キャラクター名パーツ
        /// </summary>
        [SerializeField, Header("キャラクター名")]
        private GameObject characterNameParts;

        /// <summary>
        /// キャラクター名
        /// </summary>
        [SerializeField] private Text jobNameValueText;
        
        /// <summary>
        /// 育成ステータス表示枠
        /// </summary>
        [SerializeField, Header("レベル変化表示枠")]
        private GameObject levelUpParts;

        /// <summary>
        /// マージ前ジョブレベル
        /// </summary>
        [SerializeField] private Text beforeJobLevelValueText;

        /// <summary>
        /// マージ後ジョブレベル
        /// </summary>
        [SerializeField] private Text afterJobLevelValueText;

        /// <summary>
        /// ジョブマージ時演出限界突破表示枠
        /// </summary>
        [SerializeField, Header("最大レベル変化表示枠")]
        private GameObject maxLevelUpParts;

        /// <summary>
        /// 限界突破前ジョブレベル
        /// </summary>
        [SerializeField] private Text maxBeforeJobLevelValueText;
        
        /// <summary>
        /// 限界突破後ジョブレベル
        /// </summary>
        [SerializeField] private Text maxAfterJobLevelValueText;
        
        /// <summary>
        /// ｽｷﾙ変化表示見出しテキスト
        /// </summary>
        [SerializeField, Header("習得してるスキル")]
        private GameObject mergeJobSkillHeadingTextParts;

        /// <summary>
        /// ｽｷﾙ変化表示見出しテキスト
        /// </summary>
        [SerializeField, Header("習得できるスキル")]
        private GameObject limitBreakJobSkillHeadingTextParts;
        
        /// <summary>
        /// スキルリスト
        /// </summary>
        [SerializeField, Header("スキルリスト")]
        private CharacterSkillListView characterSkillListView;

        /// <summary>
        /// ジョブマージ演出背景
        /// </summary>
        [SerializeField] private RectTransform jobMergeEffectBackgroundImageRectTrans;

        /// <summary>
        /// ジョブマージ演出コンテンツ部
        /// </summary>
        [SerializeField] private RectTransform jobMergeEffectContentPartsRectTrans;

        //--------------------------初期化--------------------------
        /// <summary>
        /// マージ用初期化
        /// </summary>
        /// <param name="characterModel"></param>
        public void MergeInit(CharacterModel characterModel, int beforeLevel, IEnumerable<CharacterAbilityMstModel> abilityMstItr)
        {

            // キャラクター名
            jobNameValueText.text = characterModel.Name;

            // ジョブレベル表示
            beforeJobLevelValueText.text = $"JLv." + $"{beforeLevel:#,0}";
            // The "after" value is read from characterModel.Level, so the model must already hold
            // the post-merge level, while beforeLevel is passed separately. With "#,0", 1200
            // formats as "JLv.1,200" under a comma-grouping culture.
            afterJobLevelValueText.text = $"JLv." + $"{characterModel.Level:#,0}";

            // スキル変化
            var inactiveCount = characterSkillListView.InitRangeAcquired(
                                                                         abilityMstItr,
                                                                         beforeLevel,
                                                                         characterModel.Level,
                                                                         true,
                                                                         false,
                                                                         "E0D8CB");

            // レベルアップ用演出設定
            SetCharacterMergeEffectView(inactiveCount > 0);
            
            // 背景画像にパーツ部のサイズをセットするためのコルーチン
            StartCoroutine(SetSize());
            
            // 背景画像のサイズを再設定
            jobMergeEffectBackgroundImageRectTrans.sizeDelta = jobMergeEffectContentPartsRectTrans.sizeDelta;
            
            //ジョブ画像
            StartCoroutine(CharacterAssetLoader.Instance.LoadCharacterIconSprite(characterModel,
                                                                                 x =>
                                                                                 {
                                                                                     // This callback runs whenever the loader delivers
                                                                                     // the sprite; the badge and count are set in the
                                                                                     // same step, not at the time of the init call.
                                                                                     characterImage.sprite = x;

                                                                                     // The badge shows only when LimitBreakCount is above
                                                                                     // zero; the count text is still written for zero.
                                                                                     limitBreakIconImage.SetActive(characterModel.LimitBreakCount >
                                                                                                                   0);
                                                                                     // "#,0" gives grouped digits; 0 formats as "0", not
                                                                                     // an empty string.
                                                                                     limitBreakValueText.text =
                                                                                         characterModel.LimitBreakCount
                                                                                                       .ToString("#,0");
                                                                                 }));
        }

        /// <summary>
        /// 限界突破用初期化
        /// </summary>
        /// <param name="characterModel"></param>
        public void LimitBreakInit(
            CharacterModel characterModel,
            int beforeMaxLevel,
            IEnumerable<CharacterAbilityMstModel> abilityMstItr)
        {
            // キャラクター名
            jobNameValueText.text = characterModel.Name;

            // 最大ジョブレベル表示
            maxBeforeJobLevelValueText.text = $"JLv." + $"{beforeMaxLevel:#,0}";
            // The "after" maximum is read from characterModel.MaxLevel, so the model must already
            // reflect the limit break; beforeMaxLevel 50 renders as "JLv.50".
            maxAfterJobLevelValueText.text = $"JLv." + $"{characterModel.MaxLevel:#,0}";

            // スキル変化
            var inactiveCount = characterSkillListView.InitRangeAcquired(
                                                                         abilityMstItr,
                                                                         beforeMaxLevel,
                                                                         characterModel.MaxLevel,
                                                                         true,
                                                                         false,
                                                                         "E0D8CB");

            // 限界突破用演出設定
            SetCharacterLimitBreakEffectView(inactiveCount > 0);
            
            // 背景画像にパーツ部のサイズをセットするためのコルーチン
            StartCoroutine(SetSize());
            
            // 背景画像のサイズを再設定
            jobMergeEffectBackgroundImageRectTrans.sizeDelta = jobMergeEffectContentPartsRectTrans.sizeDelta;
            
            // キャラ画像
            StartCoroutine(CharacterAssetLoader.Instance.LoadCharacterIconSprite(characterModel,
                                                                                 x =>
                                                                                 {
                                                                                     // Same callback as in MergeInit: sprite, badge
                                                                                     // visibility and count are set together once the
                                                                                     // load finishes.
                                                                                     characterImage.sprite = x;

                                                                                     limitBreakIconImage.SetActive(characterModel.LimitBreakCount >
                                                                                                                   0);
                                                                                     // The count is formatted with "#,0", as in
                                                                                     // MergeInit.
                                                                                     limitBreakValueText.text =
                                                                                         characterModel.LimitBreakCount
                                                                                                       .ToString("#,0");
                                                                                 }));
            //ジョブ画像
            StartCoroutine(CharacterAssetLoader.Instance.LoadCharacterIconSprite(characterModel,
                                                                                 x => { characterImage.sprite = x; }));
        }
        
        /// <summary>
        /// 背景画像のサイズ調整
        /// </summary>
        private IEnumerator SetSize()
        {
            // Waiting one frame lets the content area's size settle after the objects were toggled
            // and the skill list filled; the immediate copy made by the caller can still hold the
            // old size.
            yield return null;
            // The background takes the content's sizeDelta directly, so both rects are expected to
            // share anchoring for the sizes to match on screen.
            jobMergeEffectBackgroundImageRectTrans.sizeDelta = jobMergeEffectContentPartsRectTrans.sizeDelta;
        }
        
        /// <summary>
        /// ジョブマージ成功演出部表示
        /// </summary>
        private void SetCharacterMergeEffectView(bool showTextParts)
        {
            // Each mode method sets the same eight objects, so switching from limit-break mode to
            // merge mode (or back) leaves nothing active from the other mode.
            characterLevelUpTextParts.SetActive(true);
            characterMaxLevelUpTextParts.SetActive(false);
            // Merge mode hides the character portrait and name blocks; only the level-up heading
            // and the level change frame show.
            characterParts.SetActive(false);
            characterNameParts.SetActive(false);
            levelUpParts.SetActive(true);
            maxLevelUpParts.SetActive(false);
            // The merge skill heading follows the flag, which MergeInit sets from whether
            // InitRangeAcquired returned a count above zero.
            mergeJobSkillHeadingTextParts.SetActive(showTextParts);
            limitBreakJobSkillHeadingTextParts.SetActive(false);
        }

        /// <summary>
        /// ジョブ限界突破成功演出部表示
        /// </summary>
        private void SetCharacterLimitBreakEffectView(bool showTextParts)
        {
            // The mirror of SetCharacterMergeEffectView: the max-level heading, portrait, name and
            // max-level frame show, and the merge frame is hidden.
            characterLevelUpTextParts.SetActive(false);
            characterMaxLevelUpTextParts.SetActive(true);
            characterParts.SetActive(true);
            characterNameParts.SetActive(true);
            levelUpParts.SetActive(false);
            maxLevelUpParts.SetActive(true);
            mergeJobSkillHeadingTextParts.SetActive(false);
            // The limit-break skill heading follows the flag from LimitBreakInit's count, and the
            // merge heading stays off.
            limitBreakJobSkillHeadingTextParts.SetActive(showTextParts);
        }
    }
}
