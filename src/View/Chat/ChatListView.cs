using System;
using System.Collections.Generic;
using System.Linq;
using Aries.Chat;
using Alice.Model.Character;
using Alice.Model.Chat;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Chat
{
    /// <summary>
    /// チャットのメッセージ一覧View. Messages are added at the bottom: own messages on the right,
    /// others on the left, with a date line where the day changes.
    /// </summary>
    public class ChatListView : MonoBehaviour
    {
        /// <summary>
        /// メッセージの親
        /// </summary>
        [SerializeField]
        private Transform content;

        [SerializeField]
        private ScrollRect scrollRect;

        [SerializeField]
        private MyChatPartsView myChatPartsPrefab;

        [SerializeField]
        private OtherChatPartsView otherChatPartsPrefab;

        /// <summary>
        /// 日付線 (its Text shows the date)
        /// </summary>
        [SerializeField]
        private GameObject dateLinePrefab;

        private List<ChatStampMstModel> stampModelList = new List<ChatStampMstModel>();

        /// <summary>
        /// 表示中のパーツ (message parts and date lines, in display order)
        /// </summary>
        private readonly List<GameObject> partsList = new List<GameObject>();

        public void Init(List<ChatStampMstModel> stampModelList)
        {
            this.stampModelList = stampModelList ?? new List<ChatStampMstModel>();
        }

        public void SetDateLine(DateTime date)
        {
            GameObject dateLine = Instantiate(dateLinePrefab, content, false);
            Text dateText = dateLine.GetComponentInChildren<Text>();
            if (dateText != null)
            {
                dateText.text = date.ToString("yyyy/MM/dd");
            }
            Add(dateLine);
        }

        public void SetSelfMessage(Message message)
        {
            MyChatPartsView parts = Instantiate(myChatPartsPrefab, content, false);
            parts.Init(message, GetStampModel(message));
            Add(parts.gameObject);
        }

        public void SetOtherMessage(Message message, CharacterModel characterModel, string userName)
        {
            OtherChatPartsView parts = Instantiate(otherChatPartsPrefab, content, false);
            parts.Init(message, GetStampModel(message), characterModel, userName);
            Add(parts.gameObject);
        }

        /// <summary>
        /// Keeps only the messages in keepMessages (the newest ones); older parts, and the date lines
        /// above the first kept message, are destroyed.
        /// </summary>
        public void DestroyOldMessage(IEnumerable<Message> keepMessages)
        {
            var keepIds = new HashSet<int>(keepMessages.Select(message => message.messageId));
            var removeList = partsList.Where(parts =>
            {
                BaseChatPartsView chatParts = parts.GetComponent<BaseChatPartsView>();
                return chatParts != null && !keepIds.Contains(chatParts.MessageId);
            }).ToList();
            removeList.ForEach(Remove);

            // 先頭に残った日付線
            while (partsList.Count > 0 && partsList[0].GetComponent<BaseChatPartsView>() == null)
            {
                Remove(partsList[0]);
            }
        }

        public void ClearMessage()
        {
            partsList.ToList().ForEach(Remove);
        }

        /// <summary>
        /// A stamp message carries the stamp's replace message as its data.
        /// </summary>
        private ChatStampMstModel GetStampModel(Message message)
        {
            if ((MessageType)message.messageType != MessageType.Stamp)
            {
                return null;
            }
            return stampModelList.FirstOrDefault(stamp => stamp.chatStampMstRecord.replaceMessage == message.data);
        }

        private void Add(GameObject parts)
        {
            parts.SetActive(true);
            parts.transform.SetAsLastSibling();
            partsList.Add(parts);
            // 最新のメッセージまでスクロール
            if (scrollRect != null)
            {
                scrollRect.verticalNormalizedPosition = 0f;
            }
        }

        private void Remove(GameObject parts)
        {
            partsList.Remove(parts);
            Destroy(parts);
        }
    }
}
