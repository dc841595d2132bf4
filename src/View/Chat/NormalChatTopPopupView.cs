using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

using LitJson;

using Aries;
using Aries.Chat;
using Aries.Common;

using RenvaNix;
using RenvaNix.Core.Extension;

using Alice.AssetBundle.Chat;
using Alice.Config;
using Alice.Controller;
using Alice.Data.Chat;
using Alice.EventHandler.Chat;
using Alice.Model.Card;
using Alice.Model.Chat;
using Alice.Model.Character;
using Alice.Model.Penalty;
using Alice.Model.User;
using Alice.Net.Http.Chat;
using Alice.View.Common;

namespace Alice.View.Chat
{
    public class NormalChatTopPopupView : PopupView
    {
        #region UI Prefab

        [SerializeField] InputChatPartsView chatInputParts;

        // 上タブボタン
        [SerializeField] GameObject chatTabButtonParts;
        [SerializeField] GameObject guildChatDisableButton;
        [SerializeField] GameObject guildChatEnableButton;
        [SerializeField] GameObject groupChatDisableButton;
        [SerializeField] GameObject groupChatEnableButton;
        [SerializeField] GameObject directChatDisableButton;
        [SerializeField] GameObject directChatEnableButton;

        // ギルドチャット用
        [SerializeField] GameObject guildChatParts;

        // グループチャット用
        [SerializeField] GameObject groupChatParts;

        // ダイレクトチャット用
        [SerializeField] GameObject directChatParts;

        [SerializeField] GameObject disableChatInput;
        [SerializeField] GameObject attentionGuildBadgeImage;

        // グループチャット用
        [SerializeField] GameObject groupChatTopScrollView;
        [SerializeField] GameObject groupChatScrollView;
        [SerializeField] Text groupChatNameText;
        [SerializeField] GameObject groupNamePartsForMaster;
        [SerializeField] GameObject groupNameIconForMember;
        [SerializeField] GameObject groupChatTopFooter;
        [SerializeField] GameObject groupChatFooter;
        [SerializeField] GameObject createNewGroupOffButton;
        [SerializeField] GameObject attentionGroupBadgeImage;
        [SerializeField] GameObject noGroupChatDataTextObj;
        [SerializeField] GameObject groupLeaveButton;
        [SerializeField] GameObject groupRemoveButton;

        // ダイレクトチャット用
        [SerializeField] GameObject directChatTopScrollView;
        [SerializeField] GameObject directChatScrollView;
        [SerializeField] Text directChatNameText;
        [SerializeField] GameObject attentionDirectBadgeImage;
        [SerializeField] GameObject noDirectChatDataTextObj;
        [SerializeField] RectTransform directChatMemberListRect;

        // グループチャットトップ用
        [SerializeField] GroupChatTopListView groupChatTopList;

        // ダイレクトチャットトップ用
        [SerializeField] DirectChatMemberListView directChatMemberList;

        // メッセージ表示用
        [SerializeField] ChatListView guildChatListView;
        [SerializeField] ChatListView groupChatListView;
        [SerializeField] ChatListView directChatListView;

        [SerializeField] Text[] templateTexts;
        [SerializeField] InputField inputFieldChatText;
        private UserModel userModel;
        private List<ChatFixedMessageDataModel> fixedMessageModelList;
        private List<ChatStampMstModel> stampModelList;
        private IEnumerable<CharacterModel> characterModelItr;
        
        
        [SerializeField] private Text joinedNowNumberText;
        [SerializeField] private Text joinedMaxNumberText;
        [SerializeField] private Text joinedDirectNowNumberText;

        [SerializeField] GameObject notJoinedParts;

        [SerializeField] GameObject loadingImageObj;

        [SerializeField] GameObject chatStampPrefab;
        [SerializeField] GameObject chatStampScrollSnapItemPrefab;
        [SerializeField] RectTransform StampListParent;

        [SerializeField] private Gallanex.View.Common.InfiniteScrollSnapSelector chatStampScrollViewSnapSelector;

        [SerializeField] CanvasGroup normalCanvasGroup;

        #endregion

        private bool guildChatExist = true;

