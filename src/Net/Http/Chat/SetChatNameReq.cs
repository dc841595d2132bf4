namespace Alice.Net.Http.Chat
{
    /// <summary>チャットのルーム名を変更する</summary>
    [MsgpackTypemap]
    public class SetChatNameReq : Http.Common.AppReqBase
    {
        /// <summary>ルームのID</summary>
        public int roomId;

        /// <summary>ルームの名前</summary>
        public string roomName;
    }
}
