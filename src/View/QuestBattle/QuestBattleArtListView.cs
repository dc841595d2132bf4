/*
 * Builds and updates the quest battle art button list. ArtListRefresh destroys the current
 * buttons, scrolls the group back to x 0 and requests the art list from the server. The callback
 * stores whether the player already used a summon art, shows the placeholder when the response
 * holds no arts, and creates one button per model in QuestBattleUserArtModelRepository.
 * UpdateArtCardStatus later restyles those buttons, matched by artMstId. Init must run first,
 * since deck refresh and button art assets come from the stored manager.
 */
using Alice.EventHandler.QuestBattle;
using Aries.Http;
using Alice.Model.Common;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Alice.Controller.QuestBattle;
using Alice.Model.QuestBattle;
using Alice.Manager.QuestBattle;

using Alice.Net.Http.QuestBattle;
using Alice.View.Common;
using Aries.Common;
using DG.Tweening;
using UnityEngine.UI;
using RenvaNix.Core.Extension;
using Alice.Model.Card;
using Alice.Controller.Common;
using RenvaNix.Core.Observable;

namespace Alice.View.QuestBattle
{
    /// <summary>
    /// QuestBattleのArt切り替え時のリストの処理
    /// </summary>
    public class QuestBattleArtListView : ArtListViewBase
    {
        [SerializeField]
        private RectTransform artButtonGroup;
        [SerializeField]
        private GameObject artButtonPrefab;
        [SerializeField]
        private GameObject noArt;
        /// <summary>
        /// Set only by Init, which must run before SkillListRefresh or the art list callback use
        /// it.
        /// </summary>
        private QuestBattleUiManager uiManager;
        [SerializeField]
        private GameObject artBlock;

        /// <summary>
        /// Last value passed to UpdateArtCardStatus; GetArtData also hands it to each new button,
        /// so buttons built while it is true get it from the start.
        /// </summary>
        private bool isNowOnSummon;

        public GameObject ArtBlock
        {
            get { return this.artBlock; }
        }

        /// <summary>
        /// Buttons created by GetArtData; ResetList destroys them and UpdateArtCardStatus finds
        /// them here by ArtMstId.
        /// </summary>
        private List<QuestBattleShowConfirmArtButton> artCardList = new List<QuestBattleShowConfirmArtButton>();

        /// <summary>
        /// True only when the latest response has useArtInfo with isArtAlreadyUse set; a missing
        /// useArtInfo counts as not used.
        /// </summary>
        private bool isOwnSummoned;

        public void Init(QuestBattleUiManager uiManager)
        {
            this.uiManager = uiManager;
        }

        /// <summary>
        /// 初めてスキルリストを開く時にひらく
        /// </summary>
        public void ArtListRefresh()
        {
            ResetList();
            GetArtData();
        }

        /// <summary>
        /// スキルカードのブロックが外されたことを受けてスキルリストを再描画する。
        /// </summary>
        public void SkillListRefresh()
        {
            uiManager.DeckAllRefresh();
        }

        /// <summary>
        /// リストを初期化
        /// </summary>
        void ResetList()
        {
            // Unity destroys the objects at the end of the frame, and the list is cleared right
            // after so later lookups never match a destroyed button.
            artCardList.ForEach(x =>
            {
                Destroy(x.gameObject);
            });
            artCardList.Clear();

            // Tweens the group's anchored x back to 0 over 0.1 seconds so a rebuilt list starts at
            // its first button.
            artButtonGroup.DOAnchorPosX(0f, 0.1f).SetEase(Ease.InOutQuint);
        }

        /// <summary>
        /// 技カードリストを取得
        /// </summary>
        private void GetArtData()
        {
            // Asynchronous: buttons appear only when the response arrives, and a failed request
            // goes to the shared error popup instead.
            QuestBattleApi.GetArtList(_res =>
            {
                isOwnSummoned = _res.useArtInfo != null && _res.useArtInfo.isArtAlreadyUse;

                //アーテファクトが1枚でもあるか
                noArt.SetActive(_res.userArt == null || _res.userArt.Length == 0);

                IEnumerable<QuestBattleUserArtModel> artModel = AriesSingleton<QuestBattleUserArtModelRepository>.Instance.FindAll();

                artModel.ForEach(x =>
                {
                    //技カードボタン生成
                    GameObject artButtonObj = Instantiate(artButtonPrefab, Vector3.zero, Quaternion.identity);
                    artButtonObj.transform.SetParent(artButtonGroup, false);

                    //カード設定
                    QuestBattleShowConfirmArtButton artButton = artButtonObj.GetComponent<QuestBattleShowConfirmArtButton>();
                    artButton.Init(x.artMstId, uiManager.GetDeckArtAsset(x.cardMstId), x.useSp.ToString());
                    artButton.SetArtButton(isNowOnSummon, isOwnSummoned, x.isGuildAlreadyUsed);
                    this.artCardList.Add(artButton);
                });
            }, BaseController.Instance.OnShowErrorPopup);
        }

        /// <summary>
        ///  召喚技をブロックする
        /// </summary>
        public override void UpdateArtCardStatus(bool artBlock, bool isRefresh)
        {
            // The artBlock parameter hides the artBlock field here; it only updates the summon
            // flag, which takes effect at once even when the buttons wait for a fresh response.
            this.isNowOnSummon = artBlock;

            //画面全体を更新する時（戦闘開始時などの、経過時間が変わる時に呼び出し）
            if (isRefresh == true)
            {
                QuestBattleApi.GetArtList(_res =>
                {
                    this.isOwnSummoned = _res.useArtInfo != null && _res.useArtInfo.isArtAlreadyUse;

                    IEnumerable<QuestBattleUserArtModel> artModel = AriesSingleton<QuestBattleUserArtModelRepository>.Instance.FindAll();

                    artModel.ForEach(x =>
                    {
                        // FirstOrDefault takes the first button with that id; a model with no
                        // button is logged in red and skipped, and buttons with no model keep
                        // their old state.
                        QuestBattleShowConfirmArtButton artButton = artCardList.FirstOrDefault(y => y.ArtMstId == x.artMstId);
                        //見つからなければ ER124
                        if (artButton == null)
                        {
                            Debug.Log("ArtList doesn't contains artMstId ".WithColor("red") + x.artMstId);
                            return;
                        }

                        artButton.SetArtButton(this.isNowOnSummon, this.isOwnSummoned, x.isGuildAlreadyUsed);
                    });
                }, BaseController.Instance.OnShowErrorPopup);
                // Returns so the repository pass below does not run before the response arrives.
                return;
            }

            IEnumerable<QuestBattleUserArtModel> artModels = AriesSingleton<QuestBattleUserArtModelRepository>.Instance.FindAll();

            artModels.ForEach(x =>
            {
                QuestBattleShowConfirmArtButton artButton = artCardList.FirstOrDefault(y => y.ArtMstId == x.artMstId);
                //見つからなければ ER124
                if (artButton == null)
                {
                    Debug.Log("ArtList doesn't contains artMstId ".WithColor("red") + x.artMstId);
                    return;
                }

                artButton.SetArtButton(this.isNowOnSummon, this.isOwnSummoned, x.isGuildAlreadyUsed);
            });
        }

        public void ClosePopup()
        {
            artCardList.ForEach(x =>
            {
                x.Close();
            });
        }
    }
}
