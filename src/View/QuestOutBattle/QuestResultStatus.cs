/*
 * Shows the player's rewards and animates the experience gauge on the quest result screen, then
 * hands off to the rank-up popup or the mission list. Initialize stores the model, resolves the
 * two sound configs, and draws the totals and the gauge at its before value.
 * SetStartQuestResultStatusExpGaugeNormalBarView then runs one coroutine. It plays a full
 * fill-and-reset cycle for each level gained, followed by a final fill to the after value. At the
 * end, it either calls the result view's mission-list step or opens the rank-up popup.
 */
using Alice.Model.QuestOutBattle;
using Alice.Config.QuestOutBattle;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Config;
using RenvaNix.Manager.Sound;
using Aries.Common;
using System.Collections;
using RenvaNix.Core.Common;

namespace Alice.View.QuestOutBattle
{
    public class QuestResultStatus : MonoBehaviour
    {
        // 経験値
        [SerializeField] Text expValueText;
        /// <summary>
        /// Filled from NextRankExp with the same thousands grouping as the other totals.
        /// </summary>
        [SerializeField] Text nextRankValueText;

        // 所持金
        [SerializeField] Text moneyValueText;

        // 職務経験値
        [SerializeField] Text jobExpValueText;

        // ビフォーアフター用のキャラクタのリムライトが無い為、立ち絵表示
        [SerializeField] Image characterImage;

        // ExpGauge通常バー
        [SerializeField] GameObject expGaugeNormalBar;
        [SerializeField] GameObject expGaugeNormalEndBar;
        /// <summary>
        /// Its image fades to transparent near the end of the final fill: it waits 0.5 s, then
        /// fades over 0.2 s.
        /// </summary>
        [SerializeField] GameObject expGaugeNormalAnimationBar;
        /// <summary>
        /// Shown on each rank-up, and hidden once when the gauge coroutine starts.
        /// </summary>
        [SerializeField] GameObject eff_Flash01;

        // 表示制御用
        [SerializeField, Header("表示制御用")] QuestResultView questResultView;

        // ランクアップアニメーション
        [SerializeField, Header("RANKアップアニメーション")] GameObject effectQuestResultRankUp01;

        // ランクアップ演出用
        [Header("RANKアップ演出")]
        [SerializeField] GameObject effectQuestResultRankUpEffectView;

        // ランクアップ演出用のステータス
        [Header("RANKアップ演出ステータス")]
        [SerializeField] QuestResultRankUpUserStatusParts questResultRankUpUserStatusParts;

        // クエスト結果モデル
        private QuestResultModel questResultModel;

        // 共通コンフィグ
        private ICommonSeConfig commonSeSoundConfig;

        // クエストアウトバトル音楽コンフィグ
        IQuestOutBattleSoundConfig questOutBattleSeSoundConfig;

        // 演出設定
        private float maxGaugeRate = 1f;
        /// <summary>
        /// Full gauge width in pixels. A rate of 0.25 gives 0.25 × 392 = 98 wide, and maxGaugeRate
        /// 1 gives the full 392.
        /// </summary>
        private float expPercentGaugeBarMaxSize = 392f;
        private float expPercentGaugeBarHeightSize = 16f;
        /// <summary>
        /// Each rank-up cycle waits 0.2 s before the effect and 1 s before the reset. One level
        /// gained takes about 1.2 s, and two take about 2.4 s before the final fill starts.
        /// </summary>
        private float rankUp01WaitSecond = 0.2f;
        private float expGaugeNormalBarResetWaitSecond = 1f;
        /// <summary>
        /// Delay between the start of the final fill and the rank-up popup.
        /// </summary>
        private float waitOpenEffectQuestResultRankUpEffectTime = 1f;


        //------------------------------------------------------------------------------------

        /// <summary>
        /// クエスト結果ステータスの初期処理
        /// </summary>
        /// <param name="questResultModel">クエスト結果モデル</param>
        public void Initialize(QuestResultModel questResultModel)
        {

            // Stored so that the gauge coroutine, started later, reads this same model.
            this.questResultModel = questResultModel;

            // 共通コンフィグ
            commonSeSoundConfig = DefaultContainer.Resolve<ICommonSeConfig>();

            // クエストアウトバトル音楽コンフィグ
            questOutBattleSeSoundConfig = DefaultContainer.Resolve<IQuestOutBattleSoundConfig>();

            // クエスト結果ステータスの表示
            SetQuestResultStatusView(questResultModel);
        }

        /// <summary>
        /// クエスト結果ステータスの表示
        /// </summary>       
        public void SetQuestResultStatusView(QuestResultModel questResultModel)
        {

            // 経験値
            expValueText.text = string.Format("{0:#,0}", questResultModel.DefaultRewardModel.ExpTotal);

            // 次の経験値を表示
            nextRankValueText.text = string.Format("{0:#,0}", questResultModel.NextRankExp);

            // 所持金
            moneyValueText.text = string.Format("{0:#,0}", questResultModel.DefaultRewardModel.MoneyTotal);

            // 職務経験値
            jobExpValueText.text = string.Format("{0:#,0}", questResultModel.DefaultRewardModel.JobExpTotal);

            // ExpGauge通常バー
            expGaugeNormalBar.GetComponent<RectTransform>().sizeDelta = new Vector2(questResultModel.ExpBeforePercentGauge * expPercentGaugeBarMaxSize, expPercentGaugeBarHeightSize);

            // ランクアップアニメーション
            effectQuestResultRankUp01.SetActive(false);
        }

        //------------------------------------------------------------------------------------

        /// <summary>
        /// プレイヤーステータスの経験値ゲージ初期処理
        /// </summary>
        public void SetStartQuestResultStatusExpGaugeNormalBarView()
        {

            // Uses the stored model, so Initialize must have run first or the coroutine reads a
            // null model.
            StartCoroutine(SetQuestResultStatusExpGaugeNormalBarLoopView(questResultModel));
        }