        // ノーマルチャット画面タイプ(タブ)
        public enum PageType
        {
            Guild, //ギルド
            Group, //グループ
            Direct, //ダイレクト
        }

        private PageType pageType;

        // ビルボード判定用
        IEnumerable<NewMessageList> lastNewMessageList = null;

        // リストにメッセージを追加する際に比較する用の１つ前のリスト．
        IEnumerable<Message> messageItrGroupBefore = new List<Message>();
        IEnumerable<Message> messageItrGuildBefore = new List<Message>();
        IEnumerable<Message> messageItrDirectBefore = new List<Message>();

        private readonly int stampPageNum = 10;

        // リストに保存するメッセージ数
        private readonly int maxMessageNum = 50;

        // スタンプ表示チェック用
        public static string stampCheckStr = "\u0008送出貼圖\u000C";

        public override void Show<T>(Transform container, T data, Action action)
        {
            // カスタムデータに変換
            NormalChatPopupData dataStruct = (object) data as NormalChatPopupData;
            userModel = dataStruct.userModel;
            fixedMessageModelList = dataStruct.fixedMessageModelList;
            stampModelList = dataStruct.stampModelList;
            stampModelList = dataStruct.stampModelList;
            characterModelItr = dataStruct.characterModelItr;
            base.Show(container, data, action);

            // UIの初期化
            templateTexts.Take(templateTexts.Count() < fixedMessageModelList.Count()
                ? templateTexts.Count()
                : fixedMessageModelList.Count()).For((elem, index) =>
            {
                elem.text = fixedMessageModelList[index].chatFixedMessageData.fixedMessage;
            });

            // スタンプ一覧スナップスクロール生成
            chatStampScrollViewSnapSelector.HorizontalPages =
                1 + (stampModelList.Count - 1) / stampPageNum;
            StampListParent.sizeDelta = new Vector2(StampListParent.sizeDelta.x * chatStampScrollViewSnapSelector.HorizontalPages, StampListParent.sizeDelta.y);

            var chatStampScrollSnapItemList = new List<GameObject>();
            for (int i = 0; i < chatStampScrollViewSnapSelector.HorizontalPages; i++)
            {
                var instanceChatStampScrollSnapItem = Instantiate(chatStampScrollSnapItemPrefab);
                instanceChatStampScrollSnapItem.transform.SetParent(StampListParent, false);
                chatStampScrollSnapItemList.Add(instanceChatStampScrollSnapItem);
            }

            chatStampScrollViewSnapSelector.AddInfiniteScrollSnapHandler();

            stampModelList.For((elem, index) =>
            {
                // スタンプ生成処理
                var instanceStampItem = Instantiate(chatStampPrefab);
                instanceStampItem.transform.SetParent(chatStampScrollSnapItemList[(index) / stampPageNum].transform,
                    false);
                var instanceStampButton = instanceStampItem.GetComponent<Button>();
                instanceStampButton.onClick.AddListener(() => SendStamp(index));
                instanceStampButton.onClick.AddListener(() => { chatInputParts.CloseChatStampTemplate(); });

                var instanceStampItemImage = instanceStampItem.GetComponent<Image>();

                StartCoroutine(AriesSingleton<ChatAssetLoader>.Instance.LoadStampSprite(elem,
                    (x => { instanceStampItemImage.sprite = x; })));
            });

            // ユーザーが参加しているルーム情報を取得
            ExecuteEvents.Execute<INormalChatEventHandler>(Controller.Common.BaseController.Instance.gameObject, null, (handler, eventData) => { handler.OnGetChatRoomList(this, dataStruct.directUserId, dataStruct.directUserName); });
            if (dataStruct.directUserId > 0)
            {
                pageType = PageType.Direct;
            }
            else
            {
                pageType = PageType.Guild;
            }
            TabInit((int) pageType);

            // タブごとの初期化
            guildChatListView.Init(stampModelList);
            groupChatListView.Init(stampModelList);
            directChatListView.Init(stampModelList);


            // 参加数表示の最大値
            joinedMaxNumberText.text = LoadedConfig.MaxChatJoinRoomNum.ToString();

            LoadStarted();
        }

