/*
 * Fills one scroller cell for either a reply or a thread. Setup picks a background sprite and
 * button visibility from ownership and deletion. One of the SetupBy... helpers then writes the
 * name, time, reply count and reply-to link. SetJobImage loads the poster's character icon
 * asynchronously. Id and userName are kept from the last Setup and are what the report buttons
 * send to the handler on BaseController.Instance's object.
 */
using UnityEngine;
using EnhancedUI.EnhancedScroller;
using Alice.Model.Bbs;
using UnityEngine.UI;
using System;
using Alice.View.Bbs.ReplyList;
using Alice.Model.Character;
using Aries.Common;
using Alice.AssetBundle.Character;
using Alice.Data.Bbs;
using Aries.Coroutines;
using Aries.Http.Util;
using RenvaNix.Core.Local;
using System.Linq;
using Alice.Controller.Common;
using UnityEngine.EventSystems;
using Alice.EventHandler.Bbs;

namespace Alice.View.Bbs.Common
{
    public class BbsReplyListItemView : EnhancedScrollerCellView
    {
        /// <summary>
        /// Kept only for the report popups, which receive it together with Id.
        /// </summary>
        private String userName;
        [SerializeField]
        private Text userNameValueText;

        [SerializeField]
        private Text createTimeValueText;

        [SerializeField]
        private Text bbsReplyUserValueText;

        [SerializeField]
        private Text bbsCommentValueText;

        [SerializeField]
        private Text replyCountValueText;

        [SerializeField]
        private GameObject bbsCommentFooter;

        [SerializeField]
        private GameObject bbsReplyUserButton;

        [SerializeField]
        private RectTransform objRectTransform;

        [SerializeField]
        private Image bbsBgImage;

        [SerializeField]
        private GameObject bbsIconParts;

        [SerializeField]
        private Image replyListIconImage;

        /// <summary>
        /// Index 0 is the own-post background and index 1 the others' background, so at least two
        /// sprites must be assigned.
        /// </summary>
        [SerializeField]
        private Sprite[] bgImageList;

        [SerializeField]
        private GameObject threadReportButton;
        [SerializeField]
        private GameObject replyReportButton;
        [SerializeField]
        private BbsConversationButton conversationButton;
        [SerializeField]
        private BbsDeletePopupButton deleteButton;
        [SerializeField]
        private BbsShowConversationButton showConversationButton;

        public int Id{ get; private set; }

        public void Setup(BbsReplyModel model, bool readOnlyItem = false)
        {
            Id = model.Id;
            userName = model.UserName;

            // Any DeleteFlag other than NotDelete counts as deleted.
            var isDeleted = (model.DeleteFlag != BbsReplyDeleteFlag.NotDelete);
            var isOwn = model.IsOwn();
            // hasChild decides whether the show-conversation button appears and, for own live
            // replies, whether the comment footer appears.
            var hasChild = (model.ReceiveCount != 0);

            threadReportButton.SetActive(false);


            // The four branches cover every combination of ownership and deletion. The deleted
            // branches leave bbsCommentFooter untouched, so it keeps the state from the previous
            // setup of this cell.
            if (isOwn && isDeleted)
            {
                bbsBgImage.sprite = bgImageList[0];
                deleteButton.gameObject.SetActive(false);
                replyReportButton.SetActive(false);
                showConversationButton.gameObject.SetActive(false);
                conversationButton.gameObject.SetActive(false);

                SetupByDeletedReplyData(model);
            }
            else if (isOwn && !isDeleted)
            {
                bbsBgImage.sprite = bgImageList[0];
                deleteButton.gameObject.SetActive(true);
                replyReportButton.SetActive(false);
                bbsCommentFooter.SetActive(hasChild);
                showConversationButton.gameObject.SetActive(hasChild);
                conversationButton.gameObject.SetActive(false);

                SetupByReplyData(model, readOnlyItem);
            }
            else if (!isOwn && isDeleted)
            {
                bbsBgImage.sprite = bgImageList[1];
                deleteButton.gameObject.SetActive(false);
                replyReportButton.SetActive(false);
                showConversationButton.gameObject.SetActive(false);
                conversationButton.gameObject.SetActive(false);

                SetupByDeletedReplyData(model);
            }
            else if (!isOwn && !isDeleted)
            {
                bbsBgImage.sprite = bgImageList[1];
                deleteButton.gameObject.SetActive(false);
                // The report button is offered only on others' live replies that are not yet
                // reported.
                replyReportButton.SetActive(!model.IsReported);
                bbsCommentFooter.SetActive(true);
                showConversationButton.gameObject.SetActive(hasChild);
                conversationButton.gameObject.SetActive(true);

                SetupByReplyData(model, readOnlyItem);
            }

            // Read-only items never show either conversation button, overriding whatever the
            // branch chose; the same flag also reaches SetupByReplyData as isGrandChild.
            if (readOnlyItem)
            {
                conversationButton.gameObject.SetActive(false);
                showConversationButton.gameObject.SetActive(false);
            }

            // Runs after the helpers, for deleted replies too, so the comment text always comes
            // from GetComment.
            bbsCommentValueText.text = model.GetComment();

            bbsIconParts.GetComponent<BbsPlayerIconButton>().SetUserId(model.UserId);

            this.SetJobImage(model.UserId);
        }