        /// <summary>
        ///ヘルパー:プレイヤーステータスの経験値ゲージループ初期処理
        /// </summary>
        IEnumerator SetQuestResultStatusExpGaugeNormalBarLoopView(QuestResultModel questResultModel)
        {

            // フラッシュ演出非表示
            eff_Flash01.SetActive(false);

            // Rankupした数だけ演出処理
            for (var index = 0; index < this.questResultModel.DefaultRewardModel.LevelUpCount; index++)
            {
                // Yielding on the started coroutine makes the rank-up cycles run one after another
                // instead of all starting in the same frame.
                yield return StartCoroutine(ExpGaugeAnimationAsRankUp(questResultModel));
            }

            // The final fill runs only after every rank-up cycle has finished. With a LevelUpCount
            // of 0 it runs at once and the gauge grows from the before rate to the after rate.
            yield return StartCoroutine(ExpGaugeAnimationAsNoRankUp(questResultModel));
        }

        /// <summary>
        /// ヘルパー:ランクアップする場合の経験値ゲージ演出処理
        /// </summary>
        IEnumerator ExpGaugeAnimationAsRankUp(QuestResultModel questResultModel)
        {

            // 経験値ゲージの設定
            SetQuestResultStatusExpGaugeNormalBarView(maxGaugeRate);

            // 経験値ゲージの音楽開始
            StartCoroutine(SetQuestResultStatusExpGaugeNormalBarSound());

            // The 0.3 s fill tween, and the gauge sound that is stopped after 0.3 s to match it,
            // are still running when the rank-up effect appears 0.2 s in.
            yield return new WaitForSeconds(rankUp01WaitSecond);

            // ランクアップアニメーション表示
            effectQuestResultRankUp01.SetActive(true);

            // フラッシュ演出表示
            eff_Flash01.SetActive(true);

            // se再生
            SingletonMonoBehaviour<SoundManager>.Instance.Play(questOutBattleSeSoundConfig.SeQuestResultRankUp);

            // After the 1 s wait, the bar snaps to zero width so that the next cycle, or the final
            // fill, grows from empty.
            yield return new WaitForSeconds(expGaugeNormalBarResetWaitSecond);

            // 経験値ゲージの設定
            expGaugeNormalBar.GetComponent<RectTransform>().sizeDelta = new Vector3(0, expPercentGaugeBarHeightSize, 0);

            // ランクアップアニメーション非表示
            effectQuestResultRankUp01.SetActive(false);
        }

        /// <summary>
        /// ヘルパー:ランクアップしない場合の経験値ゲージ演出処理
        /// </summary>
        IEnumerator ExpGaugeAnimationAsNoRankUp(QuestResultModel questResultModel)
        {

            // 経験値ゲージの設定
            SetQuestResultStatusExpGaugeNormalBarView(questResultModel.ExpAfterPercentGauge);

            // 経験値ゲージの音楽開始 
            StartCoroutine(SetQuestResultStatusExpGaugeNormalBarSound());

            // 経験値ゲージ演出バーのフェードアウト
            expGaugeNormalAnimationBar.GetComponent<Image>().DOColor(new Color32(255, 255, 255, 0), 0.2f).SetDelay(0.5f);

            // ランクアップしている場合は演出を表示
            if (!questResultModel.QuestOutBattleEffectModel.DoRankUp)
            {
                // クエスト結果表示
                questResultView.SetStartOpenQuestResultMissionListAnimation();
            }
            else
            {
                // Whether this path runs comes from the effect model's DoRankUp, not from
                // LevelUpCount. Without a rank-up, the mission list starts at once while the fill
                // and fade tweens are still running. With one, the popup opens 1 s later, after
                // the repository flag is cleared and the status parts are filled from the same
                // model.
                yield return new WaitForSeconds(waitOpenEffectQuestResultRankUpEffectTime);

                // フラグ削除
                AriesSingleton<QuestOutBattleEffectModelRepository>.Instance.DoneRankUpEffect();

                // ステータス表示
                questResultRankUpUserStatusParts.Initialize(questResultModel);

                // ウインドウ表示
                effectQuestResultRankUpEffectView.GetComponent<QuestResultEffectView>().OnSetQuestNewOpenEffect();

                // se再生
                SingletonMonoBehaviour<SoundManager>.Instance.Play(questOutBattleSeSoundConfig.SeQuestResultRankUpPopup);
            }

            yield break;
        }

        /// <summary>
        /// 経験値ゲージ表示
        /// </summary>
        private void SetQuestResultStatusExpGaugeNormalBarView(float expPercentGaugePercentage)
        {

            // Tweens the width to rate × 392 over 0.3 s with an ease-out and keeps the height at
            // 16. The Vector3 converts to the two-dimensional size, which drops z.
            expGaugeNormalBar.GetComponent<RectTransform>()
                .DOSizeDelta(new Vector3(expPercentGaugePercentage * expPercentGaugeBarMaxSize, expPercentGaugeBarHeightSize, 0), 0.3f)
                .SetEase(Ease.OutQuad);
        }

        /// <summary>
        /// 経験値ゲージ音楽開始
        /// </summary>
        private IEnumerator SetQuestResultStatusExpGaugeNormalBarSound()
        {

            // se再生
            SingletonMonoBehaviour<SoundManager>.Instance.Play(commonSeSoundConfig.SeGuageAnimation);

            // wait
            yield return new WaitForSeconds(0.3f);

            // 0.3秒で止める
            SingletonMonoBehaviour<SoundManager>.Instance.Stop(commonSeSoundConfig.SeGuageAnimation);
        }
    }
}
