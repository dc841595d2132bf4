/*
 * Shows one row per serialized mission slot on the quest result screen and runs the mission part
 * of the result sequence. Initialize fills or hides each row from the model's reward list and
 * queues a delayed sound for each mission that was already cleared.
 * SetStartOpenQuestResultMissionListAnimation later animates the newly cleared rows one at a time.
 * After that, it either passes control to the result view's drop-reward step or, when the effect
 * model asks for it, clears the mission-complete flag and opens the completion reward effect.
 * Initialize must run first, because the animation reads the model and sound config that
 * Initialize stores.
 */
using Alice.Model.QuestOutBattle;
using Alice.Config.QuestOutBattle;
using Alice.Config;
using Aries.Common;
using UnityEngine;
using RenvaNix.Manager.Sound;
using RenvaNix.Util;
using System.Collections;
using System.Linq;
using RenvaNix.Core.Common;

namespace Alice.View.QuestOutBattle
{
    public class QuestResultMissionList : MonoBehaviour
    {
        // クエスト結果管理クラス
        [SerializeField] QuestResultView questResultView;

        // クエスト結果ミッションリスト
        [SerializeField, Header("ミッション報酬リスト")] GameObject[] questResultMissionList;

        // クエスト結果ミッションリスト演出エフェクト
        [SerializeField, Header("ミッションコンプリート報酬アイテム受け取り演出")] GameObject effectQuestResultItemMissionComplete;

        // ミッション達成コンプリートフラグ
        [Header("ミッション達成コンプリートフラグ")]
        public bool isMissionComplete;

        // クエスト結果モデル
        private QuestResultModel questResultModel;

        // クエストアウトバトル音楽コンフィグ
        IQuestOutBattleSoundConfig soundConfig;

        // 演出用待機時間
        private float waitTime = 0.5f;
        /// <summary>
        /// Pause after the last new-clear row and before the completion check. With two new clears,
        /// the check comes about 0.5 + 0.5 + 1 = 2 seconds after the animation starts.
        /// </summary>
        private float waitOpenMissionCompleteItemEffectTime = 1;

        //------------------------------------------------------------------------------------

        /// <summary>
        /// クエスト結果ミッションリストの初期処理
        /// </summary>
        /// <param name="questResultModel">クエスト結果モデル</param>
        public void Initialize(QuestResultModel questResultModel)
        {

            this.questResultModel = questResultModel;

            // The "se_quest" cue sheet is loaded before the config is resolved and before any
            // mission sound below is played.
            SingletonMonoBehaviour<SoundManager>.Instance.LoadCueSheet("se_quest");

            // クエストアウトバトル音楽コンフィグ
            soundConfig = DefaultContainer.Resolve<IQuestOutBattleSoundConfig>();

            // The loop runs over the serialized rows, not the model list, so every unused row gets
            // hidden. Rows past the end of a shorter model list are hidden as well.
            for (var index = 0; index < questResultMissionList.Length; index++)
            {
                // A null or empty reward list makes every row take this branch, so no mission is
                // shown and nothing is read from the list.
                if (CollectionUtil.IsNullOrEmpty(questResultModel.MissionRewardModelList) || index >= questResultModel.MissionRewardModelList.Count)
                {
                    // ミッション報酬リスト非表示
                    questResultMissionList[index].SetActive(false);
                    continue;
                }

                // ミッション報酬リストのモデル
                QuestResultMissionRewardModel questResultMissionRewardModel = questResultModel.MissionRewardModelList.ElementAt(index);
                // A null entry hides only its own row; the entries after it are still shown.
                if (questResultMissionRewardModel == null)
                {
                    questResultMissionList[index].SetActive(false);
                    continue;
                }

                // クエスト結果管理クラス初期化
                questResultMissionList[index].SetActive(true);
                // The row's QuestResultMission gets the mission name first and then its cleared or
                // uncleared look from IsAlreadyClear.
                questResultMissionList[index].GetComponent<QuestResultMission>().Initialize(questResultMissionRewardModel.Name);
                questResultMissionList[index].GetComponent<QuestResultMission>().SetQuestResultMissionView(questResultMissionRewardModel.IsAlreadyClear);

                // Only missions cleared before this result get the early sound. New clears are
                // animated later by SetOpenQuestResultMissionListAnimation.
                if (!questResultMissionRewardModel.IsAlreadyClear)
                {
                    continue;
                }

                // Each already-cleared row starts its own coroutine in the same frame. With three
                // such rows, the mission sound is requested three times, each at about 0.5
                // seconds.
                StartCoroutine(SetQuestResultMissionListSe());
            }
        }