        /// <summary>
    /// ノーマルチャット子ポップアップ表示イベント.
    /// GroupNameChangeBoxView,
    /// GroupMemberListView,
    /// GroupRoomStatusView,
    /// GroupLeaveView,
    /// UserGuideView,
    /// CreateOpenChat,
    /// CreateOpenChatRoom,
    /// CreatePasswordChat,
    /// CreateMemberList,
    /// UpdateGroupMemberList,
    /// ActiveGroupRoomInfo,
    /// ActiveDirectRoomInfo,
    /// AddGroupJoinPopup,
    /// AddDirectMemberPopup,
    /// SelectGroupPopup,
    /// DirectMemberListView,
    /// DirectRemoveView,
    /// </summary>
    /// <param name="pagePopupName"></param>

    public void ShowChatPopup(string pagePopupName)
        {
            ExecuteEvents.Execute<INormalChatEventHandler>(Controller.Common.BaseController.Instance.gameObject, null, (handler, eventData) => { handler.OnShowChatPopup(pagePopupName, groupChatNameText.text, null); });
        }

        /// <summary>
        /// 友達/グループ/ギルド招待アプリ導線表示中の背景の透明度を切り替えるために使用.
        /// </summary>
        /// <param name="alpha">0.0f-1.0fの間で任意の数値を設定すれば透明度を変更できる.</param>
        public void SetAlpha(float alpha)
        {
            this.normalCanvasGroup.alpha = alpha;
        }

        #region 利用規約開閉通信用

        /// <summary>
        /// ノーマルチャット利用規約ポップアップ表示イベント
        /// </summary>
        public void OpenContract()
        {
            chatInputParts.OpenChatContract();
        }

        #endregion

        /// <summary>
        /// 他のチャットで来たメッセージなどをセットする
        /// </summary>
        public void SetNewMessageList(IEnumerable<NewMessageList> newMessageItr)
        {
            lastNewMessageList = newMessageItr;
            if (newMessageItr.Where(x => x.roomType == (int) ChatRoomType.Guild).Count() > 0 && pageType != PageType.Guild)
            {
                attentionGuildBadgeImage.SetActive(true);
            }
            else
            {
                attentionGuildBadgeImage.SetActive(false);
            }
            if (newMessageItr.Where(x => x.roomType == (int) ChatRoomType.Group).Count() > 0 && pageType != PageType.Group)
            {
                attentionGroupBadgeImage.SetActive(true);
            }
            else
            {
                attentionGroupBadgeImage.SetActive(false);
            }
            if (newMessageItr.Where(x => x.roomType == (int) ChatRoomType.Direct).Count() > 0 && pageType != PageType.Direct)
            {
                attentionDirectBadgeImage.SetActive(true);
            }
            else
            {
                attentionDirectBadgeImage.SetActive(false);
            }

            groupChatTopList.SetNewMessageItr(newMessageItr.Where(x => x.roomType == (int) ChatRoomType.Group));
            directChatMemberList.SetNewMessageItr(newMessageItr.Where(x => x.roomType == (int) ChatRoomType.Direct));
        }

        /// <summary>
        /// ギルドチャットをセットするイベント.
        /// </summary>
        public void SetGuildRoom(ChatRoom roomGuild)
        {
            guildChatExist = roomGuild != null;
        }

        /// <summary>
        /// グループチャットをセットするイベント.
        /// </summary>
        public void SetGroupRoomList(List<ChatRoom> roomGroupList)
        {
            if (roomGroupList == null)
            {
                Debug.LogWarningFormat("SetGroupRoomList is null");
                return;
            }

            if (userModel == null)
            {
                StartCoroutine(AriesSingleton<UserModelRepository>.Instance.GetUserData(res =>
                {
                    userModel = res;
                    SetGroupRoomListCallback(roomGroupList);
                }));
            }
            else
            {
                SetGroupRoomListCallback(roomGroupList);
            }
        }

