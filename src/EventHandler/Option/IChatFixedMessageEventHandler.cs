using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Alice.EventHandler.Option
{
    /// <summary>
    /// チャット定型文用イベントリスナー
    /// </summary>
    public interface IChatFixedMessageEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// InputFieldに定型文を空欄に追加する
        /// </summary>
        /// <param name="inputField">チャート入力フォーム</param>
        /// <param name="chatFixedMessageDataId">チャット定型文データID</param>
        void OnSetFixedMessage(InputField inputField, int chatFixedMessageDataId);
    }
}
