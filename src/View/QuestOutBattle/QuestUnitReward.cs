/*
 * Lays out the reward section of the quest standby screen. It covers drop rewards in a fixed row
 * of slots, a first-clear reward and a join reward, and the last two have empty and completed
 * states. Initialize takes the standby model and runs four setters in turn. Each setter reads its
 * own part of the model, sets the visibility of its views, and then fills ObjectPartView
 * components with a type, an id and a count. Start applies a default reset only while
 * isInitialized is still false.
 */
using System.Collections.Generic;
using UnityEngine;
using Alice.Model.QuestOutBattle;
using Alice.View.Common;
using Alice.Config.QuestMenu;

namespace Alice.View.QuestOutBattle
{
    public class QuestUnitReward : MonoBehaviour
    {
        /// <summary>
        /// A fixed pool of slots reused for drop rewards. The number of rewards shown is capped at
        /// the pool's length.
        /// </summary>
        [SerializeField, Header("ドロップ報酬画像リスト")]
        private GameObject[] dropRewardItem;

        [SerializeField] private GameObject dropRewardItemContent;

        [SerializeField,Header("クエスト参加報酬")]
        private GameObject stageRoundRewardItem;

        [SerializeField] private GameObject stageRoundRewardDetailButton;

        [SerializeField] private GameObject stageRoundRewardNextItem;

        [SerializeField] private GameObject stageRoundNothingItem;

        [SerializeField] private GameObject stageRoundRoundCompleteImage;

        [SerializeField] private GameObject stageRoundRoundFrame002Image;

        [SerializeField] private GameObject cautionStatementTextContents;

        [Header("初回クリア報酬")]
        [SerializeField] private GameObject stageClearRewardItem;

        [SerializeField] private GameObject questStandbyCompleteImage;

        [SerializeField] private GameObject stageClearNothingItem;

        [SerializeField] private GameObject questStandbyListFrame002Image;

        private bool isInitialized;

        /// <summary>
        /// Start can run after Initialize; it then skips this reset so the nothing views and complete
        /// images that Initialize turned on stay shown.
        /// </summary>
        private void Start()
        {
            if (isInitialized)
            {
                return;
            }
            stageRoundNothingItem.SetActive(false);
            stageClearNothingItem.SetActive(false);
            questStandbyCompleteImage.SetActive(false);
            stageRoundRoundCompleteImage.SetActive(false);
            cautionStatementTextContents.SetActive(false);
        }

        /// <summary>
        /// The four setters write to separate sets of objects, so the order in which they are
        /// called does not change the result.
        /// </summary>
        public void Initialize(QuestUnitStandByModel questUnitStandByModel)
        {
            isInitialized = true;
            //ドロップ報酬の画像を設定
            this.CreateDropReward(questUnitStandByModel.QuestDropRewardModelList);

            //初回クリア報酬ビューの初期化
            this.SetQuestFirstClearRewardView(questUnitStandByModel.QuestFirstClearRewardModel, questUnitStandByModel.QuestStartType);

            //参加報酬ビューの初期化
            this.SetQuestJoinRewardView(questUnitStandByModel.QuestJoinRewardModel);

            //参戦の場合は注意書きを表示
            this.SetQuestJoinBattleCautionTextView(questUnitStandByModel.QuestStartType);
        }

        /// <summary>
        /// 報酬ビュー表示設定
        /// </summary>
        public void SetQuestJoinRewardView(QuestJoinRewardModel questJoinRewardModel)
        {
            // Everything is hidden first, so each branch turns on only what it needs. The result
            // therefore does not depend on what an earlier call showed.
            stageRoundRewardItem.SetActive(false);
            stageRoundRewardNextItem.SetActive(false);
            stageRoundNothingItem.SetActive(false);
            stageRoundRoundFrame002Image.SetActive(false);
            stageRoundRewardDetailButton.SetActive(false);
            stageRoundRoundCompleteImage.SetActive(false);

            // Completion takes precedence over Exists. A completed model shows the complete image
            // and the detail button with no reward item, even when Exists is also true.
            if (questJoinRewardModel.IsComplete)
            {
                Debug.Log("最後の報酬を獲得済み");
                //最後の報酬を獲得していれば、全完了画像フレーム
                stageRoundRoundCompleteImage.SetActive(true);
                stageRoundRoundFrame002Image.SetActive(false);
                stageRoundRewardNextItem.SetActive(false);
                stageRoundRewardDetailButton.SetActive(true);
                return;
            }

            // Reached only when the reward is not complete. The detail button stays hidden in this
            // branch.
            if (!questJoinRewardModel.Exists)
            {
                Debug.Log("報酬なし");
                //報酬なければ報酬がありませんのビュー
                stageRoundNothingItem.SetActive(true);
                return;
            }

            //その他の場合は、プレイヤーが獲得した報酬を表示する
            stageRoundRewardItem.SetActive(true);
            stageRoundRewardDetailButton.SetActive(true);
            stageRoundRewardNextItem.SetActive(true);

            // The join reward passes the model's Num as the count, whereas drop rewards always
            // pass 1.
            stageRoundRewardItem.GetComponent<ObjectPartView>().SetData(
                questJoinRewardModel.ObjectType,
                questJoinRewardModel.ObjectId,
                questJoinRewardModel.Num);

            // Every reward slot in this class uses the same pair of calls, SetData and then
            // Instantiate at size S.
            stageRoundRewardItem.GetComponent<ObjectPartView>().Instantiate(
                ObjectPartView.ObjectImageSize.S
            );
        }

