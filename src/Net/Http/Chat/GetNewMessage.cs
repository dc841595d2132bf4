/*
 * An empty request and a response listing entries for rooms; each NewMessageList, marked
 * Serializable, holds one room's id, its type and a last message id.
 */
using System;
using Alice.Data.Chat;

namespace Alice.Net.Http.Chat
{
    [MsgpackTypemap]
    public class GetNewMessageReq : Http.Common.AppReqBase
    {
        public GetNewMessageReq() : base()
        {

        }
    }

    [MsgpackTypemap]
    public class GetNewMessageRes : Http.Common.AppResBase
    {
        public NewMessageList[] newMessageList;
    }

    [Serializable]
    public class NewMessageList
    {
        public int roomId;
        public int roomType;
        public int lastMessageId;
    }
}
