/*
 * Supplies project-specific settings to the Aries chat, connection, reflector and MessagePack
 * layers by deriving from their default config classes. Endpoint URLs are built from AppUrl plus
 * fixed paths.
 */
using System;
using Aries.Chat;
using Aries.Http;
using Aries.Reflector;

namespace Alice.Config.Chat
{
    /// <summary>
    /// 接続情報（Aliceプロジェクト固有）
    /// </summary>
    public class AliceChatConfig : ChatConfigDefault
    {
        public override string GetApiUrlRoot()
        {
            return AppUrl.GetApiUrl("/");
        }

        public override string GetSendMessageUrlForReflector()
        {
            // Resolves a relative path against the reflector base, so the base must end with a
            // slash. A base path of /api/ gives /api/json/chat/send_text_message, while /api gives
            // /json/chat/send_text_message.
            return new Uri(new Uri(AppUrl.GetApiUrlForReflector("/")), "json/chat/send_text_message").AbsoluteUri;
        }
    }

    ///<summary>
    ///オートワードを管理します
    ///</summary>
    public static class AliceChatAutowordConfig
    {
        /// <returns>オートワードのタイトル</returns>
        public static string GetAutowordTitle(int autowordTitleIndex)
        {
            // Holds nine titles, so valid indices are 0 to 8, and any other index throws
            // IndexOutOfRangeException. The array is built anew on each call.
            string[] autowordTitles =
            {
                "開始任務時", "參加任務時（參與並肩作戰）", "擊敗敵人時", "隊伍爆發槽全滿時", "HP 未滿30%時", "HP 0%時","我方接受回復時", "我方接受附加buff時", "任務通關時"
            };

            return autowordTitles[autowordTitleIndex];
        }
    }

    /// <summary>
    /// 通信する上で、必要な情報 に関する設定値群の管理（Aliceプロジェクト固有）
    /// クラス外部から参照する定義は、戻り値があるメソッドとして公開する。
    /// </summary>
    public class AliceConnectionConfig : ConnectionDefaultConfig
    {

    }

    /// <summary>
    /// Reflectorへの接続情報（Aliceプロジェクト固有）
    /// </summary>
    public class AliceReflectorConfig : ReflectorConfigDefault
    {
        public override string GetSslCertListUrl()
        {
            // Returned as a bare path, not passed through AppUrl like the other URLs here.
            return "/api/server/cert_hash_list";
        }

        /// <summary>
        /// 部屋移動 - 入室 - 遷移先URL
        /// </summary>
        /// <returns></returns>
        public override string GetJoinRoomRedirectUrl(string roomId)
        {
            // roomId is appended as given, so it must already be valid inside a query string.
            return AppUrl.GetApiUrlForReflector("/json/venus/join_room?room_id=" + roomId);
        }

        /// <summary>
        /// 部屋移動 - 退室 - 遷移先URL
        /// </summary>
        /// <returns></returns>
        public override string GetLeaveRoomRedirectUrl(string roomId)
        {
            return AppUrl.GetApiUrlForReflector("/json/venus/leave_room?room_id=" + roomId);
        }
    }

    /// <summary>
    /// MessagePack に関する設定値群の管理（Aliceプロジェクト固有）。
    /// クラス外部から参照する定義は、戻り値があるメソッドとして公開する。
    /// </summary>
    public class AliceMsgPackConfig : MsgPackConfig
    {
        public string GetCryptKey()
        {
            // Returns a fixed constant compiled into the class.
            return "ABCDEFGHIJKLMNOP";
        }
    }
}