        private void SetGroupRoomListCallback(List<ChatRoom> roomGroupList)
        {
            // グループチャットなどのメッセージがなければ
            if (roomGroupList.Count == 0)
            {
                noGroupChatDataTextObj.SetActive(true);
            }
            else
            {
                noGroupChatDataTextObj.SetActive(false);
            }

            if (roomGroupList.Count < LoadedConfig.MaxChatJoinRoomNum)
            {
                joinedNowNumberText.color =
                    TextColorConfig.GetRgbColor(TextColorConfig.TextColor.Cream);
            }
            else
            {
                joinedNowNumberText.color =
                    TextColorConfig.GetRgbColor(TextColorConfig.TextColor.Red);
            }

            groupChatTopList.SetGroupChatTopList(roomGroupList, userModel.UserId);
            joinedNowNumberText.text = roomGroupList.Count.ToString();
            // 新規グループ作成ボタンを非表示に
            createNewGroupOffButton.SetActive(false);
        }

        /// <summary>
        /// ダイレクトチャットをセットするイベント.
        /// </summary>
        public void SetDirectRoomList(Dictionary<int, ChatUserInfo> directMemberDic,
            List<CardMstModel> cardMstModelList, Action<CardMstModel, Action<Sprite>> setImage)
        {
            if (directMemberDic.Count > 0)
            {
                noDirectChatDataTextObj.SetActive(false);

                joinedDirectNowNumberText.color =
                    TextColorConfig.GetRgbColor(TextColorConfig.TextColor.Cream);
            }
            else
            {
                noDirectChatDataTextObj.SetActive(true);

                joinedDirectNowNumberText.color =
                    TextColorConfig.GetRgbColor(TextColorConfig.TextColor.Red);
            }

            directChatMemberList.SetDirectChatMemberList(directMemberDic, cardMstModelList, setImage);
            joinedDirectNowNumberText.text = directChatMemberList.GetCount().ToString();
        }

        public void ClearRoomList()
        {
            groupChatTopList.ClearGroupChatTopList();
            directChatMemberList.ClearDirectChatMemberList();
            createNewGroupOffButton.SetActive(true);
        }

        /// <summary>
        /// 各ルームの最新メッセージをトップ画面のリストにセットする
        /// </summary>
        /// <param name="latestMessageListModel"></param>
        public void SetLatestMessageList(ChatRoomLatestMessageListModel latestMessageListModel)
        {
            // スタンプメッセージをスタンプ送信確認メッセージに変換し、そのリストを返す
            var replaceMessageList =
                latestMessageListModel.chatRoomLatestMessageList.messageList.Select(x =>
                {
                    if (stampModelList.Select(y => y.chatStampMstRecord.replaceMessage).Contains(x.data))
                    {
                        var message = new MessageList();
                        message.createdTime = x.createdTime;
                        message.roomId = x.roomId;
                        message.roomType = x.roomType;
                        message.data = stampCheckStr;
                        return message;
                    }

                    return x;
                });

            // メッセージの中からグループのものだけ
            groupChatTopList.SetLatestMessageItr(replaceMessageList.Where(x => x.roomType == (int) ChatRoomType.Group));

            // メッセージの中からダイレクトのものだけ
            directChatMemberList.SetLatestMessageItr(
                replaceMessageList.Where(x => x.roomType == (int) ChatRoomType.Direct));
        }