        //ドロップ報酬の画像を設定
        private void CreateDropReward(List<QuestDropRewardModel> questDropRewardModelList) 
        {
            // i counts the filled slots and carries over into the hiding loop below.
            var i = 0;
            // Extra rewards beyond the slot count are dropped, and unused slots are hidden.
            // Example: 5 rewards and 3 slots show the first 3.
            foreach (var questDropRewardModel in questDropRewardModelList) 
            {
                if (i >= dropRewardItem.Length) 
                {
                    break;
                }

                dropRewardItem[i].SetActive(true);

                // The count is always passed as 1 for drop rewards.
                dropRewardItem[i].GetComponent<ObjectPartView>().SetData(
                    questDropRewardModel.ObjectType,
                    questDropRewardModel.ObjectId,
                    1);

                dropRewardItem[i].GetComponent<ObjectPartView>().Instantiate(
                    ObjectPartView.ObjectImageSize.S
                );

                i++;
            }

            // Continues from the first unused slot and hides the rest. For example, 2 rewards in 4
            // slots leave slots 2 and 3 hidden, and an empty list hides every slot.
            for (; i < dropRewardItem.Length; i++)
            {
                dropRewardItem[i].SetActive(false);
            }
        }

        /// <summary>
        /// 初回クリア報酬ビュー表示設定
        /// </summary>
        public void SetQuestFirstClearRewardView(QuestFirstClearRewardModel questFirstClearRewardModel,
            QuestStartType questStartType)
        {
            // A JoinBattle start ignores the first-clear model entirely and shows the nothing
            // view.
            if (questStartType == QuestStartType.JoinBattle)
            {
                stageClearRewardItem.SetActive(false);
                stageClearNothingItem.SetActive(true);
                questStandbyListFrame002Image.SetActive(false);
                questStandbyCompleteImage.SetActive(false);
                return;
            }

            if (questFirstClearRewardModel.Exists)
            {
                stageClearRewardItem.SetActive(true);
                stageClearNothingItem.SetActive(false);

                // A reward already received is drawn blacked out with the complete image. The
                // frame image is hidden in both branches.
                if (questFirstClearRewardModel.HasGotReward)
                {
                    stageClearRewardItem.GetComponent<ObjectPartView>().SetCharacterObjectBlackImage(true);
                    questStandbyCompleteImage.SetActive(true);
                    questStandbyListFrame002Image.SetActive(false);
                }
                else
                {
                    questStandbyCompleteImage.SetActive(false);
                    stageClearRewardItem.GetComponent<ObjectPartView>().SetCharacterObjectBlackImage(false);
                    questStandbyListFrame002Image.SetActive(false);
                }

                stageClearRewardItem.GetComponent<ObjectPartView>().SetData(
                    questFirstClearRewardModel.ObjectType,
                    questFirstClearRewardModel.ObjectId,
                    questFirstClearRewardModel.Num);
                
                stageClearRewardItem.GetComponent<ObjectPartView>().Instantiate(
                    ObjectPartView.ObjectImageSize.S
                );
            }
            else
            {
                stageClearRewardItem.SetActive(false);
                questStandbyCompleteImage.SetActive(false);
                stageClearNothingItem.SetActive(true);
                questStandbyListFrame002Image.SetActive(false);
            }
        }

        /// <summary>
        /// 参戦時の報酬ビューテキスト設定
        /// </summary>
        public void SetQuestJoinBattleCautionTextView(QuestStartType questStartType) 
        {
            // Returns silently when the caution object is not assigned. Otherwise the object is
            // shown only for JoinBattle, and any other start type hides it.
            if (cautionStatementTextContents == null)
            {
                return;
            }

            cautionStatementTextContents.SetActive(questStartType == QuestStartType.JoinBattle);
        }
    }
}