        /// <summary>
        /// ミッションリストの音楽を最初に流す設定
        /// </summary>
        /// <returns></returns>
        private IEnumerator SetQuestResultMissionListSe()
        {

            yield return new WaitForSeconds(waitTime);

            // se再生
            SingletonMonoBehaviour<SoundManager>.Instance.Play(soundConfig.SeQuestResultMission);

            yield break;
        }

        //------------------------------------------------------------------------------------

        /// <summary>
        /// ミッションリスト演出の開始設定
        /// </summary>
        public void SetStartOpenQuestResultMissionListAnimation()
        {

            // Runs as a coroutine, so the waits between rows do not block the caller.
            StartCoroutine(SetOpenQuestResultMissionListAnimation());
        }
        /// <summary>
        /// Walks the model list in order and pairs each entry with the row at the same index, so
        /// the rows filled by Initialize are the ones animated here.
        /// </summary>
        private IEnumerator SetOpenQuestResultMissionListAnimation()
        {

            // クエスト結果リストの成否分の返却
            for (var index = 0; index < questResultModel.MissionRewardModelList.Count; index++)
            {
                // ミッション報酬リストのモデル
                QuestResultMissionRewardModel questResultMissionRewardModel = questResultModel.MissionRewardModelList[index];

                // Entries that are not new clears are skipped with no wait, so only new clears add
                // time to the sequence.
                if (!questResultMissionRewardModel.IsNewClear)
                {
                    continue;
                }

                // ミッション報酬リストの設定
                questResultMissionList[index].GetComponent<QuestResultMission>().SetQuestResultMissionAnimationView(true);

                // wait
                yield return new WaitForSeconds(waitTime);

                // se再生
                SingletonMonoBehaviour<SoundManager>.Instance.Play(soundConfig.SeQuestResultMission);
            }

            // wait
            yield return new WaitForSeconds(waitOpenMissionCompleteItemEffectTime);

            // ミッションコンプリートの設定
            QuestResultMissionCompleteModel questResultMissionCompleteModel = questResultModel.MissionCompleteModel;
            // The completion model is read above but used only when the effect model asks for
            // mission complete. Otherwise the sequence moves on to the drop-reward list.
            if (!questResultModel.QuestOutBattleEffectModel.DoMissionComplete)
            {
                // クエスト結果表示
                questResultView.SetStartOpenDropRewardPartsListAnimation();
                yield break;
            }

            // フラグ削除
            AriesSingleton<QuestOutBattleEffectModelRepository>.Instance.DoneMissionCompleteEffect();

            // クエスト結果ミッション報酬の設定
            string text = string.Format(QuestOutBattleDefine.getRewardText, questResultMissionCompleteModel.QuestRewardModel.Name);
            // The reward name is placed into the QuestOutBattleDefine.getRewardText format and
            // passed, with the reward sprite, to the effect view. The view is initialized before
            // OnSetQuestNewOpenEffect opens it.
            effectQuestResultItemMissionComplete.GetComponent<QuestResultEffectView>().Initialize(text, questResultMissionCompleteModel.QuestRewardModel.Sprite);
            effectQuestResultItemMissionComplete.GetComponent<QuestResultEffectView>().OnSetQuestNewOpenEffect();

            // se再生
            SingletonMonoBehaviour<SoundManager>.Instance.Play(soundConfig.SeQuestResultMissionComplete);
        }
    }
}
