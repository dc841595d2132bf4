/*
 * Drives the screen that spends the user's character points to raise a character's level. It keeps
 * a preview level and remaining balance and moves them one level at a time, to the affordable
 * maximum, or back to the current level. It refreshes texts and button states after each change.
 * The cost table is looked up by the level being left. Init must run first, because every other
 * method reads the character, user and table it stores. AddCharacterPoint sends the points spent
 * in the preview to the controller.
 */
using Alice.Model.Character;
using Alice.Model.Mst;
using Alice.Model.User;
using RenvaNix.Core.Extension;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Linq;
using Alice.Controller.Common;
using Alice.EventHandler.Job;
using Aries.Common;
using Alice.AssetBundle.Character;
using Alice.Model;

namespace Alice.View.Job
{
    /// <summary>
    /// 熟練度合成画面表示
    /// </summary>
    public class ExpMergeView : MonoBehaviour
    {
        [Header("ジョブレベル")]
        [SerializeField]
        private Text jobLevelValueText;
        [SerializeField]
        private Text jobLevelMaxValueText;
        [SerializeField]
        private Text afterJobLevelValueText;
        [SerializeField]
        private Text afterJobLevelMaxValueText;
        [SerializeField]
        private Text afterJobLevelText;
        [Header("次のレベルまでの必要熟練度")]
        [SerializeField]
        private Text nextLevelExpValueText;
        [Header("所持熟練度")]
        [SerializeField]
        private Text jobExpValueText;
        [SerializeField]
        private Text afterJobExpValueText;
        [Header("プラスボタン")]
        [SerializeField]
        private Button expPlusButton;
        [SerializeField]
        private Image expPlusButtonImage;
        [SerializeField]
        private GameObject expPlusOffButton;
        [Header("マイナスボタン")]
        [SerializeField]
        private Button expMinusButton;
        [SerializeField]
        private Image expMinusButtonImage;
        [SerializeField]
        private GameObject expMinusOffButton;
        [Header("リセット全振りボタン")]
        [SerializeField]
        private GameObject expAllMergeOffButton;
        [SerializeField]
        private GameObject expResetOffButton;
        [Header("合成OKボタン")]
        [SerializeField]
        private GameObject expMergeOnButton;
        [SerializeField]
        private GameObject expMergeOffButton;

        //画像格納用
        private CharacterModel characterModel;
        /// <summary>
        /// Level-up cost table. The entry whose Level equals a given level holds the points needed
        /// to go from that level to the next.
        /// </summary>
        private IEnumerable<CharacterLevelUpExpMstModel> characterLevelUpExpMstModelItr;
        private UserModel userModel;
        //計算用データ格納
        [Header("ダミー設定値")]
        private int afterLevel = 0;
        private int afterCharacterPoint = 0;
        private int nextCharacterPoint = 0;

        /// <summary>
        ///キャラクター選択画面：初期化
        /// </summary>
        /// <param name="characterModel">キャラクター情報</param>
        public void Init(CharacterModel characterModel)
        {
            this.characterModel = characterModel;
            this.characterLevelUpExpMstModelItr = AriesSingleton<CharacterLevelUpExpMstModelRepository>.Instance.GetAll();
            this.userModel = AriesSingleton<UserModelRepository>.Instance.GetOwn();
            //計算用データ取得
            jobLevelValueText.text = characterModel.Level.ToString("#,0");
            jobLevelMaxValueText.text = characterModel.MaxLevel.ToString("#,0");
            afterJobLevelMaxValueText.text = characterModel.MaxLevel.ToString("#,0");
            // The current balance is written once here. The preview balance is written by the
            // other methods.
            jobExpValueText.text = userModel.CharacterPoint.ToString("#,0");
            //キャラLMAXボタン処理
            if (characterModel.Level == characterModel.MaxLevel)
            {
                expAllMergeOffButton.SetActive(true);
                expResetOffButton.SetActive(true);
            }
            else
            {
                expAllMergeOffButton.SetActive(false);
                expResetOffButton.SetActive(false);
            }

            //各ViewをCharacterModel情報初期化
            this.OnReSetJobMergeView();
        }

        /// <summary>
        /// ボタンInteractbleOFF処理
        /// </summary>
        public void AddCharacterPoint()
        {
            // Shows the disabled merge button immediately, before the event is dispatched.
            expMergeOffButton.SetActive(true);
            // The amount sent is the points spent in the preview. A balance of 250 with 30 left
            // after previewing sends 220.
            ExecuteEvents.Execute<IJobMergeEventHandler>(Controller.Common.BaseController.Instance.gameObject, null, (controller, edata) => controller.OnAddCharacterPoint(
                this.characterModel.CharacterMstId,
                this.userModel.CharacterPoint - this.afterCharacterPoint
            ));

        }