        public void Setup(BbsThreadModel model)
        {
            Id = model.Id;
            userName = model.UserName;

            // Own threads never show the report button, and others show it until reported;
            // SetupByThreadData repeats this decision.
            if (model.IsOwn())
            {
                threadReportButton.SetActive(false);
            }
            else
            {
                threadReportButton.SetActive(!model.IsReport);
            }

            // Threads always use the others' background, even when the thread is one's own.
            bbsBgImage.sprite = bgImageList[1];

            this.SetupByThreadData(model);

            replyReportButton.SetActive(false);
            bbsCommentFooter.SetActive(false);
            showConversationButton.gameObject.SetActive(false);
            conversationButton.gameObject.SetActive(false);
            deleteButton.gameObject.SetActive(false);

            this.SetJobImage(model.UserId);
        }

        private void SetupByDeletedReplyData(BbsReplyModel model)
        {
            userNameValueText.text = string.Format("【{0}】{1}", model.Number, model.UserName);

            // Posts created at or before exactly one year before ServerTime.Now show the year;
            // newer ones show month, day and time without the year.
            DateTime aYearAgo = ServerTime.Now.AddYears(-1);
            if(model.CreatedTime <= aYearAgo)
            {
                // 1年前
                createTimeValueText.text = model.CreatedTime.ToString("yyyy/MM/dd HH:mm");
            }
            else
            {
                createTimeValueText.text = model.CreatedTime.ToString("MM/dd HH:mm");
            }

            // Counts above 999 are capped as "999+"; otherwise "#,0" prints the plain number, e.g.
            // 42 gives "42" and 999 gives "999".
            if (model.ReceiveCount > 999)
            {
                replyCountValueText.text = "999+";
            }
            else
            {
                replyCountValueText.text = model.ReceiveCount.ToString("#,0");
            }

            bbsReplyUserButton.SetActive(false);
        }

        private void SetupByThreadData(BbsThreadModel model)
        {
            userNameValueText.text = model.UserName;
            DateTime aYearAgo = ServerTime.Now.AddYears(-1);
            if(model.CreatedTime <= aYearAgo)
            {
                // 1年前
                createTimeValueText.text = model.CreatedTime.ToString("yyyy/MM/dd");
            }
            else
            {
                createTimeValueText.text = model.CreatedTime.ToString("MM/dd HH:mm");
            }

            if (!model.IsOwn())
            {
                this.SetThreadReportButtonActive(!model.IsReport);
            }

            bbsReplyUserButton.SetActive(false);
            // The thread's Description fills the comment text.
            bbsCommentValueText.text = model.Description;
        }

