using Alice.Data.Chat;

namespace Alice.Net.Http.Chat
{
    /// <summary>定型文設定を変える</summary>
    [MsgpackTypemap]
    public class SetAutoWordReq : Http.Common.AppReqBase
    {
        /// <summary>定型文</summary>
        public AutoWord[] chatAutoWordList;
    }
}
