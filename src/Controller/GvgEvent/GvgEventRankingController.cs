/*
 * Runs the guild-battle event ranking screen, which has a Top tab with pages and a Self tab for
 * the player's own guild, and lets each tab pick a battle time slot. Initialize stores the event
 * top model. Start loads the player's guild, seeds both tabs' slots from the guild's first slot,
 * draws the Self ranking and only then starts the transition-in. Tab changes, slot confirmations
 * and pager arrows all go through GetRankingDataList, which caches each response by tab, guild,
 * page and slot so a repeated view skips the API. Tapping a character opens that user's profile.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Alice.Config;
using Alice.Controller.Common;
using Alice.Controller.GvgEvent;
using Alice.Controller.Guild;
using Alice.ControllerExtension.Guild;
using Alice.Data.GvgEvent;
using Alice.EventHandler.Character;
using Alice.EventHandler.Common;
using Alice.EventHandler.GvgEvent;
using Alice.EventHandler.Guild;
using Alice.Manager;
using Alice.Model.Guild;
using Alice.Model.GvgEvent;
using Alice.Net.Http.GvgEvent;
using Alice.Net.Http.Profile;
using Alice.View.GvgEvent;
using Aries.Common;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Alice.Controller.GvgEvent
{
    /// <summary>
    /// The handler interfaces route pager arrows, guild icon taps, time-shift popup confirmation
    /// and character taps to the public methods below.
    /// </summary>
    public class GvgEventRankingController :
        BaseController,
        IEventSystemHandler,
        IPagerEventHandler,
        IGuildInformationhEventHandler,
        IgvgEventRankingEventHandler,
        ICharacterPartsClickEventHandler,
        ICharacterPartsPressEventHandler
    {
        public class InitialData : BaseInitialData
        {
            /// <summary>
            /// Start and every Self fetch read its EntryStatus, so Initialize must receive an
            /// InitialData with this set before Start runs.
            /// </summary>
            public GvgEventTopModel gvgEventTopModel; // 開催詳細取得制御
        }

        // Button
        [SerializeField]
        GvgEventRankingMenuButtonView gvgEventRankingMenuButtonView;

        // Parts
        [SerializeField]
        GvgEventRankingView gvgEventRankingView;

        // タブバーの種類
        GvgEventRankingTypeEnum RankingType { get; set; }

        // ランキングのページ
        int PageNo { get; set; }

        // 戦推移ボタンの戦時間
        int topGvgTimeType = 0;
        /// <summary>
        /// Each tab keeps its own slot, so switching tabs restores that tab's choice; 0 means no
        /// slot, which isRankingInBattleTerm reads as outside battle time.
        /// </summary>
        int selfGvgTimeType = 0;

        // ギルドの情報
        GuildModel guildModel = null;

        // gvgTop
        GvgEventTopModel gvgEventTopModel = null;

        // ランキングDiictionary
        Dictionary<string, GetGvgEventRankingRes> gvgEventRankingResDic = new Dictionary<string, GetGvgEventRankingRes>();

        /// <summary>
        /// Returning false leaves the transition-in to Start, which calls
        /// StartTransitionInAnimation itself once the first ranking is drawn.
        /// </summary>
        protected override bool IsAutoTransition
        {
            get { return false; }
        }

        void Awake()
        {
            // Set before base.Awake runs, so the base class sees NoChange at that point; Start
            // later replaces it with the back type held by GvgEventTopController.
            ViewBackType = BackType.NoChange;
            base.Awake();
        }

        // 初期化
        public override void Initialize(BaseInitialData data)
        {
            var initialData = data as InitialData;

            // A null argument or an argument of another type returns here and leaves
            // gvgEventTopModel unset.
            if (initialData == null)
            {
                return;
            }

            gvgEventTopModel = initialData.gvgEventTopModel;
        }

        // コルーチン開始
        IEnumerator Start()
        {
            // The fetch callback sets this flag, and the WaitUntil below holds the transition
            // until the first ranking has been drawn.
            var isEndGetData = false;

            ViewBackType = GvgEventTopController.backType;

            // 所属ギルドのマスターデータ
            guildModel = AriesSingleton<GuildModelRepository>.Instance.GetOwn();

            // This must come after guildModel is loaded, because GetOwnGuildGvgTimeType reads the
            // guild's time type and timetable.
            SetDefaultGvgTimeType();

            // The screen always opens on the Self tab, so the ternary two lines down picks
            // selfGvgTimeType here.
            RankingType = GvgEventRankingTypeEnum.Self;

            gvgEventRankingMenuButtonView.SetMenuButton(RankingType);

            gvgEventRankingView.SetGvgEventRankingType(RankingType, gvgEventTopModel.EntryStatus);

            gvgEventRankingView.SetTimeShiftButtonText((RankingType == GvgEventRankingTypeEnum.Top) ? topGvgTimeType : selfGvgTimeType);

            StartCoroutine(GetRankingDataList(res => {
                gvgEventRankingView.SetGvgEventRankingView(res, isRankingInBattleTerm());

                isEndGetData = true;
            }));

            yield return new WaitUntil(() => isEndGetData);

            // This gives the view until the end of the frame to apply the new data before the
            // transition starts.
            yield return new WaitForEndOfFrame();

            StartTransitionInAnimation();
        }

        // ボタンクリック
        public void OnTabButtonClicked(int gvgEventRankingType)
        {
            // The int from the tab button is cast straight to the enum with no range check.
            RankingType = (GvgEventRankingTypeEnum)gvgEventRankingType;

            gvgEventRankingMenuButtonView.SetMenuButton((GvgEventRankingTypeEnum)gvgEventRankingType);

            gvgEventRankingView.SetGvgEventRankingType((GvgEventRankingTypeEnum)gvgEventRankingType, gvgEventTopModel.EntryStatus);

            gvgEventRankingView.SetTimeShiftButtonText((RankingType == GvgEventRankingTypeEnum.Top) ? topGvgTimeType : selfGvgTimeType);

            // Unlike Start, there is no wait flag. PageNo is not reset, so the Top tab returns to
            // the page it last showed.
            StartCoroutine(GetRankingDataList(res => {
                gvgEventRankingView.SetGvgEventRankingView(res, isRankingInBattleTerm());
            }));
        }

        // 時間シフトボタンクリック
        public void OnTimeShiftButtonClicked()
        {
            // The active tab's current slot is preselected in the popup.
            var selectGvgTimeType = (RankingType == GvgEventRankingTypeEnum.Top) ? topGvgTimeType : selfGvgTimeType;

            // The popup falls back to Time_8_00 when the guild's first slot, cast to the enum,
            // equals None.
            var defaultSelect = GvgEventRankingTimeShiftType.Time_8_00;

            var ownGuildGvgTimeType = (GvgEventRankingTimeShiftType)GetOwnGuildGvgTimeType();

            if (ownGuildGvgTimeType != GvgEventRankingTimeShiftType.None)
            {
                defaultSelect = ownGuildGvgTimeType;
            }

            // popup起動
            OnShowPopup<GvgEventRankingTimeShiftPopupView.InitialData>
                (
                    "GvgEventRankingTimeShiftPopupParts",
                    new GvgEventRankingTimeShiftPopupView.InitialData(RankingType == GvgEventRankingTypeEnum.Self, defaultSelect, (GvgEventRankingTimeShiftType)selectGvgTimeType),
                    null
                );
        }

        // ランキング情報取得
        IEnumerator GetRankingDataList(Action<GetGvgEventRankingRes> callback)
        {
            // This stays null on the Self tab when the guild has not entered, and the view is then
            // given null.
            GetGvgEventRankingRes getGvgEventRankingRes = null;
            var guildDataId = 0;
            var pageNo = 0;
            var gvgTimeType = 0;

            switch (RankingType)
            {
                case GvgEventRankingTypeEnum.Top:
                    // A PageNo of 0, which is its value before any paging, maps to page 1. The Top
                    // request sends guild id 0, and the Self request sends page 0 with the
                    // player's guild id.
                    pageNo = PageNo == 0 ? 1 : PageNo;
                    gvgTimeType = topGvgTimeType;
                    break;
                case GvgEventRankingTypeEnum.Self:
                    // When the guild has not entered, no request is made and the callback gets
                    // null at once.
                    if (gvgEventTopModel.EntryStatus == GvgEventEntryStatus.NotEntry)
                    {
                        callback.Invoke(getGvgEventRankingRes);
                        yield break;
                    }

                    guildDataId = guildModel.GuildDataModel.GuildDataId;
                    gvgTimeType = selfGvgTimeType;
                    break;
            }

            // For example, the Self tab with guild 57, page 0 and slot 2 gives the key "Self5702".
            var key = string.Format("{0}{1}{2}{3}", RankingType.ToString(), guildDataId.ToString(), pageNo.ToString(), gvgTimeType.ToString());

            // On a cache hit the result is already non-null, so the WaitUntil below passes at
            // once.
            if (gvgEventRankingResDic.ContainsKey(key))
            {
                getGvgEventRankingRes = gvgEventRankingResDic[key];
            }
            else
            {
                // A successful response is kept both for this call and in the cache under the key
                // above.
                GvgEventApi.GetGvgEventRanking(guildDataId, pageNo, gvgTimeType, response =>
                {
                    getGvgEventRankingRes = response;
                    gvgEventRankingResDic.Add(key, response);
                },
                error =>
                {
                    // On an error the caller gets null right away and an error popup is shown. The
                    // result stays null, so the WaitUntil below does not pass and the final
                    // callback is not reached for this call.
                    callback.Invoke(getGvgEventRankingRes);
                    OnShowErrorPopup(error);
                });
            }

            // The API call returns before its response arrives, so the coroutine waits here for
            // the success callback to set the result.
            yield return new WaitUntil(() => getGvgEventRankingRes != null);

            callback.Invoke(getGvgEventRankingRes);
        }

        // ギルドの戦推移時間を取得して現在の戦推移時間を設定
        void SetDefaultGvgTimeType()
        {
            // Both tabs start on the same slot, the guild's own.
            topGvgTimeType = selfGvgTimeType = GetOwnGuildGvgTimeType();
        }

        // 自分のギルドの戦推移時間を取得
        int GetOwnGuildGvgTimeType()
        {
            var ownGuidGvgTimeType = 0;

            var guildGvgTimeList = new List<int>();

            // This builds a list from the guild's GvgTimeType and the size of the configured
            // timetable; only its first entry is used.
            guildGvgTimeList = GuildModel.ConvertTypeBitToList(guildModel.GuildDataModel.GvgTimeType, guildModel.GvgConfigModel.GvgTimetable.Count);

            // An empty list gives 0, the no-slot value.
            if(guildGvgTimeList.Count > 0)
            {
                ownGuidGvgTimeType = guildGvgTimeList[0];
            }

            return ownGuidGvgTimeType;
        }

        // 選択中のランキング表示がギルドバトル時間中か
        bool isRankingInBattleTerm()
        {
            var selectGvgTimeType = (RankingType == GvgEventRankingTypeEnum.Top) ? topGvgTimeType : selfGvgTimeType;

            // Any non-zero slot counts as battle time, and slot 0 does not.
            return selectGvgTimeType != 0;
        }

        // ギルドアイコンタップ
        public void OnClickGuildInformationButton(int guildDataId)
        {
            // Ids of 0 or less are ignored. Each valid tap adds a new GuildControllerExtension
            // component to this object to open that guild's top scene.
            if (guildDataId > 0)
            {
                gameObject.AddComponent<GuildControllerExtension>().TransitionToGuildTopScene(guildDataId);
            }
        }

        // 時間シフトポップアップOK
        public void OnClickGvgEventRankingTimeShiftOkButton(int gvgTimeType)
        {
            switch (RankingType)
            {
                case GvgEventRankingTypeEnum.Top:
                    // Choosing the slot already in use does nothing: there is no scroll reset and
                    // no new request.
                    if(gvgTimeType == topGvgTimeType)
                    {
                        return;
                    }

                    // The Top list goes back to page 1 so the new slot's ranking starts on its
                    // first page; the Self tab has no paging to reset.
                    PageNo = 1;
                    topGvgTimeType = gvgTimeType;
                    break;
                case GvgEventRankingTypeEnum.Self:
                    if (gvgTimeType == selfGvgTimeType)
                    {
                        return;
                    }

                    selfGvgTimeType = gvgTimeType;
                    break;
            }

            // The scroll position is reset before the new data is requested.
            gvgEventRankingView.ResetScrollViewPosition(RankingType);

            gvgEventRankingView.SetTimeShiftButtonText((RankingType == GvgEventRankingTypeEnum.Top) ? topGvgTimeType : selfGvgTimeType);

            StartCoroutine(GetRankingDataList(res => {
                gvgEventRankingView.SetGvgEventRankingView(res, isRankingInBattleTerm());
            }));
        }

        // Pager前ページ
        public void OnPagerPrevArrowClicked()
        {
            // The previous arrow acts only from page 2 up. The target page comes from the view's
            // current page, not from the stored PageNo.
            if (gvgEventRankingView.GetCurrentPage() > 1)
            {
                gvgEventRankingView.ResetScrollViewPosition(RankingType);

                PageNo = gvgEventRankingView.GetCurrentPage() - 1;

                StartCoroutine(GetRankingDataList(res => {
                    gvgEventRankingView.SetGvgEventRankingView(res, isRankingInBattleTerm());
                }));
            }
        }

        // Pager次ページ
        public void OnPagerNextArrowClicked()
        {
            // The next arrow acts only below the view's maximum page.
            if (gvgEventRankingView.GetCurrentPage() < gvgEventRankingView.GetMaxPage())
            {
                gvgEventRankingView.ResetScrollViewPosition(RankingType);

                PageNo = gvgEventRankingView.GetCurrentPage() + 1;

                StartCoroutine(GetRankingDataList(res => {
                    gvgEventRankingView.SetGvgEventRankingView(res, isRankingInBattleTerm());
                }));
            }
        }

        // パーツタップ
        public override void OnPressCharacter(Alice.Model.Character.CharacterModel characterModel)
        {
            // The target user's profile is fetched first, and the profile top scene is opened with
            // it. There is no error callback, so a failed fetch only skips the transition.
            ProfileApi.GetAliceTargetProfileData(characterModel.UserId,
                (profileData) =>
                {
                    var profileTopData = new Profile.ProfileTopController.InitialData();
                    profileTopData.aliceProfileDataRes = profileData;
                    this.OnTransitionSceneStart<Profile.ProfileTopController>(
                        AppDefine.SceneType.ProfileTop.ToString(), profileTopData, null, TransitionTime);
                },
                null);
        }

        // パーツクリック
        public override void OnClickCharacter(Alice.Model.Character.CharacterModel characterModel)
        {
            // @note キャラクタパーツタップ時の処理を流用
            OnPressCharacter(characterModel);
        }
    }
}