        private void SetupByReplyData(BbsReplyModel model, bool isGrandChild)
        {
            // Only own replies can be deleted, so only they give the delete button this reply's
            // Id.
            if(model.IsOwn())
            {
                deleteButton.SetId(model.Id);
            }

            userNameValueText.text = string.Format("【{0}】{1}", model.Number, model.UserName);

            DateTime aYearAgo = ServerTime.Now.AddYears(-1);
            // Unlike the deleted-reply formats, these patterns drop zero padding, so single-digit
            // months, days and hours print as one digit.
            if(model.CreatedTime <= aYearAgo)
            {
                // 1年前
                createTimeValueText.text = model.CreatedTime.ToString("yyyy/M/d");
            }
            else
            {
                createTimeValueText.text = model.CreatedTime.ToString("M/d H:mm");
            }

            if (model.ReceiveCount > 999)
            {
                replyCountValueText.text = "999+";
            }
            else
            {
                replyCountValueText.text = model.ReceiveCount.ToString("#,0");
            }

            // A child reply shows the reply-to button with the target's text. The target's
            // ToNumber is passed to the name button only when the item is not read-only.
            if (model.IsChildReply())
            {
                bbsReplyUserButton.SetActive(true);
                bbsReplyUserValueText.text = model.GetReplyUserText();

                if(!isGrandChild)
                {
                    bbsReplyUserButton.GetComponent<BbsOrgPlayerNameButton>().SetUp(model.ToNumber);
                }
            }
            else
            {
                bbsReplyUserButton.SetActive(false);
            }

            // Both conversation buttons get the Id and Number even when Setup then hides them.
            conversationButton.SetUp(model.Id, model.Number);
            showConversationButton.SetUp(model.Id, model.Number);
        }

        public void SetReplyReportButtonActive(bool isActive)
        {
            replyReportButton.SetActive(isActive);
        }

        public void SetThreadReportButtonActive(bool isActive)
        {
            threadReportButton.SetActive(isActive);
        }

        public void SetDeleteButtonActive(bool isActive)
        {
            deleteButton.gameObject.SetActive(isActive);
        }

        public RectTransform GetTextRectRansform()
        {
            return objRectTransform;
        }


        public void SetJobImage(int userId)
        {
            // Looks up the first stored user record for this userId; the icon button gets the
            // userId either way.
            BbsUserDataRecord userData = Rdb.Instance.GetDataSync<BbsUserDataRecord>(u => u.userId == userId).FirstOrDefault();
            bbsIconParts.GetComponent<BbsPlayerIconButton>().SetUserId(userId);

            // Without a record the method stops after a warning, and the icon keeps its previous
            // sprite.
            if(userData == null)
            {
                Debug.LogWarning("UserDataがみつかりません");
                return;
            }

            CharacterModel model = CharacterModelRepository.Instance.GetByCharacterMstId(userData.currentCharacterMstId);
            // The sprite is loaded in a coroutine and set only when loading calls back, so the
            // icon updates after Setup has returned.
            AriesCoroutine.Process(CharacterAssetLoader.Instance.LoadCharacterSSprite(model, res =>
            {
                replyListIconImage.sprite = res;
            }));
        }

        public void OnClickReportThreadButton()
        {
            // Sends the Id and userName from the last Setup. ExecuteEvents calls the handler only
            // if a component on BaseController.Instance's object implements
            // IBbsReportEventHandler.
            ExecuteEvents.Execute<IBbsReportEventHandler>(
            BaseController.Instance.gameObject, null,
            (controller, data) => controller.OnOpenReportThreadPopup(Id, userName)
        );
        }

        public void OnClickReportReplyButton()
        {
            ExecuteEvents.Execute<IBbsReportEventHandler>(
            BaseController.Instance.gameObject, null,
            (controller, data) => controller.OnOpenReportReplyPopup(Id, userName)
        );
        }
    }
}