        public void SetGuildChatMessageList(IEnumerable<Message> messageList)
        {
            // リストに保存できるデータ数より古いやつ整理
            guildChatListView.DestroyOldMessage(messageList.Skip(messageList.Count() - maxMessageNum));

            var newMessageItr = messageList.Where(x => !messageItrGuildBefore.Select(y => y.messageId).Contains(x.messageId));

            newMessageItr.For((elem, index) =>
            {
                // まだギルドのリストポップアップが生成されていなければ実行しない
                if (guildChatListView.gameObject.activeInHierarchy == false)
                {
                    return;
                }

                int oneDayMultiple = 0;

                if (index == 0)
                {
                    // 履歴が一つも無く日付が一致していなければ1日複数とする
                    if (messageItrGuildBefore.Count() == 0 && elem.createdTime.Date != DateTime.Today)
                    {
                        oneDayMultiple = 1;
                    }
                    else if (messageItrGuildBefore.Count() > 0)
                    {
                        oneDayMultiple = (elem.createdTime.Date - messageItrGuildBefore.Last().createdTime.Date).Days;
                    }
                }
                else if (index > 0)
                {
                    oneDayMultiple = (elem.createdTime.Date - newMessageItr.ElementAt(index - 1).createdTime.Date).Days;
                }

                // 前のメッセージと日付が変わっていたら日付線設置
                if (oneDayMultiple > 0)
                {
                    guildChatListView.SetDateLine(elem.createdTime.Date);
                }

                // 送信したメッセージかどうか
                if (elem.userId == userModel.UserId)
                {
                    // 自分が送信したメッセージ
                    guildChatListView.SetSelfMessage(elem);
                }
                else
                {
                    // キャラクターデータを作成
                    var characterData = JsonMapper.ToObject<ChatCharacterData>(elem.parameter);

                    guildChatListView.SetOtherMessage(elem,
                        characterModelItr.FirstOrDefault(x => x.CharacterMstId == characterData.characterMstId),
                        elem.userName);
                }
            });

            messageItrGuildBefore = new List<Message>(messageList);
        }

        public void ClearGroupChatMessageList()
        {
            messageItrGroupBefore = new List<Message>();
            groupChatListView.ClearMessage();
        }

        public void SetGroupChatMessageList(IEnumerable<Message> messageList)
        {
            // リストに保存できるデータ数より古いやつ整理
            groupChatListView.DestroyOldMessage(messageList.Skip(messageList.Count() - maxMessageNum));

            var newMessageItr =
                messageList.Where(x => !messageItrGroupBefore.Select(y => y.messageId).Contains(x.messageId));

            newMessageItr.For((elem, index) =>
            {
                int oneDayMultiple = 0;

                if (index == 0)
                {
                    // 履歴が一つも無く日付が一致していなければ1日複数とする
                    if (messageItrGroupBefore.Count() == 0 && elem.createdTime.Date != DateTime.Today)
                    {
                        oneDayMultiple = 1;
                    }
                    else if (messageItrGroupBefore.Count() > 0)
                    {
                        oneDayMultiple = (elem.createdTime.Date - messageItrGroupBefore.Last().createdTime.Date).Days;
                    }
                }
                else if (index > 0)
                {
                    oneDayMultiple = (elem.createdTime.Date - newMessageItr.ElementAt(index - 1).createdTime.Date).Days;
                }

                // 前のメッセージと日付が変わっていたら日付線設置
                if (oneDayMultiple > 0)
                {
                    groupChatListView.SetDateLine(elem.createdTime.Date);
                }

                // 送信したメッセージかどうか
                if (elem.userId == userModel.UserId)
                {
                    // 自分が送信したメッセージ
                    groupChatListView.SetSelfMessage(elem);
                }
                else
                {
                    // キャラクターデータを作成
                    var characterData = JsonMapper.ToObject<ChatCharacterData>(elem.parameter);

                    groupChatListView.SetOtherMessage(elem,
                        characterModelItr.FirstOrDefault(x => x.CharacterMstId == characterData.characterMstId),
                        elem.userName);
                }
            });

            messageItrGroupBefore = new List<Message>(messageList);
        }

        public void ClearDirectChatMessageList()
        {
            messageItrDirectBefore = new List<Message>();
            directChatListView.ClearMessage();
        }

