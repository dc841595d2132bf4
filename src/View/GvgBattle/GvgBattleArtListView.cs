/*
 * Shows the art card buttons for a guild battle. ArtListRefresh destroys the current buttons and
 * fetches the art list; the fetch callback builds one button for each model in the user art
 * repository and sets each button's state from the summon flags. UpdateArtCardStatus restates the
 * existing buttons, matching them by art master id. Init must run first because building and skill
 * refresh both use the UI manager, and isEnd stops any further fetch.
 */
using System.Collections.Generic;
using System.Linq;
using Alice.Manager.GvgBattle;
using Alice.Model.GvgBattle;
using Alice.Net.Http.GvgBattle;
using DG.Tweening;
using UnityEngine;
using RenvaNix.Core.Extension;

namespace Alice.View.GvgBattle
{
    /// <summary>
    /// ギルバトのMenu権作戦Cardの表示
    /// </summary>
    public class GvgBattleArtListView : Common.ArtListViewBase
    {
        #region constructor

        /// <summary>
        /// Holds the buttons built by the last fetch. UpdateArtCardStatus and ClosePopup act only
        /// on these, and ResetList destroys and clears them.
        /// </summary>
        private List<GvgBattleShowConfirmArtButton> artCardList = new List<GvgBattleShowConfirmArtButton>();

        #endregion //constructor

        #region property

        [SerializeField]
        private RectTransform artButtonGroup;
        [SerializeField]
        private GameObject artButtonPrefab;
        [SerializeField]
        private GameObject noArt;
        GvgBattleUiManager uiManager;
        [System.NonSerialized]
        public bool isEnd;
        /// <summary>
        /// Set on each fetch: true when the response carries use info that marks an art as already
        /// used.
        /// </summary>
        private bool isOwnSummoned;
        /// <summary>
        /// Holds the last artBlock passed to UpdateArtCardStatus; buttons built later take this
        /// value too.
        /// </summary>
        private bool isNowOnSummon;
        #endregion //property

        #region public methods

        public void Init(GvgBattleUiManager uiManager)
        {
            this.uiManager = uiManager;
        }

        public void ArtListRefresh()
        {
            ResetList();
            GetArtData();
        }
        public void SkillListRefresh()
        {
            uiManager.DeckAllRefresh();
        }

        /// <summary>
        /// Buttons are added only in the callback, so the list stays empty until the response
        /// arrives; the base controller's error popup is passed as the failure handler.
        /// </summary>
        private void GetArtData()
        {
            if (isEnd) return;
            GvgBattleApi.GetArtList(res =>
            {
                isOwnSummoned = res.useArtInfo != null && res.useArtInfo.isArtAlreadyUse;
                // The empty-state object follows the response's userArt array, while the buttons
                // are built from the repository.
                noArt.SetActive(res.userArt == null || res.userArt.Length == 0);
                var model = GvgBattleUserArtModelRepository.Instance.FindAll();
                model.ForEach(x =>
                                  {
                                      GameObject buttonObj = Instantiate(artButtonPrefab, Vector3.zero, Quaternion.identity);
                                      buttonObj.transform.SetParent(artButtonGroup, false);
                                      GvgBattleShowConfirmArtButton artButton = buttonObj.GetComponent<GvgBattleShowConfirmArtButton>();
                                      artButton.Init(x.artMstId, uiManager.GetDeckArtAsset(x.cardMstId),x.useSp.ToString());
                                      artButton.SetArtButton(isNowOnSummon,isOwnSummoned,x.isGuildAlreadyUsed);
                                      artCardList.Add(artButton);
                                  });
            }, Controller.Common.BaseController.Instance.OnShowErrorPopup);
        }
        /// <summary>
        /// artBlock is stored even when no refresh happens, so later builds use it. Repository
        /// entries that have no matching button are logged and skipped.
        /// </summary>
        public override void UpdateArtCardStatus(bool artBlock, bool isRefresh)
        {
            if (isEnd) return;
            isNowOnSummon = artBlock;
            // With isRefresh, the own-summon flag is reloaded from the server before the buttons
            // are restated; without it, the flag from the last fetch is reused.
            if (isRefresh)
            {
                GvgBattleApi.GetArtList(res =>
                {
                    isOwnSummoned = res.useArtInfo != null && res.useArtInfo.isArtAlreadyUse;
                    var model = GvgBattleUserArtModelRepository.Instance.FindAll();
                    model.ForEach(x =>
                                      {
                                          var target = artCardList.FirstOrDefault(y => y.ArtMstId == x.artMstId);
                                          if (target == null)
                                          {
                                              Debug.Log("ArtList doesn't contains artMstId ".WithColor("red") +
                                                        x.artMstId);
                                              return;
                                          }
                                          target.SetArtButton(isNowOnSummon,isOwnSummoned, x.isGuildAlreadyUsed);
                                      });
                }, Controller.Common.BaseController.Instance.OnShowErrorPopup);
            }
            else
            {
                var model = GvgBattleUserArtModelRepository.Instance.FindAll();
                model.ForEach(x =>
                                  {
                                      var target = artCardList.FirstOrDefault(y => y.ArtMstId == x.artMstId);
                                      if (target == null)
                                      {
                                          Debug.Log("ArtList doesn't contains artMstId ".WithColor("red") +
                                                    x.artMstId);
                                          return;
                                      }
                                      target.SetArtButton(isNowOnSummon,isOwnSummoned,x.isGuildAlreadyUsed);
                                  });
            }
        }
        public void ClosePopup()
        {
            artCardList.ForEach(x =>
            {
                x.Close();
            }
            );
        }
        #endregion //public methods

        #region private methods

        /// <summary>
        /// Destroy takes effect at the end of the frame, but the list is cleared now so later calls
        /// never reach a dying button. The group also slides back to x = 0 over 0.1 s.
        /// </summary>
        private void ResetList()
        {
            artCardList.ForEach(x => { Destroy(x.gameObject); });
            artCardList.Clear();
            artButtonGroup.DOAnchorPosX(0f,0.1f).SetEase(Ease.InOutQuint);
        }
        #endregion //private methods
    }
}
