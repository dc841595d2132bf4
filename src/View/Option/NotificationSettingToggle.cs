/*
 * One push-notification toggle that keeps a NotificationSettingView's master on/off slider in
 * step. Turning a toggle on switches the master on. Turning one off switches the master off only
 * when CheckAllNotificationSetting returns false. Each change also records this toggle's state for
 * its notification kind and swaps the on/off labels. NoCheckAll stays true only while that update
 * runs.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Option
{
    /// <summary>
    /// 通知のオン、オフを通知するトグル部品
    /// 押されたら、NotificationSettingViewを通して、他のトグルにも通知して、2つのトグルが同時にスイッチしないようにする
    /// </summary>
    public class NotificationSettingToggle : MonoBehaviour
    {
        /// <summary> 通知設定View </summary>
        [SerializeField] private NotificationSettingView notificationSetting;
        /// <summary> 通知のon/offスイッチ </summary>
        [SerializeField] private Toggle settingToggle;
        /// <summary> スイッチ部品のonの時の表示オブジェクト </summary>
        [SerializeField] private GameObject settingToggleLabelOn;
        /// <summary> スイッチの部品のoffの時の表示オブジェクト</summary>
        [SerializeField] private GameObject settingToggleLabelOff;
        /// <summary> プッシュ通知の種類 </summary>
        [SerializeField] private NotificationSettingView.PushNotification pushNotification;

        /// <summary>
        /// オプション設定画面の表示する直前に各設定項目のオンオフ状態を設定する
        /// </summary>
        /// <param name="isOn">通知設定フラグ</param>
        public void SetNotificationSetting(bool isOn)
        {
            // Assigning isOn raises the Toggle's onValueChanged when the value actually changes,
            // so any listener wired to it also runs here.
            settingToggle.isOn = isOn;
            notificationSetting.SetOnePushNotification(pushNotification, isOn);
            SetNotificationSettingValue();
        }

        /// <summary>
        /// On状態かどうかを返す
        /// </summary>
        /// <returns>On状態の場合：true / Off状態の場合：false</returns>
        public bool IsOn()
        {
            // Equivalent to returning settingToggle.isOn.
            bool isOn = true;
            return settingToggle.isOn == isOn;
        }

        /// <summary>
        /// オプション画面内で、通知オンオフの設定を保存する
        /// </summary>
        public void SetNotificationSettingValue()
        {
            notificationSetting.NoCheckAll = true;
            if (settingToggle.isOn)
            {
                // The master slider is touched only when its state changes, so turning on a second
                // toggle while the master is already on does nothing here.
                if (notificationSetting.IsNotificationOn == false)
                {
                    notificationSetting.IsNotificationOn = true;
                    notificationSetting.SetOnOffSliderSettingView(true);
                }
            }
            else
            {
                bool onCheckResult = notificationSetting.CheckAllNotificationSetting();

                // With this toggle off, the master turns off only when the view's check finds
                // nothing still on.
                if (onCheckResult == false)
                {
                    notificationSetting.IsNotificationOn = false;
                    notificationSetting.SetOnOffSliderSettingView(false);
                }
            }

            notificationSetting.SetOnePushNotification(pushNotification, settingToggle.isOn);
            settingToggleLabelOn.SetActive(settingToggle.isOn);
            settingToggleLabelOff.SetActive(!settingToggle.isOn);

            notificationSetting.NoCheckAll = false;
        }
    }
}