        public void SetDirectChatMessageList(IEnumerable<Message> messageList)
        {
            // リストに保存できるデータ数より古いやつ整理
            directChatListView.DestroyOldMessage(messageList.Skip(messageList.Count() - maxMessageNum));

            var newMessageItr =
                messageList.Where(x => !messageItrDirectBefore.Select(y => y.messageId).Contains(x.messageId));

            newMessageItr.For((elem, index) =>
            {
                int oneDayMultiple = 0;

                if (index == 0)
                {
                    // 履歴が一つも無く日付が一致していなければ1日複数とする
                    if (messageItrDirectBefore.Count() == 0 && elem.createdTime.Date != DateTime.Today)
                    {
                        oneDayMultiple = 1;
                    }
                    else if (messageItrDirectBefore.Count() > 0)
                    {
                        oneDayMultiple = (elem.createdTime.Date - messageItrDirectBefore.Last().createdTime.Date).Days;
                    }
                }
                else if (index > 0)
                {
                    oneDayMultiple = (elem.createdTime.Date - newMessageItr.ElementAt(index - 1).createdTime.Date).Days;
                }

                // 前のメッセージと日付が変わっていたら日付線設置
                if (oneDayMultiple > 0)
                {
                    directChatListView.SetDateLine(elem.createdTime.Date);
                }

                // 送信したメッセージかどうか
                if (elem.userId == userModel.UserId)
                {
                    // 自分が送信したメッセージ
                    directChatListView.SetSelfMessage(elem);
                }
                else
                {
                    // キャラクターデータを作成
                    var characterData = JsonMapper.ToObject<ChatCharacterData>(elem.parameter);

                    directChatListView.SetOtherMessage(elem,
                        characterModelItr.FirstOrDefault(x => x.CharacterMstId == characterData.characterMstId),
                        elem.userName);
                }
            });

            messageItrDirectBefore = new List<Message>(messageList);
        }

        #region テキストメッセージ送信

        /// <summary>
        /// テキスト選択直後に利用規約アラートを閉じる場合のイベント
        /// </summary>
        public void CancelSendTextMessage()
        {
            chatInputParts.CloseChatContract();
            inputFieldChatText.text = string.Empty;
        }

        /// <summary>
        /// 利用規約に同意後のメッセージ送信
        /// </summary>
        public void SendTextMessageWithAgreement()
        {
            chatInputParts.CloseChatContract();

            // サーバーへ通知
            ExecuteEvents.Execute<INormalChatEventHandler>(Controller.Common.BaseController.Instance.gameObject, null, (handler, eventData) => { handler.OnSendMessage(inputFieldChatText.text, MessageType.Message); });

            //入力値を初期化
            inputFieldChatText.text = string.Empty;
        }

        #endregion

        #region プリセットメッセージ送信

        public void SendFixedMessage(int fixedNum)
        {
            Debug.Log(templateTexts[fixedNum].text);
            ExecuteEvents.Execute<INormalChatEventHandler>(Controller.Common.BaseController.Instance.gameObject, null, (handler, eventData) => { handler.OnSendMessage(templateTexts[fixedNum].text, MessageType.Fixed); });
        }

        #endregion

        #region スタンプメッセージ送信

        public void SendStamp(int stampNum)
        {
            ExecuteEvents.Execute<INormalChatEventHandler>(Controller.Common.BaseController.Instance.gameObject, null, (handler, eventData) => { handler.OnSendMessage(stampModelList[stampNum].chatStampMstRecord.replaceMessage, MessageType.Stamp); });
            
            //入力値を初期化
            inputFieldChatText.text = string.Empty;
        }

        #endregion

        public void SetSelectedTabPage(int pageNum)
        {
            if ((int) pageType != pageNum)
            {
                ChatRoomType nextRoomType;
                pageType = (PageType) pageNum;
                switch (pageType)
                {
                    case PageType.Guild:
                        nextRoomType = ChatRoomType.Guild;
                        break;
                    case PageType.Group:
                        nextRoomType = ChatRoomType.Group;
                        break;
                    case PageType.Direct:
                        nextRoomType = ChatRoomType.Direct;
                        break;
                    default:
                        nextRoomType = ChatRoomType.Guild;
                        break;
                }

                LoadStarted();
                
                // 終了通知
                ExecuteEvents.Execute<INormalChatEventHandler>(Controller.Common.BaseController.Instance.gameObject, null, (handler, eventData) => { handler.OnExitToNextTab(nextRoomType, () =>
                {
                    if (this != null)
                    {
                        TabInit(pageNum);
                        LoadFinished();
                    }
                }); });
            }
        }

