/*
 * Shared ON/OFF slider for one option setting. UpdateSliderSettingView takes the state from an
 * explicit flag or, when none is given, from the slider's value. It then snaps the slider to 0 or
 * 1, sets the label and shows the background only when on. UpdateSliderFromInspecteor runs that
 * with no flag and reports optionType and the new state through an IOptionEventHandler event. The
 * click sound is resolved in Start, so OnSliderValueEditEnd relies on Start having run.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.Controller.Common;
using Alice.EventHandler.Option;
using UnityEngine.EventSystems;
using Alice.View.Common;
using RenvaNix.Core.Common;
using Alice.Model.MyPage;
using Alice.AssetBundle.Character;
using DG.Tweening;
using Aries.Coroutines;
using RenvaNix.Manager.Sound;
using RenvaNix.Config;
using Aries.Common;

namespace Alice.View.Option
{
    /// <summary>
    /// OnOffスイッチで、選択したOn Offを出す
    /// オプション設定すべて共通で使う
    /// </summary>
    public class CommonSettingOnOffSlider : MonoBehaviour
    {
        /// <summary>オフの時の値</summary>
        private const int minValue = 0;
        /// <summary>オンの時の値</summary>
        private const int maxValue = 1;
        /// <summary>ONの時の文字</summary>
        private const string onStr = "ON";
        /// <summary>OFFの時の文字</summary>
        private const string offStr = "OFF";
        /// <summary>オン/オフスライダー</summary>
        [SerializeField] private Slider settingSlider;
        /// <summary>ONの時に表示するテキスト</summary>
        [SerializeField] private Text handleOnText;
        /// <summary>背景</summary>
        [SerializeField] private Image onBackground;
        /// <summary>格納された設定の種類</summary>
        [SerializeField] private OptionType optionType;
        /// <summary>オン・オフ状態</summary>
        private bool isOn;
        /// <summary>決定音</summary>
        RenvaNix.Manager.Sound.SoundPlayData seButtonClick;

        private void Start()
        {
            // The common sound config is resolved from DefaultContainer, and only its button-click
            // entry is kept.
            ICommonSeConfig seData = DefaultContainer.Resolve<ICommonSeConfig>();
            this.seButtonClick = seData.GetSoundPlayData(RenvaNix.Config.CommonSeType.SeButtonClick);
        }

        /// <summary>
        /// Inspecteorから設定したスライダーの設定状態が、
        /// ボタンが押されてonになったのか、
        /// スライダーを左から右にドラックされてonになったのかを飛んでくる値で判定
        /// </summary>
        public void UpdateSliderFromInspecteor()
        {
            UpdateSliderSettingView();

            // The view is updated before the controller is notified, so the handler receives the
            // state that is already shown.
            ExecuteEvents.Execute<IOptionEventHandler>(BaseController.Instance.gameObject, null,
                (controller, edata) =>
                {
                    controller.OnUpdateSlider(optionType, isOn);
                });
        }

        /// <summary>
        /// スライダーのUpdate処理
        /// </summary>
        /// <param name="isOn">nullはスライダーのドラッグ操作.trueはオンボタンのタップイベント. falseはオフボタンのタップイベント</param>
        public void UpdateSliderSettingView(bool? isOn = null)
        {
            // 引数のisOnに値があれば、その値を使う
            if (isOn.HasValue == true)
            {
                // An explicit flag wins regardless of where the slider currently sits.
                this.isOn = isOn.Value;
            }
            else
            {
                //引数のisOnがnullで
                // 右以上にドラッグされていて、値が1だったらon状態にして
                if (settingSlider.value == maxValue)
                {
                    this.isOn = true;
                }
                // 左以上にドラッグされていて、値が0だったらoff状態にして
                else if (settingSlider.value == minValue)
                {
                    this.isOn = false;
                }
            }

            // 現在のスライダーの値調整とオンオフの文字を調整
            settingSlider.value = this.isOn ? maxValue : minValue;
            handleOnText.text = this.isOn ? onStr : offStr;
            // 背景の表示と非表示の切り替え
            onBackground.enabled = this.isOn;
        }

        /// <summary> 決定音を再生する </summary>
        public void OnSliderValueEditEnd()
        {
            SingletonMonoBehaviour<SoundManager>.Instance.Play(seButtonClick, false);
        }
    }
}
