/*
 * Drives the job enhancement screen for one character. Initialize may supply a characterMstId;
 * otherwise Start falls back to the id cached in Kvs after the last enhancement, and it returns to
 * job selection if neither gives a known character. After refreshing character data it fills the
 * status, limit-break icon, skill list and experience views, then starts the in-transition. Adding
 * points runs the API call and a level-up animation side by side, waits for both, shows the result
 * view, redraws the same views and writes the id back to the cache.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Alice.Config;
using Alice.Data.Character;
using Alice.EventHandler.Job;
using Alice.Model.Character;
using Alice.Model.Item;
using Alice.Model.Mst;
using Alice.Net.Http.Character;
using Alice.View;
using Alice.View.Card;
using Alice.View.Common;
using Alice.View.Common.Popup;
using Alice.View.Job;
using Aries.Common;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Common;
using RenvaNix.Core.Local;
using RenvaNix.Manager.Sound;

namespace Alice.Controller.Common
{
    /// <summary>
    /// 職業合成コントローラ。
    /// </summary>
    public class JobMergeController : BaseController,
        IJobMergeEventHandler,
        ITransitionInitialize
    {
        [SerializeField] private Text titleText;
        [SerializeField] private GameObject pageFrontFadeParts;
        [SerializeField] private Button pageFrontEffectPartsButton;
        [SerializeField] private BaseJobStatusView baseJobStatus;
        [SerializeField] private LimitBreakIcon limitBreakIconGroup;
        [SerializeField] private CharacterSkillListView jobMergeSkillListParts;
        [SerializeField] private ExpMergeView expMergeBackGround;
        [SerializeField] private JobMergeEffectView jobMergeEffectParts;
        [SerializeField] private GameObject levelUpSkillPrefab;
        /// <summary>
        /// Stays zero until Initialize receives an InitialData; zero or below means no id was
        /// given.
        /// </summary>
        private int characterMstId;

        private CharacterModel currentCharacterModel;
        private IEnumerable<CharacterAbilityMstModel> abilityMstItr;
        /// <summary>
        /// A deferred query whose lambdas read the currentCharacterModel field on every
        /// enumeration, so after AddCharacterPointAsync replaces the model it filters by the new
        /// MaxLevel without being rebuilt.
        /// </summary>
        private IEnumerable<CharacterAbilityMstModel> currentAbilityMstItr;
        /// <summary>
        /// Holds the level-up animation object while it exists; MergeStart waits until it is
        /// destroyed.
        /// </summary>
        private GameObject levelUpSkillObj;
        private RenvaNix.Config.ICommonSeConfig commonSeSoundConfig;

        public class InitialData : BaseInitialData
        {
            public int characterMstId;
        }

        #region ITransitionInitialize methods

        /// <summary>
        /// Turned off so Start triggers the in-transition itself after the views are filled.
        /// </summary>
        protected override bool IsAutoTransition => false;
        #endregion ITransitionInitialize methods

        #region MonoBehaviour methods

        /// <summary>
        /// 初期化処理
        /// </summary>
        /// <param name="data"></param>
        public override void Initialize(BaseInitialData data)
        {
            //パラメータがあれば強化に使用するキャラクタスロットのIDを取得
            var param = data as InitialData;
            // Null or any other data type leaves characterMstId at its previous value.
            if(param == null) return;
                
            characterMstId = param.characterMstId;
        }

        /// <summary>
        /// 開始時の処理。
        /// </summary>
        private IEnumerator Start()
        {
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);

            // Falling back to the cached id lets the screen reopen on the last enhanced character
            // without parameters.
            if (characterMstId <= 0)
            {
                //キャッシュからデータを取得
                var mergedValue = AriesSingleton<Kvs>.Instance.GetDataSync<CharacterMergeCashValue>();
                if (mergedValue != null)
                {
                    characterMstId = mergedValue.characterMstId;
                }
            }
            
           
            // If there is still no id, the current queue entry is removed and the screen moves to
            // job selection.
            if (characterMstId <= 0)
            {
                //データを削除
                RemoveCurrentQueueData();
                
                //職業選択シーンに遷移
                OnTransitionSceneStart(AppDefine.SceneType.JobSelection.ToString());
                
                yield break;
            }
            
            //キャラクター情報を取得
            currentCharacterModel = AriesSingleton<CharacterModelRepository>.Instance.GetAll()
                .FirstOrDefault(x=>x.CharacterMstId == characterMstId);
            
            //存在しない場合は何も表示しない
            if (currentCharacterModel == null)
            {
                //データを削除
                RemoveCurrentQueueData();
                
                //職業選択シーンに遷移
                OnTransitionSceneStart(AppDefine.SceneType.JobSelection.ToString());

                yield break;
            }
                
            //キャラ能力一覧取得
            abilityMstItr = AriesSingleton<CharacterAbilityMstModelRepository>.Instance.GetAll();

            bool characterDataFinish = false;
            // Only abilities of this character with ReleaseLevel up to MaxLevel are kept; for
            // example, with MaxLevel 60 an ability released at 70 is left out.
            CharacterApi.GetCharacterDataList(res =>
                {
                    //キャラ能力のうち、展開している能力のみここで絞る
                    currentAbilityMstItr = abilityMstItr
                        .Where(x => x.CharacterMstId == currentCharacterModel.CharacterMstId)
                        .Where(x => x.ReleaseLevel <= currentCharacterModel.MaxLevel);

                    baseJobStatus.Init(currentCharacterModel);
                    // The same LimitBreakCount is passed as both arguments.
                    limitBreakIconGroup.SetLimitBreakIconTypeView(currentCharacterModel.LimitBreakCount,
                        currentCharacterModel.LimitBreakCount);
                    jobMergeSkillListParts.InitAll(currentAbilityMstItr, currentCharacterModel.Level, false, true);
                    expMergeBackGround.Init(currentCharacterModel);
                    characterDataFinish = true;
                },
                OnShowErrorPopup);
            titleText.text = "職業強化";
            commonSeSoundConfig = Aries.Common.DefaultContainer.Resolve<RenvaNix.Config.ICommonSeConfig>();
            // Holds the screen until the character data callback has filled the views.
            yield return new WaitUntil(() => characterDataFinish);
            // Viewの初期化を待つ
            yield return new WaitForEndOfFrame(); // 1FWait入れないと初期化が終わってない
            StartTransitionInAnimation();
        }

        /// <summary>
        /// 経験値追加。
        /// </summary>
        /// <param name="characterMstId"></param>
        /// <param name="characterPoint"></param>
        public void OnAddCharacterPoint(int characterMstId, int characterPoint)
        {
            StartCoroutine(AddCharacterPointAsync(characterMstId, characterPoint));
        }

        public void OnCharacterEffectSkip()
        {
            // Destroying the object ends MergeStart's WaitWhile, since Unity reports a destroyed
            // object as null.
            if (levelUpSkillObj != null)
            {
                Destroy(levelUpSkillObj);
            }
        }

        /// <summary>
        /// 経験値追加。
        /// </summary>
        /// <param name="characterMstId"></param>
        /// <param name="characterPoint"></param>
        private IEnumerator AddCharacterPointAsync(int characterMstId, int characterPoint)
        {
            var addPointFinished = false;
            // Captured before the call so the result view can show the level change.
            var beforeLevel = currentCharacterModel.Level;
            CharacterApi.AddCharacterPoint(characterMstId, characterPoint, x =>
            {
                // The new model is built from the API response rather than read from the
                // repository.
                currentCharacterModel = AriesSingleton<CharacterModelFactory>.Instance.Create(x.characterData.characterData, x.characterData.isWeaponTypeFront);
                pageFrontEffectPartsButton.gameObject.SetActive(true);
                addPointFinished = true;
            }, OnShowErrorPopup);
            var mergeFinished = false;
            // The animation and the API call run concurrently, and both flags must be set before
            // the result is shown.
            StartCoroutine(MergeStart(() => { mergeFinished = true; }));
            SingletonMonoBehaviour<SoundManager>.Instance.Play(commonSeSoundConfig.SeJobMergeAnimation);
            yield return new WaitUntil(() => addPointFinished && mergeFinished);
            pageFrontEffectPartsButton.gameObject.SetActive(false);
            jobMergeEffectParts.gameObject.SetActive(true);
            jobMergeEffectParts.MergeInit(currentCharacterModel, beforeLevel, currentAbilityMstItr);

            baseJobStatus.Init(currentCharacterModel);
            limitBreakIconGroup.SetLimitBreakIconTypeView(currentCharacterModel.LimitBreakCount,
                currentCharacterModel.LimitBreakCount);
            jobMergeSkillListParts.InitAll(currentAbilityMstItr, currentCharacterModel.Level, false, true);
            expMergeBackGround.Init(currentCharacterModel);

            var mergedValue = new CharacterMergeCashValue();
            // Here characterMstId is the method parameter, which hides the field of the same name,
            // so the parameter's value is what gets cached.
            mergedValue.characterMstId = characterMstId;
            AriesSingleton<Kvs>.Instance.SetData(mergedValue);
        }

        /// <summary>
        /// 合成開始時のアニメーション
        /// </summary>
        /// <param name="callback"></param>
        /// <returns></returns>
        private IEnumerator MergeStart(System.Action callback)
        {
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Scene, TipsMstModel.TipsType.Quest);
            levelUpSkillObj = Instantiate(levelUpSkillPrefab);
            levelUpSkillObj.transform.SetParent(pageFrontFadeParts.transform, false);
            levelUpSkillObj.transform.localPosition = Vector3.zero;
            // Waits until levelUpSkillObj is destroyed, for example by OnCharacterEffectSkip; the
            // scene mask then comes down and the callback marks the animation as finished.
            yield return new WaitWhile(() => levelUpSkillObj != null);
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Scene);
            callback();
        }

        #endregion MonoBehaviour methods
    }
}
