using Alice.View.Option;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Option
{
    /// <summary>
    /// オプション設定のスライダーをタッチした時に呼ぶ処理用イベントハンドラ
    /// </summary>
    public interface IOptionEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// スライダーのoff onを設定する
        /// </summary>
        /// <param name="optionType">オプションタイプ</param>
        /// <param name="isOn">true:オン false:オフ</param>
        void OnUpdateSlider(OptionType optionType, bool isOn);
    }
}
