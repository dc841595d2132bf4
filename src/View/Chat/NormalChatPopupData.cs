using Alice.Model.Chat;
using Alice.Model.Character;
using Alice.Model.User;
using Aries.Chat;
using System.Collections.Generic;

namespace Alice.View.Chat
{
    /// <summary>
    /// テンプレートチャットの概要です 
    /// 機能のON/OFFなどはViewに保持しません。
    /// </summary>
    public class NormalChatPopupData
    {
        /// <summary>
        /// チャットデータクラスです。
        /// </summary>
        public InGameChat chat;

        /// <summary>
        /// ユーザーデータクラスです。
        /// </summary>
        public UserModel userModel;

        /// <summary>
        /// システムメッセージのテンプレート一覧の配列です。
        /// </summary>
        public List<ChatFixedMessageDataModel> fixedMessageModelList;

        /// <summary>
        /// スタンプの一覧モデルの配列です。
        /// </summary>
        public List<ChatStampMstModel> stampModelList;

        /// <summary>
        /// キャラクター一覧の配列です。
        /// </summary>
        public System.Collections.Generic.IEnumerable<CharacterModel> characterModelItr;

        /// <summary>
        /// チャットを直接送る時のプレイヤーIDです。
        /// </summary>
        public int directUserId;

        /// <summary>
        /// チャットを直接送る時のプレイヤーの名前です。
        /// </summary>
        public string directUserName;
    }
}
