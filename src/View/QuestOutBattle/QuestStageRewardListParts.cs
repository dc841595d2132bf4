/*
 * Shows reward stamps in two settings. For a quest result, InitializeForQuestResult creates one
 * stamp per stage round reward and marks the ones already held. AnimationForQuestResult then walks
 * the stamps by the same index, firing a trigger and a sound for each reward gained this time, and
 * it can move the scrollbar. AnimationForQuestResult depends on the model and stamp list that
 * InitializeForQuestResult sets, so that call must come first. For the stage round reward popup,
 * each cell shows one row of Count stamps chosen by row index and marks their state.
 */
using Alice.Config;
using Alice.Model.QuestOutBattle;
using Alice.View.MyPage;
using Aries.Common;
using EnhancedUI.EnhancedScroller;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Config;
using RenvaNix.Core.Common;
using RenvaNix.Manager.Sound;

namespace Alice.View.QuestOutBattle
{
    public class QuestStageRewardListParts : EnhancedScrollerCellView
    {
        /// <summary>
        /// Beyond this many rewards, the result list is long enough for the scrollbar to be moved.
        /// </summary>
        private const int ListCount = 20;
        /// <summary>
        /// Stamps per popup row; a row's first reward index is dataIndex * Count.
        /// </summary>
        public const int Count = 5;
        
        [SerializeField]
        private List<StampPartsView> stampPartsViewList;
        [SerializeField]
        private LayoutElement layoutElement;
        [SerializeField]
        private GameObject stageRoundRewardPartsPrefab;
        [SerializeField]
        private Scrollbar stageRewardScrollBar;

        private QuestResultModel questResultModel;

        private ICommonSeConfig commonSeSoundConfig;

        public void InitializeForQuestResult(QuestResultModel questResultModel)
        {
            this.questResultModel = questResultModel;
            // Only the references are cleared; each reward then gets a fresh stamp, so list
            // positions match reward positions.
            stampPartsViewList.Clear();

            foreach (var model in questResultModel.StageRoundRewardModelList)
            {
                var go = Instantiate(stageRoundRewardPartsPrefab, Vector3.zero, Quaternion.identity);
                // Passing false keeps the prefab's local position and scale under this row.
                go.transform.SetParent(transform, false);
                var stampPartsView = go.GetComponent<StampPartsView>();
                stampPartsViewList.Add(stampPartsView);
                stampPartsView.Init(model.Type, model.ObjectId, model.Num);
                stampPartsView.Instantiate();

                //既に獲得済みの報酬ならアニメーションを表示しない
                if (model.IsGetReward(this.questResultModel.QuestResultDataModel.RewardCountAfter))
                {
                    stampPartsView.GetComponent<Animator>().SetTrigger("AlreadyTrigger");
                }
            }
        }

        //報酬獲得リストのアニメーション表示
        public void AnimationForQuestResult()
        {
            // The sound config is resolved on each call, before the loop plays any sound.
            commonSeSoundConfig = DefaultContainer.Resolve<ICommonSeConfig>();

            for (int i = 0; i < questResultModel.StageRoundRewardModelList.Count; i++)
            {
                var model = questResultModel.StageRoundRewardModelList[i];
                // Relies on stampPartsViewList having the same order and length as the reward
                // list, as InitializeForQuestResult builds it.
                var stampPartsView = stampPartsViewList[i];

                //現在獲得した報酬ならアニメーションを再生する
                if (model.IsNowGetReward(questResultModel.QuestResultDataModel.RewardCountAfter))
                {
                    stampPartsView.GetComponent<Animator>().SetTrigger("NowTrigger");
                    
                    // Plays once per reward gained this time, so several new rewards give several
                    // sounds.
                    SingletonMonoBehaviour<SoundManager>.Instance.Play(commonSeSoundConfig.SeLoginBonus, false);

                    // リストの数が20個より多い場合に、スクロールバーを設定する
                    if (questResultModel.StageRoundRewardModelList.Count > ListCount
                        && (float)questResultModel.QuestResultDataModel.RewardCountAfter / questResultModel.StageRoundRewardModelList.Count > 0.4f)
                    {
                        // Past 40 percent progress in a list of more than 20 rewards, the
                        // scrollbar follows progress. For example, 30 rewards with 18 gained gives
                        // 18 / 30 = 0.6, so the value becomes 0.9 - 0.6 = 0.3.
                        stageRewardScrollBar.value = 0.9f - ((float)questResultModel.QuestResultDataModel.RewardCountAfter / questResultModel.StageRoundRewardModelList.Count);
                    }
                }
                //既に獲得済みの報酬ならアニメーションを表示しない
                else if (model.IsGetReward(questResultModel.QuestResultDataModel.RewardCountAfter))
                {
                    stampPartsView.GetComponent<Animator>().SetTrigger("AlreadyTrigger");
                }
            }
        }

        public void InitializeForStageRoundRewardPopup(QuestStageRewardModel questStageRewardModel, int dataIndex)
        {
            for (int i = 0; i < stampPartsViewList.Count(); i++)
            {
                // With dataIndex 2, slot 3 shows reward 13. In a list of 12 rewards, row 2 fills
                // slots 0 and 1 with rewards 10 and 11 and hides the other slots.
                int index = i + dataIndex * Count;

                // はみ出しでるスタンプを非表示
                if (index >= questStageRewardModel.StampRewardModelList.Count)
                {
                    HideFrame(stampPartsViewList[i]);
                    continue;
                }

                var model = questStageRewardModel.StampRewardModelList.ElementAt(index);
                var stampPartsView = stampPartsViewList[i];
                stampPartsView.Init(model.ObjectType, model.ObjectId, model.Num);
                // For a stage that is not complete, stamps start unfaded, the next reward gets the
                // standby frame and rewards already gained are faded. A completed stage fades
                // every stamp in the row.
                stampPartsView.Instantiate();

                //クエストを未達成の場合
                if (!questStageRewardModel.CompleteStatus)
                {
                    //必要なクエスト回数以下なら獲得出来ていない報酬の表示はオリジナルにする
                    stampPartsView.SetFadeImage(false);

                    //次に完了時に獲得出来る報酬か
                    if (model.QuestStageRewardMstId == questStageRewardModel.StampNextRewardModel.QuestStageRewardMstId)
                    {
                        // The next-reward check comes before GetStatus, so that reward gets the
                        // standby frame instead of the fade.
                        stampPartsView.SetStambyFrameImage(true);
                    }
                    //今回の完了時に獲得できた報酬
                    else if (model.GetStatus)
                    {
                        stampPartsView.SetFadeImage(true);
                    }
                }
                //クエストを完了している場合
                else
                {
                    //次に獲得出来る報酬も既に獲得している報酬もフェードする
                    stampPartsView.SetFadeImage(true);
                }
            }
        }

        public float CheckObjectHeight()
        {
            return layoutElement.preferredHeight;
        }

        /// <summary>
        /// Hides a stamp by turning off each direct child and the stamp's own Image, so the view
        /// must carry an Image component.
        /// </summary>
        public void HideFrame(StampPartsView view)
        {
            foreach (Transform child in view.transform)
            {
                child.gameObject.SetActive(false);
            }
            view.GetComponent<Image>().enabled = false;
        }
    }
}
