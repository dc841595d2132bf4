/*
 * Runs the result screen shown after a quest. InitializeView stores the result model, creates the
 * character avatar on the first call only, passes the model to the heading, status, stage reward,
 * mission, drop reward and co-op user parts, and then calls Initialize.
 * ShowResultRewardByQuestResultViewType then steps through three panels. The first is the
 * mission/drop panel, which may be preceded by a first-clear bonus effect. The second is the round
 * reward panel and the third is the co-op user list; each switch sets TransitionOut on the
 * outgoing Animator and TransitionIn on the incoming one. After a first-clear effect,
 * OnCloseClearBounsEffectView opens the first panel and notifies the controller. InitializeView
 * must come first, because the show methods read the stored model and the sound config that
 * Initialize resolves.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Alice.Model.Card;
using UnityEngine;
using UnityEngine.EventSystems;
using RenvaNix.Core.Common;
using RenvaNix.Manager.Sound;
using Alice.Config;
using Alice.Config.QuestOutBattle;
using Alice.Controller.Common;
using Alice.EventHandler.QuestOutBattle;
using Alice.Model.QuestOutBattle;
using Aries.Common;

namespace Alice.View.QuestOutBattle
{
    public class QuestResultView : MonoBehaviour
    {
        [SerializeField, Header("ミッション報酬/ドロップ報酬画面")]
        GameObject questResultReward001;

        [Header("クエスト参加報酬画面（今回は未実装）")]
        [SerializeField] GameObject questResultReward002;

        [Header("共闘ユーザーリスト画面")]
        [SerializeField] GameObject questResultReward003;

        [SerializeField, Header("アバター")]
        QuestResultAvatorView questResultAvatorView;

        /// <summary>
        /// Spine avatar taken from the uiAvatarSpine instance created by the first InitializeView
        /// call and reused by every later call.
        /// </summary>
        [Header("アバター設定")]
        Character.SpineAvatar characterAvatar;
        [SerializeField] Transform characterInitPos = null;
        [SerializeField] GameObject uiAvatarSpine = null;
        /// <summary>
        /// Set on the first InitializeView so the prefab is instantiated at most once per view;
        /// later calls only re-initialize the existing avatar with the new model.
        /// </summary>
        bool isCharacterInitialized = false;

        [SerializeField, Header("クエスト名")]
        QuestResultHeading questResultHeading;

        [Header("ミッション報酬リスト")]
        [SerializeField]
        QuestResultMissionList questResultMissionList;

        [Header("ドロップ報酬リスト")]
        [SerializeField]
        QuestResultDropRewardList questResultDropRewardList;

        [Header("周回報酬リスト")]
        [SerializeField]
        QuestStageRewardParts questStageRewardParts;

        [Header("共闘ユーザーリスト")]
        [SerializeField]
        QuestUnitUserList questUnitUserList;

        [SerializeField, Header("初回クリア報酬ジョブ受け取り演出")]
        GameObject effectQuestResultJobClearBouns;

        [SerializeField, Header("初回クリア報酬アイテム受け取り演出")]
        GameObject effectQuestResultItemClearBouns;

        [SerializeField, Header("ミッション報酬、ドロップ報酬")]
        Animator questResultReward001Animator;

        [SerializeField, Header("ステータス")]
        QuestResultStatus questResultStatus;

        [SerializeField, Header("報酬オブジェクトリスト")]
        QuestResultDropRewardList dropRewardPartsList;

        [SerializeField, Header("クエスト参加報酬")]
        Animator questResultReward002Animator;

        [SerializeField, Header("共闘プレイヤー")]
        Animator questResultReward003Animator;

        [SerializeField, Header("ONボタン")]
        GameObject okButton;

        [SerializeField, Header("OFFボタン")]
        GameObject offButton;


        /// <summary>
        /// Stored by InitializeView; SetStartQuestResultView reads DoStageFirstClear and
        /// FirstClearRewardModel from it, so it must be set before any show method runs.
        /// </summary>
        QuestResultModel questResultModel;
        /// <summary>
        /// Resolved from DefaultContainer in Initialize and null until then; every first-clear
        /// branch in SetStartQuestResultView plays a sound from it.
        /// </summary>
        IQuestOutBattleSoundConfig soundConfig;

        /// <summary>
        /// Seconds the round reward coroutine waits after starting the panel transition before it
        /// enables the OK button, runs the stage reward animation and hides the first panel.
        /// </summary>
        float WaitSetQuestStageRewardListAnimationTime = 0.5f;
        /// <summary>
        /// Can be called again with a new model: every call re-initializes the avatar and all child
        /// parts, and it ends with Initialize, which turns the OK button back off.
        /// </summary>
        public void InitializeView(QuestResultModel questResultModel)
        {
            this.questResultModel = questResultModel;

            //遷移時に、キャラChibiを取得、表示.
            if (
                isCharacterInitialized == false
                )
            {
                isCharacterInitialized = true;
                var avatarObject = Instantiate(uiAvatarSpine, Vector3.zero, Quaternion.identity);
                avatarObject.name = "CharacterAvatar";
                avatarObject.transform.SetParent(characterInitPos);
                // SetParent keeps the world transform by default, so local scale and position are
                // reset afterwards to put the avatar exactly on characterInitPos at unit scale.
                avatarObject.transform.localScale = Vector3.one;
                avatarObject.transform.localPosition = Vector3.zero;


                avatarObject.transform.GetComponent<Animator>().SetInteger("RoleType", 1);
                avatarObject.GetComponent<MeshRenderer>().sortingLayerName = "FrontSprite";
                characterAvatar = avatarObject.GetComponent<Character.SpineAvatar>();
            }

            // The callback receives the avatar's Animator and starts DisplayMeshRenderer on the
            // avatar's mesh renderer; the final false is passed through unchanged.
            characterAvatar.Initialize(questResultModel.CharacterModel, questResultModel.CardModel, (Animator animator) =>
            {
                StartCoroutine(DisplayMeshRenderer(characterAvatar.MeshRenderer));
            }, false);
            questResultHeading.SetQuestMapNameValueView(questResultModel.StageName);
            questResultStatus.Initialize(questResultModel);
            questStageRewardParts.Initialize(questResultModel);
            questResultMissionList.Initialize(questResultModel);
            questResultDropRewardList.Initialize(questResultModel);
            questUnitUserList.Initialize(questResultModel);
            Initialize();
        }


        /// <summary>
        /// Hides the renderer, waits for the end of two frames and then shows it, so the avatar is
        /// not drawn in the frames right after its setup callback fires.
        /// </summary>
        IEnumerator DisplayMeshRenderer(MeshRenderer meshRenderer)
        {
            meshRenderer.enabled = false;
            yield return new WaitForEndOfFrame();
            yield return new WaitForEndOfFrame();
            meshRenderer.enabled = true;
        }


        /// <summary>
        /// 表示クエストリザルトタイプ制御.
        /// </summary>
        /// <param name="type">クエスト報酬タイプ.</param>
        public void ShowResultRewardByQuestResultViewType(QuestResultViewType type
            , IEnumerable<CardMstModel> cardMstModelList = null
            )
        {
            // EnemyReward opens the first panel and needs cardMstModelList only when the
            // first-clear reward is a card. RoundReward and FriendList first deactivate
            // questResultReward001. Any other value does nothing.
            switch (type)
            {
                //敵報酬
                case QuestResultViewType.EnemyReward:
                    SetStartQuestResultView(cardMstModelList);
                    break;
                //周回報酬
                case QuestResultViewType.RoundReward:
                    questResultReward001.SetActive(false);
                    SetQuestUnitDropRewardListView();
                    break;
                //共闘ユーザー
                case QuestResultViewType.FriendList:
                    questResultReward001.SetActive(false);
                    SetQuestUnitFriendListView();
                    break;
            }
        }
        #region Initialize
        /// <summary>
        /// Public, and also called at the end of InitializeView; it loads the se_quest cue sheet,
        /// shows the OFF button instead of OK, and opens the drop reward parts list.
        /// </summary>
        public void Initialize()
        {
            SoundManager.Instance.LoadCueSheet("se_quest", false, false);
            soundConfig = DefaultContainer.Resolve<IQuestOutBattleSoundConfig>();
            //ボタンOFFからスタート
            SetQuestResultOkButtonView(false);
            SetOpenDropRewardPartsList();
        }
        #endregion
        /// <summary>
        /// スタート登場画面View
        /// </summary>
        public void SetStartQuestResultView(IEnumerable<CardMstModel> cardMstModelList)
        {
            //初回クリアアニメーション無しの場合
            if (!questResultModel.QuestOutBattleEffectModel.DoStageFirstClear)
            {
                // With no first-clear effect pending, the panel opens at once. The avatar
                // transition and the OnCompleteBonusEffect notification in
                // OnCloseClearBounsEffectView are not triggered from this path.
                SetQuestResultView();
                return;
            }

            // Records in the shared repository that the first-clear effect has played. It runs
            // before the switch, so it is recorded even when the reward type matches no case
            // below.
            AriesSingleton<QuestOutBattleEffectModelRepository>
                .Instance
                .DoneStageFirstClearEffect();

            //初回クリア報酬アイテム
            var questBaseRewardModel = questResultModel.FirstClearRewardModel.QuestRewardModel;
            // Coins and items use the item effect object with their own text format and sprite,
            // while cards and characters use the job effect object. Character plays
            // SeQuestResultFirstClear and the other matched cases play
            // SeQuestResultMissionComplete. Unmatched types show nothing, and this method then
            // never opens the result panel.
            switch (questResultModel.FirstClearRewardModel.Type)
            {
                //初回クリア報酬アイテム：コイン
                case ObjectType.CurrentCoin:
                case ObjectType.FreeCoin:
                    SetOpenClearBounsCoinEffectView(questBaseRewardModel.Name, questBaseRewardModel.Sprite);
                    RenvaNix.Core.Common.SingletonMonoBehaviour<RenvaNix.Manager.Sound.SoundManager>.Instance.Play(soundConfig.SeQuestResultMissionComplete, false);
                    break;

                //初回クリア報酬アイテム：アイテム
                case ObjectType.RareItem:
                case ObjectType.Item:
                    SetOpenClearBounsItemEffectView(questBaseRewardModel.Name, questBaseRewardModel.Sprite);
                    RenvaNix.Core.Common.SingletonMonoBehaviour<RenvaNix.Manager.Sound.SoundManager>.Instance.Play(soundConfig.SeQuestResultMissionComplete, false);
                    break;

                case ObjectType.RareCard:
                case ObjectType.Card:
                    // Takes the first card master whose CardMstId equals the reward's ObjectId; if
                    // none matches, null is passed on as is.
                    CardMstModel CardMstModel = cardMstModelList.FirstOrDefault((x) => x.CardMstId == questResultModel.FirstClearRewardModel.ObjectId);
                    SetOpenClearBonusCardEffectView(questBaseRewardModel.Name, CardMstModel);
                    RenvaNix.Core.Common.SingletonMonoBehaviour<RenvaNix.Manager.Sound.SoundManager>.Instance.Play(soundConfig.SeQuestResultMissionComplete, false);
                    break;
                //初回クリア報酬ジョブ
                case ObjectType.Character:
                    SetOpenClearBounsJobEffectView(
                        questBaseRewardModel.Name,
                        questResultModel.FirstClearRewardModel.ObjectId);
                    RenvaNix.Core.Common.SingletonMonoBehaviour<RenvaNix.Manager.Sound.SoundManager>.Instance.Play(soundConfig.SeQuestResultFirstClear, false);
                    break;
            }
        }


        /// <summary>
        /// Ends the first-clear path: it starts the avatar transition, opens the first panel and
        /// then sends OnCompleteBonusEffect. The panel's opening is therefore already under way
        /// when the controller is told.
        /// </summary>
        public void OnCloseClearBounsEffectView()
        {
            //ここで初めて登場演出小を開始！
            SetQuestResultStartTransitionAnimation();

            SetQuestResultView();

            // With null event data, ExecuteEvents calls OnCompleteBonusEffect on each component of
            // the BaseController object that implements the interface; if there is none, nothing
            // is called.
            ExecuteEvents.Execute<IQuestResultEffectEventHandller>(
                Controller.Common.BaseController.Instance.gameObject, null,
                (controller, edata) =>
                {
                    controller.OnCompleteBonusEffect();
                });
        }

        /// <summary>
        /// クエストリザルト表示.
        /// </summary>
        public void SetQuestResultView()
        {
            // The panel object is activated before TransitionIn is set, because an Animator on an
            // inactive object does not run. The exp gauge bar starts one second later through the
            // coroutine.
            questResultReward001Animator.gameObject.SetActive(true);
            questResultReward001Animator.SetBool("TransitionIn", true);
            StartCoroutine(SetExpGaugeNormalBarAnimation());

        }

        /// <summary>
        /// 初回クリア報酬ジョブ受け取り演出.
        /// </summary>
        public void SetOpenClearBounsJobEffectView(string name, int characterMstId)
        {
            // Both components come from the job effect object: InitializeForCharacter receives the
            // display name and the reward's ObjectId as the character id, and
            // OnSetQuestNewOpenEffect then plays the effect.
            effectQuestResultJobClearBouns.GetComponent<QuestResultJobClearBounsEffectView>().InitializeForCharacter(name, characterMstId);
            effectQuestResultJobClearBouns.GetComponent<QuestResultEffectView>().OnSetQuestNewOpenEffect();
        }

        /// <summary>
        /// [報酬カード] を獲得
        /// </summary>
        public void SetOpenClearBonusCardEffectView(string name, CardMstModel cardMstModel)
        {
            // The card name is formatted with getRewardAsCardText and shown by the same job effect
            // object as character rewards, but through InitializeForCard.
            string showName = string.Format(
                QuestOutBattleDefine.getRewardAsCardText,
                name);
            effectQuestResultJobClearBouns.GetComponent<QuestResultJobClearBounsEffectView>().InitializeForCard(showName, cardMstModel);
            effectQuestResultJobClearBouns.GetComponent<QuestResultEffectView>().OnSetQuestNewOpenEffect();
        }


        /// <summary>
        /// 初回クリア報酬アイテム[コイン,ジュエル]受け取り演出.
        /// </summary>
        public void SetOpenClearBounsCoinEffectView(string name, Sprite sprite)
        {
            // Coin rewards use getRewardText, while items below use getRewardAsItemText; both are
            // shown on the item effect object with the reward's sprite.
            string showName = string.Format(
                QuestOutBattleDefine.getRewardText, 
                name);
            effectQuestResultItemClearBouns.GetComponent<QuestResultEffectView>().Initialize(showName, sprite);
            effectQuestResultItemClearBouns.GetComponent<QuestResultEffectView>().OnSetQuestNewOpenEffect();
        }

        /// <summary>
        /// [アイテム]　を獲得
        /// </summary>
        public void SetOpenClearBounsItemEffectView(string name, Sprite sprite)
        {
            string showName = string.Format(
                QuestOutBattleDefine.getRewardAsItemText,
                name);
            effectQuestResultItemClearBouns.GetComponent<QuestResultEffectView>().Initialize(showName, sprite);
            effectQuestResultItemClearBouns.GetComponent<QuestResultEffectView>().OnSetQuestNewOpenEffect();
        }

        /// <summary>
        /// 経験値バー演出.
        /// </summary>
        IEnumerator SetExpGaugeNormalBarAnimation()
        {
            // Delays the normal exp bar by one second after the first panel's TransitionIn is set.
            yield return new WaitForSeconds(1);
            questResultStatus.SetStartQuestResultStatusExpGaugeNormalBarView();
        }

        /// <summary>
        /// ミッション報酬リスト演出.
        /// </summary>
        public void SetStartOpenQuestResultMissionListAnimation()
        {
            questResultMissionList.SetStartOpenQuestResultMissionListAnimation();
        }

        /// <summary>
        /// ドロップ報酬初期化演出.
        /// </summary>
        void SetOpenDropRewardPartsList()
        {
            // Uses dropRewardPartsList, whereas Initialize(model) and the list animation use
            // questResultDropRewardList; the two serialized fields may point to different objects.
            dropRewardPartsList.SetOpenDropRewardPartsList();
        }
        /// <summary>
        /// ドロップ報酬リスト演出.
        /// </summary>
        public void SetStartOpenDropRewardPartsListAnimation()
        {
            // Starting the drop list animation is the point at which the OK button becomes usable;
            // after that, the tutorial handler on BaseController is invoked every time this runs.
            questResultDropRewardList.SetStartOpenDropRewardPartsListAnimation();
            //ボタン表示有効化
            SetQuestResultOkButtonView(true);
            // チュートリアルバトルを抜けたときに出る処理
            ExecuteEvents.Execute<IQuestResultTutorialEventHandller>(
                BaseController.Instance.gameObject, null,
                (reciever, data) =>
                {
                    reciever.ExcuteQuestResultTutorial();
                }
            );
        }

        /// <summary>
        /// 周回報酬ビュー遷移.
        /// </summary>
        public void SetQuestUnitDropRewardListView()
        {
            //ボタン非表示
            SetQuestResultOkButtonView(false);
            //遷移アニメーションの開始
            questResultReward001Animator.SetBool("TransitionOut", true);
            //周回報酬を表示する前に登場演出画面のアニメーションステータスを変更する
            questResultReward002Animator.gameObject.SetActive(true);
            questResultReward002Animator.SetBool("TransitionIn", true);
            // Order: OK off, first panel TransitionOut, second panel activated with TransitionIn,
            // then the coroutine. The first panel stays active through the 0.5 s wait so its exit
            // animation can play.
            StartCoroutine(SetQuestStageRewardListAnimation());
        }
        IEnumerator SetQuestStageRewardListAnimation()
        {
            yield return new WaitForSeconds(WaitSetQuestStageRewardListAnimationTime);
            // After the wait it re-enables OK, animates the stage rewards and only then
            // deactivates the first panel's object.
            SetQuestResultOkButtonView(true);
            //遷移時アニメーション.
            questStageRewardParts.Animation();
            //今までのオブジェクトを非表示にしておく
            questResultReward001Animator.gameObject.SetActive(false);
        }

        /// <summary>
        /// 共闘ユーザービュー遷移.
        /// </summary>
        public void SetQuestUnitFriendListView()
        {
            //遷移アニメーションの開始
            questResultReward002Animator.SetBool("TransitionOut", true);
            //共闘ユーザーを表示する前に登場演出画面のアニメーションステータスを変更する
            questResultReward003Animator.gameObject.SetActive(true);
            // Unlike the round reward step, this leaves the OK button state alone and never
            // deactivates the outgoing second panel.
            questResultReward003Animator.SetBool("TransitionIn", true);
        }

        /// <summary>
        /// Keeps exactly one of okButton and offButton active.
        /// </summary>
        private void SetQuestResultOkButtonView(bool isActive)
        {
            okButton.SetActive(isActive);
            offButton.SetActive(!isActive);
        }

        /// <summary>
        /// アバター遷移演出.
        /// </summary>
        public void SetQuestResultStartTransitionAnimation()
        {
            // Called only from OnCloseClearBounsEffectView here, so the avatar transition runs
            // only on the first-clear path.
            questResultAvatorView.SetOpenAvatorTransitionInView();
        }

        public void UpdateRelationship(QuestFriendModel questFriendModel)
        {
            // Passes the friend model to questUnitUserList only; no other view state changes.
            questUnitUserList.UpdateRelationship(questFriendModel);
        }

    }
}
