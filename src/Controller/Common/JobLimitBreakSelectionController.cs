/*
 * Builds the job limit-break selection screen. On start it requests the character and item lists,
 * waits until both callbacks have filled their fields, and then lays out one grid entry per
 * character, with limit-breakable ones first and the rest greyed below. Clicking an entry picks an
 * error, confirm or OK popup based on held limit-break items and master data. Confirming runs
 * LimitBreakAsync, which calls the limit-break API, plays the popup animation and then the effect
 * animation, shows the result view, and rebuilds the whole grid from the refreshed repositories.
 * API callbacks replace the model fields, and the deferred LINQ queries built on them read those
 * fields lazily.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Alice.Controller.Deck;
using Alice.EventHandler.Character;
using Alice.EventHandler.Job;
using Alice.Model.Character;
using Alice.Model.Item;
using Alice.Model.Mst;
using Alice.Net.Http.Character;
using Alice.Net.Http.Item;
using Alice.View;
using Alice.View.Card;
using Alice.View.Common;
using Alice.View.Common.Popup;
using Alice.View.Deck;
using Alice.View.Job;
using Aries.Common;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Common;
using RenvaNix.Core.Extension;
using RenvaNix.Core.Local;
using RenvaNix.Manager.Sound;

namespace Alice.Controller.Common
{
    /// <summary>
    /// 職業限界突破選択コントローラ。
    /// </summary>
    public class JobLimitBreakSelectionController : BaseController,
        IJobLimitBreakSelectionEventHandler,
        ITransitionInitialize,
        ICharacterPartsClickEventHandler
    {
        [SerializeField] private Text titleText;
        [SerializeField] private RectTransform characterPartsListRectTrans;
        [SerializeField] private GameObject characterPartsPrefab;
        [SerializeField] private Animator CharacterLimitBreakEffectPartsAnimt;
        [SerializeField] private JobMergeEffectView jobMergeEffectParts;
        [SerializeField] private DeckJobSelectHeaderParts jobSelectHeaderParts;
        [SerializeField] private GameObject effectMaskImage;
        private IEnumerable<CharacterModel> characterModelItr;
        private IEnumerable<CharacterAbilityMstModel> abilityMstItr;
        /// <summary>
        /// This is a deferred query, so the LimitBreakCharacterMstId filter reruns over
        /// GetHoldAll's result on each enumeration. It stays null until the item API succeeds,
        /// which WaitModelAsync relies on.
        /// </summary>
        protected IEnumerable<ItemModel> itemModelLimitBreakItr;
        private List<JobParts> characterPartsList = new List<JobParts>();
        /// <summary>
        /// Cleared while the limit-break API call is pending and set again in its success callback;
        /// the second wait in LimitBreakAsync needs it true.
        /// </summary>
        private bool limitBreakFinished = true;
        private RenvaNix.Config.ICommonSeConfig commonSeSoundConfig;

        #region Protected methods
        /// <summary>
        /// Turned off so the in-transition starts only from WaitModelAsync, once data and views are
        /// ready.
        /// </summary>
        protected override bool IsAutoTransition => false;
        #endregion

        #region MonoBehaviour methods

        /// <summary>
        /// 開始時の処理。
        /// </summary>
        private void Start()
        {
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);
            // Both API calls run concurrently and their success callbacks assign the fields that
            // WaitModelAsync polls, so their completion order does not matter.
            CharacterApi.GetCharacterDataList(x =>
            {
                characterModelItr = AriesSingleton<CharacterModelRepository>.Instance.GetAll();
            }, null);
            ItemApi.GetItemDataList(res =>
                {
                    itemModelLimitBreakItr = AriesSingleton<ItemModelRepository>.Instance
                        .GetHoldAll().Where(x => x.LimitBreakCharacterMstId > 0);
                },
                OnShowErrorPopup);
            //キャラ能力一覧取得
            abilityMstItr = AriesSingleton<CharacterAbilityMstModelRepository>.Instance.GetAll();

            StartCoroutine(WaitModelAsync());
            titleText.text = "職業突破界限";
            // Resolved here and first used by LimitBreakAsync to play the limit-break sound.
            commonSeSoundConfig = Aries.Common.DefaultContainer.Resolve<RenvaNix.Config.ICommonSeConfig>();
        }

        /// <summary>
        /// WebAPIから情報取得を待機する処理。
        /// </summary>
        private IEnumerator WaitModelAsync()
        {
            // Polls every frame; both fields stay null until their callbacks have run.
            yield return new WaitUntil(() => characterModelItr != null && itemModelLimitBreakItr != null);
            SetLimitBreakData();

            //ヘッダー初期化
            jobSelectHeaderParts.Initialize(characterModelItr.Count());

            // Viewの初期化を待つ
            yield return new WaitForEndOfFrame(); // 1FWait入れないと初期化が終わってない
            StartTransitionInAnimation();
        }

        /// <summary>
        /// Instantiates one JobParts per character under the grid. A character is enabled when it
        /// is at max level and a held item matches both its CharacterMstId and its current
        /// LimitBreakCount; for example, Level 80 of MaxLevel 80 with LimitBreakCount 1 needs an
        /// item with LimitBreakCount 1. Enabled entries come first in repository order, then every
        /// other character greyed with SetLimitBreakDisableColor. With no item data, all characters
        /// are greyed. Entries are only appended, so callers must clear characterPartsList first.
        /// </summary>
        private void SetLimitBreakData()
        {
            IEnumerable<CharacterModel> enableCharacterModelItr = null;
            if (itemModelLimitBreakItr != null)
            {
                // This is a deferred query: it is enumerated again for each character in the
                // exclusion filter below and reads the current field values each time.
                enableCharacterModelItr = characterModelItr.Where(x =>
                    //最大レベルかつ同じMSTIDのアイテムがあったら有効とみなす
                    x.Level == x.MaxLevel && itemModelLimitBreakItr.FirstOrDefault(y =>
                        x.CharacterMstId == y.LimitBreakCharacterMstId && x.LimitBreakCount == y.LimitBreakCount) !=
                    null);
            }

            if (enableCharacterModelItr != null)
            {

                // 突破可能なキャラクター一覧を生成
                enableCharacterModelItr.ForEach(x =>
                {
                    var obj = Instantiate(characterPartsPrefab);
                    obj.transform.SetParent(characterPartsListRectTrans, false);
                    characterPartsList.Add(obj.GetComponent<JobParts>());
                    characterPartsList.Last().InitializeForGridLayout(x);
                });

                // 突破不可能なキャラクターを下に並べてく
                characterModelItr?.Where(x => enableCharacterModelItr.Select(y => y.CharacterMstId)
                    .Contains(x.CharacterMstId) == false).ForEach(
                    x =>
                    {
                        // Exclusion is by CharacterMstId, so a character already listed as enabled
                        // is not added a second time.
                        var obj = Instantiate(characterPartsPrefab);
                        obj.transform.SetParent(characterPartsListRectTrans, false);
                        characterPartsList.Add(obj.GetComponent<JobParts>());
                        characterPartsList.Last().InitializeForGridLayout(x);
                        characterPartsList.Last().SetLimitBreakDisableColor();
                    });

            }else{
                characterModelItr?.ForEach(
                    x =>
                    {
                        var obj = Instantiate(characterPartsPrefab);
                        obj.transform.SetParent(characterPartsListRectTrans, false);
                        characterPartsList.Add(obj.GetComponent<JobParts>());
                        characterPartsList.Last().InitializeForGridLayout(x);
                        characterPartsList.Last().SetLimitBreakDisableColor();
                    });
            }

        }

        /// <summary>
        /// 職業突破を開始。
        /// </summary>
        /// <param name="popupView"></param>
        /// <param name="animator"></param>
        /// <param name="characterModel"></param>
        /// <param name="itemModelLimitBreak"></param>
        public void OnLimitBreak(PopupView popupView, Animator animator, CharacterModel characterModel,
            ItemModel itemModelLimitBreak)
        {
            // Runs the confirmed limit break as a coroutine so the API wait and the animations can
            // span several frames.
            StartCoroutine(LimitBreakAsync(popupView, animator, characterModel, itemModelLimitBreak));
        }

        public void OnCharacterLimitBreakSkip()
        {
            return;
        }

        /// <summary>
        /// 職業限界突破を開始。
        /// </summary>
        /// <param name="popupView"></param>
        /// <param name="animator"></param>
        /// <param name="characterModel"></param>
        /// <param name="itemModelLimitBreak"></param>
        private IEnumerator LimitBreakAsync(PopupView popupView, Animator animator,
            CharacterModel characterModel, ItemModel itemModelLimitBreak)
        {
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Scene, TipsMstModel.TipsType.Quest);

            limitBreakFinished = false;
            // Captured before the API call so the result view can compare the old and new max
            // level.
            var beforeMaxLevel = characterModel.MaxLevel;
            var errorBreak = false;
            //CharacterApiを叩く処理を実行
            CharacterApi.CharacterLimitBreak(characterModel.CharacterMstId, res =>
            {
                // Replaces the cached character list with UpdateGetAll's result for the changed
                // character, then rereads item holdings and abilities so the rebuilt grid uses
                // current data.
                characterModelItr = AriesSingleton<CharacterModelRepository>.Instance.UpdateGetAll(
                    res.characterData.characterData.characterDataId,
                    res.characterData.characterData.level,
                    res.characterData.characterData.maxLevel,
                    res.characterData.characterData.limitBreakCount,
                    res.characterData.characterData.exp
                );
                itemModelLimitBreakItr = AriesSingleton<ItemModelRepository>.Instance
                    .GetHoldAll().Where(x => x.LimitBreakCharacterMstId > 0);
                abilityMstItr = AriesSingleton<CharacterAbilityMstModelRepository>.Instance.GetAll();
                // Lets the popup animator advance; the wait below passes once it reaches its End
                // state.
                animator.SetBool("isStart", true);
                limitBreakFinished = true;
            }, e =>
            {
                OnShowErrorPopup(e);
                errorBreak = true;
            });

            // Passes on success once the popup animation reaches End, or right away on failure, so
            // in both cases the scene mask and the popup are removed.
            yield return new WaitUntil(() => animator.GetCurrentAnimatorStateInfo(0).IsName("End") || errorBreak);
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Scene);
            OnHidePopup(popupView);
            //エラーが出た場合ここで終了して帰る
            if (errorBreak) yield break;

            effectMaskImage.gameObject.SetActive(true);
            CharacterLimitBreakEffectPartsAnimt.gameObject.SetActive(true);
            StartCoroutine(LimitBreakStart());
            SingletonMonoBehaviour<SoundManager>.Instance.Play(commonSeSoundConfig.SeJobLimitBreakAnimation);
            // Needs both the success callback and LimitBreakStart deactivating the effect object.
            yield return new WaitUntil(() => limitBreakFinished && CharacterLimitBreakEffectPartsAnimt.gameObject.activeSelf == false);

            // Looked up by CharacterMstId in the refreshed list, so the result view shows the
            // values after the limit break.
            var currentCharacterModel = characterModelItr.FirstOrDefault(x => x.CharacterMstId == characterModel.CharacterMstId);
            var currentAbilityMstItr = abilityMstItr.Where(x => x.CharacterMstId == currentCharacterModel.CharacterMstId);
            jobMergeEffectParts.gameObject.SetActive(true);
            jobMergeEffectParts.LimitBreakInit(currentCharacterModel, beforeMaxLevel, currentAbilityMstItr);
            // Every grid entry is destroyed and the list cleared, because SetLimitBreakData only
            // appends when it rebuilds the grid with the new enable states.
            characterPartsList.ForEach(x =>
            {
                Destroy(x.gameObject);
            });
            characterPartsList.Clear();

            SetLimitBreakData();

            // Keeps effectMaskImage up for one more second after the result view appears.
            yield return new WaitForSeconds(1f);
            effectMaskImage.gameObject.SetActive(false);
        }

        /// <summary>
        /// 突破を開始する演出。
        /// </summary>
        /// <returns></returns>
        private IEnumerator LimitBreakStart()
        {
            // Waits until the effect animator is in MergeEffectStatus and has played it through
            // (normalizedTime of 1.0 or more), then hides the effect object, which releases the
            // second wait in LimitBreakAsync.
            yield return new WaitUntil(() =>
                CharacterLimitBreakEffectPartsAnimt.GetCurrentAnimatorStateInfo(0).IsName("MergeEffectStatus") &&
                CharacterLimitBreakEffectPartsAnimt.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f);
            CharacterLimitBreakEffectPartsAnimt.gameObject.SetActive(false);
        }

        #endregion MonoBehaviour methods

        #region ICharacterPartsClickEventHandler methods

        /// <summary>
        /// キャラクタークリック時の処理。
        /// </summary>
        /// <param name="characterModel"></param>
        public void OnClickCharacter(CharacterModel characterModel)
        {
            // Chooses the popup from three cases. A held item matching CharacterMstId and
            // LimitBreakCount with the character below max level gives the error popup with an
            // item count. The same item at max level gives the confirm popup. No held item falls
            // through to the master-data check below.
            var itemModelLimitBreak = itemModelLimitBreakItr.FirstOrDefault(x
                => x.LimitBreakCharacterMstId == characterModel.CharacterMstId && x.LimitBreakCount == characterModel.LimitBreakCount);
            var abilityMstLimitBreakItr = abilityMstItr.Where(x => x.CharacterMstId == characterModel.CharacterMstId);
            ItemMstModel itemMstModel;

            if (itemModelLimitBreak != null)
            {
                if (characterModel.Level < characterModel.MaxLevel)
                {
                    itemMstModel = AriesSingleton<ItemMstModelRepository>.Instance.GetByItemMstId(itemModelLimitBreak.ItemMstId);
                    // itemCount is the number of ItemDataModelRepository entries with this
                    // ItemMstId, not a quantity field.
                    var dataModel = new JobLimitBreakErrorPopupData
                    {
                        characterModel = characterModel,
                        itemMstModel = itemMstModel,
                        itemCount = AriesSingleton<ItemDataModelRepository>.Instance.GetAll().Where(x => x.ItemMstId == itemModelLimitBreak.ItemMstId).ToList().Count
                    };
                    this.OnShowPopup("JobLimitBreakErrorPopup", dataModel);
                }
                else
                {
                    itemMstModel = AriesSingleton<ItemMstModelRepository>.Instance.GetByItemMstId(itemModelLimitBreak.ItemMstId);
                    var popupData = new JobLimitBreakConfirmPopupData
                    {
                        characterModel = characterModel,
                        itemModelLimitBreak = itemModelLimitBreak,
                        abilityMstLimitBreakItr = abilityMstLimitBreakItr,
                        itemMstModel = itemMstModel
                    };
                    this.OnShowPopup("JobLimitBreakConfirmPopup", popupData);
                }
            }
            else
            {
                // With no held item, item master data is searched for the item this character's
                // next limit break needs. If one exists, the error popup names it without a count;
                // otherwise an OK popup says no further limit break is possible.
                var itemMstList = AriesSingleton<ItemMstModelRepository>.Instance.GetItemMstModelList();
                var _itemMstModel =
                    itemMstList.FirstOrDefault(x => x.itemMstRecord.limitBreakCharacterMstId == characterModel.CharacterMstId &&
                                                x.itemMstRecord.limitBreakCount == characterModel.LimitBreakCount);
                if (_itemMstModel != null)
                {
                    var dataModel = new JobLimitBreakErrorPopupData
                    {
                        characterModel = characterModel,
                        itemMstModel = _itemMstModel
                    };
                    this.OnShowPopup("JobLimitBreakErrorPopup", dataModel);
                }else{
                    var dataModel = new GeneralPopupView.InitData("無法再突破界限。");
                    this.OnShowPopup(CommonOKPopupName,dataModel);
                }
            }
        }
        #endregion
    }

}
