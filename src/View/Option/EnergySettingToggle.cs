/*
 * One toggle among the energy-mode choices, owned by an EnergySettingView.
 * SetNotificationSettingValue asks that view to make this toggle's mode the one that is on. The
 * view then calls Notify on the toggles, which shows the on or off label to match the Toggle and
 * makes an on toggle non-interactive.
 */
using Alice.Controller.Common;
using Alice.EventHandler.Option;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Alice.Data.OptionSetting;

namespace Alice.View.Option
{
    /// <summary>
    /// 燃費モードのオン、オフを通知するトグル部品
    /// 押されたら、EnergySettingViewを通して、他のトグルにも通知して、2つのトグルが同時にスイッチしないようにする
    /// </summary>
    public class EnergySettingToggle : MonoBehaviour
    {
        /// <summary> 燃費設定View </summary>
        [SerializeField] private EnergySettingView energySetting;
        /// <summary> スリープと燃費モードのon/offスイッチ </summary>
        [SerializeField] private Toggle energyToggle;
        /// <summary> スイッチ部品のonの時の表示オブジェクト </summary>
        [SerializeField] private GameObject energyToggleLabelOn;
        /// <summary> スイッチの部品のoffの時の表示オブジェクト</summary>
        [SerializeField] private GameObject energyToggleLabelOff;
        /// <summary> 燃費設定のモード </summary>
        [SerializeField] private EnergyModeConfigValue.EnergyMode energyMode;

        /// <summary>
        /// スリープと燃費設定モードのon/offスイッチを公開する
        /// </summary>
        /// <value>The energy toggle.</value>
        public Toggle EnergyToggle
        {
            // The view reads and writes this Toggle directly when switching modes.
            get { return energyToggle; }
        }

        /// <summary>
        /// オプション画面内で、燃費モードの設定を保存する
        /// </summary>
        public void SetNotificationSettingValue()
        {
            // 他のトグルに通知して、オン/オフ状態を調整する
            energySetting.NotifyAllEnergyMode(energyMode);
        }

        /// <summary>
        /// 変更をオブジェクトに通知
        /// </summary>
        public void Notify()
        {
            // Because an on toggle cannot be tapped, a selected mode cannot be turned off by
            // tapping it. It changes only when another mode is chosen.
            energyToggleLabelOn.SetActive(energyToggle.isOn);
            energyToggleLabelOff.SetActive(!energyToggle.isOn);
            // オンの場合はタップできなくする
            energyToggle.interactable = !energyToggle.isOn;
        }
    }
}