        public void TabInit(int pageNum)
        {
            pageType = (PageType) pageNum;

            // 上部タブプレハブを初期化
            chatTabButtonParts.SetActive(true);

            //ギルドタブ
            guildChatDisableButton.SetActive(pageType == PageType.Guild);
            guildChatEnableButton.SetActive(pageType != PageType.Guild);
            //デフォルトはギルドタブ
            if (guildChatExist)
            {
                guildChatParts.SetActive(pageType == PageType.Guild); //入力
                notJoinedParts.SetActive(false);
                disableChatInput.SetActive(pageType != PageType.Guild || GetIsPenalty());
            }
            else
            {
                guildChatParts.SetActive(false);
                notJoinedParts.SetActive(pageType == PageType.Guild);
                disableChatInput.SetActive(true);
            }

            //グループタブ
            groupChatDisableButton.SetActive(pageType == PageType.Group);
            groupChatEnableButton.SetActive(pageType != PageType.Group);
            groupChatParts.SetActive(pageType == PageType.Group); //入力
            groupChatTopScrollView.SetActive(pageType == PageType.Group); //チャットルーム一覧
            groupChatTopFooter.SetActive(pageType == PageType.Group); //検索・新規作成
            groupChatScrollView.SetActive(pageType != PageType.Group); //チャット内容
            groupChatFooter.SetActive(pageType != PageType.Group); //入力


            //ダイレクトタブ
            directChatDisableButton.SetActive(pageType == PageType.Direct);
            directChatEnableButton.SetActive(pageType != PageType.Direct);
            directChatParts.SetActive(pageType == PageType.Direct); //入力
            directChatTopScrollView.SetActive(pageType == PageType.Direct); //検索
            directChatScrollView.SetActive(pageType != PageType.Direct); //チャット一覧

            if (pageType == PageType.Guild)
            {
                attentionGuildBadgeImage.SetActive(false);
            }

            if (pageType == PageType.Group)
            {
                attentionGroupBadgeImage.SetActive(false);
            }

            if (pageType == PageType.Direct)
            {
                attentionDirectBadgeImage.SetActive(false);
            }
        }

        private bool GetIsPenalty()
        {
            PenaltyModel penaltyModel = AriesSingleton<PenaltyModelRepository>.Instance.GetOwn();
            if (penaltyModel == null)
            {
                Debug.LogWarning("PenaltyModelRepository GetOwn() return null.");
                return false;
            }

            return penaltyModel.IsPenaltyTime;
        }

        public void LoadStarted()
        {
            loadingImageObj.SetActive(true);
        }

        public void LoadFinished()
        {
            loadingImageObj.SetActive(false);
        }

        #region グループチャットトップ画面

        /// <summary>
        /// グループチャットの「グループ名」の値をセットする
        /// </summary>
        /// <param name="groupNameValueString"></param>
        public void SetGroupNameText(string groupNameValueString)
        {
            groupChatNameText.text = groupNameValueString;
        }

        #endregion

        #region グループチャット画面

        #region グループチャットオープン

        /// <summary>
        /// グループチャットをオープンするイベント
        /// </summary>
        public void OpenGroupChat(bool isMaster)
        {
            chatTabButtonParts.SetActive(false);

            groupChatScrollView.SetActive(true);
            groupChatFooter.SetActive(true);
            groupChatTopScrollView.SetActive(false);
            groupChatTopFooter.SetActive(false);
            disableChatInput.SetActive(false);
            groupLeaveButton.SetActive(!isMaster);
            groupRemoveButton.SetActive(isMaster);
            disableChatInput.SetActive(GetIsPenalty());
            groupNamePartsForMaster.SetActive(isMaster);
            groupNameIconForMember.SetActive(!isMaster);
        }

        #endregion

        #region グループチャットクローズ

        /// <summary>
        /// グループチャットからチャット表示先を戻すイベント
        /// </summary>
        public void ExitGroupChatTop()
        {
            chatTabButtonParts.SetActive(true);

            groupChatScrollView.SetActive(false);
            groupChatFooter.SetActive(false);
            groupChatTopScrollView.SetActive(true);
            groupChatTopFooter.SetActive(true);
            disableChatInput.SetActive(true);
            chatInputParts.CloseChatContract();

            // ルーム情報を一新
            ExecuteEvents.Execute<INormalChatEventHandler>(Controller.Common.BaseController.Instance.gameObject, null, (handler, eventData) => { handler.OnExitGroupChat(); });
        }

