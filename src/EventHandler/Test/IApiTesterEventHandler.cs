using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Alice.EventHandler.Test
{
    /// <summary>
    /// APIテスターのイベントハンドラ
    /// </summary>
    public interface IApiTesterEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// カテゴリ選択時
        /// </summary>
        void OnSelectCategory(string categoryName, Button button);

        /// <summary>
        /// メソッド選択時
        /// </summary>
        void OnSelectMethod(string methodName, Button button);

        /// <summary>
        /// 実行ボタンクリック時
        /// </summary>
        void OnExecute();
    }
}
