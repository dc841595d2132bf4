/*
 * Screen that shows and edits a guild's tactics description. Initialize keeps the guild model
 * passed through InitialData. Start covers the screen with a transition mask and goes to the guild
 * top if there is no model. Otherwise it builds the tactics model, plays the in-animation and
 * fills the input parts. The buttons open and close the comment posting parts. Submitting text
 * runs it through FilterString and sends it with the api extension, and the action given to that
 * call updates the local model and redraws the input parts.
 */
using Alice.Controller.Common;
using Alice.EventHandler.Guild;
using Alice.Model.Guild;
using Alice.Model.Mst;
using Alice.View.Common;
using Alice.View.Guild;
using System;
using System.Collections;
using UnityEngine;
using RenvaNix.Core.Common;

namespace Alice.Controller.Guild
{
    /// <summary>
    /// TacticsDescriptionController
    /// コントローラー
    /// 
    /// 作戦情報画面ラッパー
    /// 
    /// </summary>
    public class TacticsDescriptionController :
        BaseGuildController,
        IGuildTacticsDescriptionEventHandler
    {
        /// <summary>
        /// 作戦情報入力パーツ
        /// </summary>
        [SerializeField]
        private TacticsDescriptionInputParts tacticsDescriptionInputParts;

        /// <summary>
        /// 作戦情報コメント投稿パーツ
        /// </summary>
        [SerializeField]
        private TacticsPostingCommentParts tacticsPostingCommentParts;

        /// <summary>
        /// ScrollViewObj
        /// </summary>
        [SerializeField]
        private GameObject scrollViewObj;

        /// <summary>
        /// 作戦情報Model
        /// </summary>
        private GuildTacticsDescriptionModel guildTacticsDescriptionModel;

        /// <summary>
        /// 初期ギルドModel
        /// 作戦情報コメント投稿パーツ表示・コメント取得に使用
        /// </summary>
        private Model.Guild.GuildModel initialGuildModel;

        /// <summary>
        /// IsAutoTransition
        /// 作戦情報からの遷移には、自前で遷移を入れたい時があるので、自動遷移をさせない
        /// </summary>
        protected override bool IsAutoTransition
        {
            get
            {
                // Returning false stops the base controller from starting the transition on its
                // own, so Start calls StartTransitionInAnimation itself once the model is ready.
                return false;
            }
        }

        /// <summary>
        /// Initialize
        /// </summary>
        /// <param name="data"></param>
        public override void Initialize(BaseInitialData data)
        {
            InitialData sceneData = data as InitialData;
            // If data is not this class's InitialData, initialGuildModel stays null and Start
            // later redirects to the guild top.
            if (sceneData == null)
            {
                return;
            }
            initialGuildModel = sceneData.guildModel;
        }

        /// <summary>
        /// Start
        /// </summary>
        /// <returns></returns>
        private IEnumerator Start()
        {
            // トランジションマスク
            EventMaskCanvas.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);

            // もしModelがなければギルドTOPに飛ぶ
            if (initialGuildModel == null)
            {
                // The coroutine ends here without starting the in-animation; the extension handles
                // the move to the guild top scene.
                extension.TransitionToGuildTopSceneAsOwnGuild();
                yield break;
            }

            // Modelの初期化
            Action<GuildTacticsDescriptionModel> callback = new Action<GuildTacticsDescriptionModel>((model) =>
            {
                guildTacticsDescriptionModel = model;
            });
            // InitializeModel calls the callback before its first yield, so
            // guildTacticsDescriptionModel is already set when this line resumes.
            yield return StartCoroutine(InitializeModel(initialGuildModel, callback));

            // MonoBehaviour.Start()の実行を待つ
            yield return new WaitForEndOfFrame();

            // The in-animation starts first, and the view is filled and the scroll view shown
            // right after, in the same frame.
            StartTransitionInAnimation();

            InitializeView(guildTacticsDescriptionModel);
        }

        /// <summary>
        /// 遷移先がない場合のフォールバックとなるシーン
        /// </summary>
        protected override BackType ViewBackType
        {
            get
            {
                // When there is no scene to go back to, the back action falls back to the guild
                // screen.
                return BackType.Guild;
            }
        }

        /// <summary>
        /// 作戦情報Modelを生成する
        /// </summary>
        /// <param name="guildModel"></param>
        /// <param name="callback"></param>
        /// <returns></returns>
        private IEnumerator InitializeModel(GuildModel guildModel, Action<GuildTacticsDescriptionModel> callback)
        {
            // The factory runs at once, and yield null only adds one frame before the caller
            // resumes.
            callback(GuildTacticsDescriptionModelFactory.Instance.Create(guildModel));
            yield return null;
        }

        /// <summary>
        /// 初期描画
        /// </summary>
        /// <param name="guildTacticsDescriptionModel">ギルド作戦情報Model</param>
        private void InitializeView(GuildTacticsDescriptionModel guildTacticsDescriptionModel)
        {
            tacticsDescriptionInputParts.Initialize(guildTacticsDescriptionModel);
            // The scroll view is shown only after the input parts hold the model, so it never
            // appears empty.
            scrollViewObj.SetActive(true);
        }

        /// <summary>
        /// 作戦情報投稿パーツ出現ボタン押下
        /// </summary>
        public void OnClickShowTacticsPostingButton()
        {
            // The posting parts are set up again each time they open, using the guild model held
            // by the tactics model. This needs Start to have finished, because the tactics model
            // is null until then.
            tacticsPostingCommentParts.Initialize(guildTacticsDescriptionModel.GuildModel);
            tacticsPostingCommentParts.OnOpenPostingCommentParts();
        }

        /// <summary>
        /// 作戦情報投稿パーツ消去ボタン押下
        /// </summary>
        public void OnClickHideTacticsPostingButton()
        {
            // Closing only hides the posting parts; their state is rebuilt on the next open.
            tacticsPostingCommentParts.OnClosePostingCommentParts();
        }

        /// <summary>
        /// 作戦情報入力部分決定ボタン押下
        /// </summary>
        /// <param name="tacticsDescription">作戦情報入力部分文字</param>
        /// <param name="view">View</param>
        public void OnClickWriteTacticsDescriptionButton(string tacticsDescription, GameObject view)
        {
            // The submit flow runs in order: keyword filter, then the server call, then the local
            // update. A rejected text stops at the filter.
            FilterString(
                tacticsDescription,
                () =>
                {
                    // This action is handed to ExecSetGuildTactics and is not run here. When it
                    // runs, the model stores the text after
                    // QuaviNex.KeywordFilter.Service.Replace, while the server gets the raw input.
                    Action action = new Action(() =>
                    {
                        // 作戦情報Modelを更新する
                        guildTacticsDescriptionModel.UpdateTacticsDescription(QuaviNex.KeywordFilter.Service.Replace(tacticsDescription));
                        // 初期描画
                        tacticsDescriptionInputParts.Initialize(guildTacticsDescriptionModel);
                    });
                    // The raw tacticsDescription and the calling view are passed to the api
                    // extension together with the update action.
                    api.ExecSetGuildTactics(tacticsDescription, view, action);
                });
        }

        /// <summary>
        /// 初期化データ
        /// </summary>
        public class InitialData : BaseInitialData
        {
            /// <summary>
            /// ギルドModel
            /// </summary>
            public GuildModel guildModel;

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="guildModel">ギルドModel</param>
            public InitialData(GuildModel guildModel)
            {
                // A null guildModel is accepted here, and Start then treats it as missing and goes
                // to the guild top.
                this.guildModel = guildModel;
            }
        }
    }
}
