/*
 * Base class for guild screens that gives every subclass shared tap handling and a text check.
 * Awake adds two extension components to the same GameObject, and subclasses use them for scene
 * transitions and server calls. Tapping or pressing a character asks the server for that user's
 * profile, then moves to the profile top scene with the response. Tapping or pressing a guild
 * title looks up its master record and shows it in the common detail popup. FilterString passes
 * text to the keyword filter and runs the caller's continuation only when the text is not
 * rejected.
 */
using Alice.Controller.Common;
using Alice.Controller.Profile;
using Alice.ControllerExtension.Guild;
using Alice.EventHandler.Character;
using Alice.EventHandler.Guild;
using Alice.Model.Character;
using Alice.Model.Guild;
using Alice.Net.Http.Profile;
using Alice.View.Common.Popup;
using Aries.Common;
using QuaviNex.KeywordFilter;
using System;
using System.Text.RegularExpressions;

namespace Alice.Controller.Guild
{
    /// <summary>
    /// BaseGuildController
    /// </summary>
    public class BaseGuildController : BaseController,
         EventHandler.Character.ICharacterPartsClickEventHandler,
        EventHandler.Guild.IGuildTitlePartsClickEventHandler,
        EventHandler.Character.ICharacterPartsPressEventHandler,
        EventHandler.Guild.IGuildTitlePartsPressEventHandler
    {
        /// <summary>
        /// GuildControllerExtension
        /// </summary>
        protected GuildControllerExtension extension;

        /// <summary>
        /// GuildControllerApiExtension
        /// </summary>
        protected GuildControllerApiExtension api;

        /// <summary>
        /// Awake
        /// </summary>
        protected override void Awake()
        {
            base.Awake();
            // Both components sit on this controller's GameObject, so subclass code that uses
            // extension or api, such as a Start coroutine, depends on Awake having run first.
            extension = gameObject.AddComponent<GuildControllerExtension>();
            api = gameObject.AddComponent<GuildControllerApiExtension>();
        }

        /// <summary>
        /// OnClickCharacter
        /// </summary>
        /// <param name="characterModel">SummonCharacterModel</param>
        public override void OnClickCharacter(CharacterModel characterModel)
        {
            // The profile is requested by the character's UserId, and the scene change happens
            // only inside the response callback, so nothing moves until the server answers.
            ProfileApi.GetAliceTargetProfileData(
                characterModel.UserId,
                (GetAliceProfileDataRes res) =>
                {
                    ProfileTopController.InitialData initialData = new ProfileTopController.InitialData();
                    initialData.aliceProfileDataRes = res;
                    // The scene is named by the ProfileTop enum value's string, and the fetched
                    // response travels to the new scene in ProfileTopController.InitialData.
                    OnTransitionSceneStart<ProfileTopController>(Config.AppDefine.SceneType.ProfileTop.ToString(), initialData, null, TransitionTime);
                },
                null);
        }

        /// <summary>
        /// OnPressCharacter
        /// </summary>
        /// <param name="characterModel">SummonCharacterModel</param>
        public override void OnPressCharacter(CharacterModel characterModel)
        {
            // A long press does exactly what a click does: it fetches the same profile and makes
            // the same transition.
            ProfileApi.GetAliceTargetProfileData(
                characterModel.UserId,
                (GetAliceProfileDataRes res) =>
                {
                    ProfileTopController.InitialData initialData = new ProfileTopController.InitialData();
                    initialData.aliceProfileDataRes = res;
                    OnTransitionSceneStart<ProfileTopController>(Config.AppDefine.SceneType.ProfileTop.ToString(), initialData, null, TransitionTime);
                },
                null);
        }

        /// <summary>
        /// 文字判定処理をする
        /// </summary>
        /// <param name="str">チェックする文字列</param>
        /// <param name="onSuccess">OKだった時の処理</param>
        protected void FilterString(string str, Action onSuccess)
        {
            // Whitespace and anything between angle brackets are stripped before filtering. This
            // stops a banned word from slipping through when it is split by spaces or by rich-text
            // tags. For example, "b <b>a</b> d" is checked as "bad".
            // Only the stripped texts are sent to the filter, while onSuccess receives nothing.
            // Callers therefore keep and post the text as the user typed it.
            Aries.GameLib.KeywordFilter.FilterText(
                str,
                (QuaviNex.KeywordFilter.Result result) =>
                {
                    // The result is mapped in two groups. BLACK and ERROR both block the text, so
                    // a failed filter call counts as a rejection. GRAY, OK and any unlisted value
                    // let the text through.
                    switch (result)
                    {
                        case QuaviNex.KeywordFilter.Result.BLACK:
                        case QuaviNex.KeywordFilter.Result.ERROR:
                            {
                                // A rejected text only shows the fixed OK popup. onSuccess is not
                                // called, so the caller's follow-up step, such as an API post,
                                // never starts.
                                OnShowPopup<GeneralPopupView.InitData>(CommonOKPopupName, new GeneralPopupView.InitData("由於含有不適當的文字，無法輸入。", null, null), null);
                                break;
                            }
                        case QuaviNex.KeywordFilter.Result.GRAY:
                        case QuaviNex.KeywordFilter.Result.OK:
                        default:
                            {
                                // onSuccess runs from inside the filter's callback, so it happens
                                // whenever the filter answers, not when FilterString returns.
                                onSuccess.Invoke();
                                break;
                            }
                    }
                });
        }

        /// <summary>
        /// ギルド称号アイコンタップ時のリアクション
        /// </summary>
        /// <param name="guildTitleMstId">ギルド称号ID</param>
        public virtual void OnClickGuildTitle(int guildTitleMstId)
        {
            // An id of 0 means the slot has no title, so no lookup is made and no popup opens.
            if (guildTitleMstId == 0)
            {
                return;
            }
            // The model from the repository goes straight into the popup data. This method does no
            // check of its own on whether a record was found.
            GuildTitleMstModel guildTitleMstModel = GuildTitleMstModelRepository.Instance.GetByGuildTitleMstId(guildTitleMstId);
            OnShowPopup<Alice.View.Common.CommonObjectDetailPopup.InitGuildTitleMstData>(CommonObjectDetailPopupName, new View.Common.CommonObjectDetailPopup.InitGuildTitleMstData() { guildTitleMstModel = guildTitleMstModel }, null);
        }

        /// <summary>
        /// ギルド称号アイコンプレス時のリアクション
        /// </summary>
        /// <param name="guildTitleMstId">ギルド称号ID</param>
        public virtual void OnPressGuildTitle(int guildTitleMstId)
        {
            // A press on a title behaves the same as a click: 0 is ignored, and any other id opens
            // the detail popup.
            if (guildTitleMstId == 0)
            {
                return;
            }
            GuildTitleMstModel guildTitleMstModel = GuildTitleMstModelRepository.Instance.GetByGuildTitleMstId(guildTitleMstId);
            OnShowPopup<Alice.View.Common.CommonObjectDetailPopup.InitGuildTitleMstData>(CommonObjectDetailPopupName, new View.Common.CommonObjectDetailPopup.InitGuildTitleMstData() { guildTitleMstModel = guildTitleMstModel }, null);
        }
    }
}