        /// <summary>
        /// 確認用
        /// </summary>
        /// <param name="isJobExpPlus"></param>
        public void OnSetJobMergeConfirmView(bool isJobExpPlus)
        {
            // Raising spends the cost of the level being left and then increments. Lowering
            // decrements first, so the refund is the cost of the level returned to. With level 5
            // costing 100 and a balance of 250, plus gives level 6 and 150, and minus then
            // restores level 5 and 250.
            if (isJobExpPlus)
            {
                afterCharacterPoint -= characterLevelUpExpMstModelItr.FirstOrDefault(x => x.Level == afterLevel).LevelUpExp;
                afterLevel++;
            }
            else
            {
                afterLevel--;
                afterCharacterPoint += characterLevelUpExpMstModelItr.FirstOrDefault(x => x.Level == afterLevel).LevelUpExp;
            }

            // Below the maximum, the next cost is read for the new afterLevel. At the maximum
            // there is no next step, so the cost becomes 0 and the text shows a dash.
            if (afterLevel < characterModel.MaxLevel)
            {
                this.nextCharacterPoint = characterLevelUpExpMstModelItr.FirstOrDefault(x => x.Level == afterLevel).LevelUpExp;
                nextLevelExpValueText.text = nextCharacterPoint.ToString("#,0");
            }
            else
            {
                this.nextCharacterPoint = 0;
                nextLevelExpValueText.text = "-";
            }

            afterJobExpValueText.text = afterCharacterPoint.ToString("#,0");
            afterJobLevelValueText.text = afterLevel.ToString("#,0");

            SetCheckJobMergeView();
        }

        public void SetCheckJobMergeView()
        {
            //Plus,Minus処理
            if (afterLevel >= characterModel.MaxLevel || afterCharacterPoint < nextCharacterPoint)
            {
                expPlusButton.gameObject.SetActive(false);
                expPlusOffButton.SetActive(true);
            }
            else
            {
                expPlusButton.gameObject.SetActive(true);
                expPlusOffButton.SetActive(false);
            }

            // Minus is disabled once the preview is back at the current level, so the preview
            // cannot go below it.
            if (afterLevel <= characterModel.Level)
            {
                Debug.Log("expMinusFalse");
                expMinusButton.gameObject.SetActive(false);
                expMinusOffButton.SetActive(true);
            }
            else
            {
                expMinusButton.gameObject.SetActive(true);
                expMinusOffButton.SetActive(false);
            }

            //合成OKボタン用
            expMergeOnButton.SetActive(afterLevel > characterModel.Level);
            // The on and off merge buttons are always opposites. Merging is offered only while the
            // preview is above the current level.
            expMergeOffButton.SetActive(afterLevel <= characterModel.Level);

            //合成後熟練度関係
            if (afterLevel == characterModel.Level)
            {
                // With no change previewed, the after texts are blanked and the after labels
                // hidden. This also clears values left from an earlier preview.
                afterJobExpValueText.text = "";
                afterJobLevelValueText.text = "";
                afterJobLevelMaxValueText.gameObject.SetActive(false);
                afterJobLevelText.gameObject.SetActive(false);
            }
            else
            {
                afterJobLevelMaxValueText.gameObject.SetActive(true);
                afterJobLevelText.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// 全振り
        /// </summary>
        public void OnAllSetJobMergeConfirmView()
        {
            // Starts again from the current level and full balance, so repeated presses give the
            // same result.
            this.afterLevel = this.characterModel.Level;
            this.afterCharacterPoint = this.userModel.CharacterPoint;

            // Walks the costs in level order from the current level, paying for each level while
            // the balance stays non-negative and the maximum is not reached. Example: level 3,
            // maximum 5, 250 points, with costs of 100 at level 3 and 120 at level 4, ends at
            // level 5 with 30 points left.
            this.characterLevelUpExpMstModelItr.OrderBy(x => x.Level).SkipWhile(x => x.Level < this.characterModel.Level).ForEach(x =>
            {
                if (this.afterCharacterPoint - x.LevelUpExp < 0 || this.afterLevel == this.characterModel.MaxLevel)
                {
                    return true;
                }

                this.afterCharacterPoint -= x.LevelUpExp;
                this.afterLevel++;
                return false;
            });

            this.afterJobExpValueText.text = this.afterCharacterPoint.ToString("#,0");
            this.afterJobLevelValueText.text = this.afterLevel.ToString("#,0");

            // Uses the same next-cost rule as a single step: a table lookup below the maximum, and
            // 0 with a dash at the maximum.
            if (this.afterLevel < this.characterModel.MaxLevel)
            {
                this.nextCharacterPoint = this.characterLevelUpExpMstModelItr.FirstOrDefault(x => x.Level == this.afterLevel).LevelUpExp;
                this.nextLevelExpValueText.text = this.nextCharacterPoint.ToString("#,0");
            }
            else
            {
                this.nextCharacterPoint = 0;
                this.nextLevelExpValueText.text = "-";
            }

            this.SetCheckJobMergeView();
        }



        /// <summary>
        /// 全取消(リセット)
        /// </summary>
        public void OnReSetJobMergeView()
        {
            // Resets the preview to the current level and balance. SetCheckJobMergeView then
            // blanks the after texts, because no change is previewed.
            this.afterLevel = this.characterModel.Level;
            this.afterCharacterPoint = this.userModel.CharacterPoint;

            if (this.afterLevel < this.characterModel.MaxLevel)
            {
                this.nextCharacterPoint = this.characterLevelUpExpMstModelItr.FirstOrDefault(x => x.Level == this.afterLevel).LevelUpExp;
                this.nextLevelExpValueText.text = this.nextCharacterPoint.ToString("#,0");
            }
            else
            {
                this.nextCharacterPoint = 0;
                this.nextLevelExpValueText.text = "-";
            }

            this.SetCheckJobMergeView();
        }
    }
}