        /// <summary>
        /// グループチャットからチャット表示先を戻すイベント
        /// </summary>
        public void ExitLeaveGroupChatTop()
        {
            // ルーム情報を一新
            ExecuteEvents.Execute<INormalChatEventHandler>(Controller.Common.BaseController.Instance.gameObject, null, (handler, eventData) => { handler.OnExitLeaveGroupChat(); });
        }

        /// <summary>
        /// グループチャットからチャット表示先を戻すイベント
        /// </summary>
        public void ExitRemoveGroupChatTop()
        {
            // ルーム情報を一新
            ExecuteEvents.Execute<INormalChatEventHandler>(Controller.Common.BaseController.Instance.gameObject, null, (handler, eventData) => { handler.OnExitRemoveGroupChat(); });
        }

        /// <summary>
        /// 次のルームへ切り替えるため、退出した際に表示を初期化するイベント
        /// </summary>
        public void ExitedCloseGroupChat()
        {
            chatTabButtonParts.SetActive(true);

            groupChatScrollView.SetActive(false);
            groupChatFooter.SetActive(false);
            groupChatTopScrollView.SetActive(true);
            groupChatTopFooter.SetActive(true);
            disableChatInput.SetActive(true);
        }

        #endregion

        #endregion

        #region ダイレクトチャットトップ画面

        /// <summary>
        /// ダイレクトチャットの「ユーザ名」をセットするイベント
        /// </summary>
        public void SetDirectNameText(string directNameValueString)
        {
            directChatNameText.text = directNameValueString;
        }

        #endregion

        #region ダイレクトチャット画面

        #region ダイレクトチャットオープン

        /// <summary>
        /// ダイレクトチャットをオープンするイベント
        /// </summary>
        public void OpenDirectChat()
        {
            chatTabButtonParts.SetActive(false);

            directChatScrollView.SetActive(true);
            directChatTopScrollView.SetActive(false);
            disableChatInput.SetActive(false);
            disableChatInput.SetActive(GetIsPenalty());
        }

        #endregion

        #region ダイレクトチャットクローズ

        /// <summary>
        /// ダイレクトチャットからチャット表示先を戻すイベント
        /// </summary>
        public void BackDirectChatTop()
        {
            chatTabButtonParts.SetActive(true);

            directChatScrollView.SetActive(false);
            directChatTopScrollView.SetActive(true);
            disableChatInput.SetActive(true);
            chatInputParts.CloseChatContract();

            // ルーム情報を一新
            ExecuteEvents.Execute<INormalChatEventHandler>(Controller.Common.BaseController.Instance.gameObject, null, (handler, eventData) => { handler.OnExitDirectChat(); });
        }

        /// <summary>
        /// ダイレクトチャットからチャット表示先を戻すイベント
        /// </summary>
        public void ExitedRemoveDirectChatTop()
        {
            // ルーム情報を一新
            ExecuteEvents.Execute<INormalChatEventHandler>(Controller.Common.BaseController.Instance.gameObject, null, (handler, eventData) => { handler.OnExitRemoveDirectChat(); });
        }

        /// <summary>
        /// 次のルームへ切り替えるため、退出した際に表示を初期化するイベント
        /// </summary>
        public void ExitedCloseDirectChat()
        {
            chatTabButtonParts.SetActive(true);

            directChatScrollView.SetActive(false);
            directChatTopScrollView.SetActive(true);
            disableChatInput.SetActive(true);
            chatInputParts.CloseChatContract();
        }

        #endregion

        #endregion

        #region ポップアップ画面左上の「×ボタン」

        /// <summary>
        /// 非表示にするイベント
        /// </summary>
        public void HideNormalChatPopup()
        {
            ExecuteEvents.Execute<INormalChatEventHandler>(Controller.Common.BaseController.Instance.gameObject, null, (handler, eventData) => { handler.OnHideNormalChatPopup(lastNewMessageList, this); });
        }

        #endregion
    }
}
