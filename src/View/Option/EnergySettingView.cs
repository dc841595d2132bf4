using Alice.Controller.Option;
using Alice.Data.OptionSetting;
using Alice.EventHandler.Option;
using Aries.Common;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Alice.View.Option
{
    /// <summary>
    /// 燃費モードと、通常モードの2種類から設定できるように対応する為のViewクラス
    /// </summary>
    public class EnergySettingView : MonoBehaviour
    {
        /// <summary>モードごとのトグル</summary>
        [SerializeField] private EnergySettingToggle[] settingToggleList;
        /// <summary>オンになっているモードの種別</summary>
        private EnergyModeConfigValue.EnergyMode currentModeOn;

        public EnergyModeConfigValue.EnergyMode CurrentModeOn { get { return currentModeOn; } }

        /// <summary>
        /// モードを変更をオブジェクトに通知
        /// 変更が通知されたオブジェクトは、自分以外の通知オンはオフにする
        /// </summary>
        /// <param name="mode">モードの種別</param>
        /// <param name="state">モードの状態</param>
        public void NotifyEnergyMode(EnergyModeConfigValue.EnergyMode mode, bool state)
        {
            // The mode's integer value is used as an array index, so the toggle array must follow
            // the enum order.
            settingToggleList[(int)mode].EnergyToggle.isOn = state;
            NotifyAllEnergyMode(mode);
        }

        /// <summary>
        /// スライダーを切り替えた際に、トグルのオン/オフ状態を調整する
        /// </summary>
        /// <param name="modeToSwitch">オンにしたいモードの種類</param>
        public void NotifyAllEnergyMode(EnergyModeConfigValue.EnergyMode modeToSwitch)
        {
            // The mode is recorded first so GetEnergyValue reports it even if refreshing the
            // toggles fails.
            currentModeOn = modeToSwitch;

            // オフにするスイッチ切り替え処理
            foreach (EnergyModeConfigValue.EnergyMode mode in System.Enum.GetValues(typeof(EnergyModeConfigValue.EnergyMode)))
            {
                // Switched off without notifying, so the toggle's value-changed handler does not
                // run and make this mode the current one.
                if (mode != currentModeOn)
                {
                    settingToggleList[(int)mode].EnergyToggle.SetIsOnWithoutNotify(false);
                }
                // Every toggle refreshes its labels and interactable flag from its own isOn.
                settingToggleList[(int)mode].Notify();
            }

            // 現時点でオンにすべきモードはオンにする
            settingToggleList[(int)currentModeOn].Notify();
        }

        /// <summary>
        /// ユーザーデータより、燃費モードを
        /// トグルに渡してスイッチの状態を調整する
        /// </summary>
        /// <param name="energyModeConfigValue">ユーザーデータより、省エネと高画質モードの設定を持つ値</param>
        public void SetEnergyValue(EnergyModeConfigValue energyModeConfigValue)
        {
            // Loading a saved mode turns that mode's toggle on and refreshes all toggles.
            NotifyEnergyMode(energyModeConfigValue.currentEnergyMode, true);
        }

        /// <summary>
        /// トグルボタンで変更した燃費モードの設定を
        /// ユーザーデータへ保存しなおす
        /// </summary>
        /// <param name="energyModeConfigValue">ユーザーデータより、省エネと高画質モードの設定を持つ値</param>
        public void GetEnergyValue(EnergyModeConfigValue energyModeConfigValue)
        {
            // Writes back the mode most recently switched on.
            energyModeConfigValue.currentEnergyMode = currentModeOn;
        }
    }
}
