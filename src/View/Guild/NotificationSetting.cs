/*
 * Controls one notification setting row. SetIsSettingButton shows the On object when the
 * serialized isSetting is true and the Off object otherwise, and the comment setter writes the
 * notification text. This class neither changes isSetting nor calls SetIsSettingButton itself, so
 * the buttons follow the inspector value whenever a caller invokes it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Guild
{
    /// <summary>
    /// 通知設定
    /// </summary>
    /// <remarks>
    /// ギルド情報設定ポップアップで表示される通知設定のパーツです。
    /// 表示項目
    /// ・ギルド通知テキスト（イベント開始通知、活動開始通知）
    /// </remarks>
    public class NotificationSetting : MonoBehaviour
    {
        /// <summary>ギルド通知テキスト</summary>
        [SerializeField]
        Text notificationCommentSettingValueText;

        /// <summary>Onボタン</summary>
        [SerializeField]
        GameObject settingOnButton;

        /// <summary>Offボタン</summary>
        [SerializeField]
        GameObject settingOffButton;

        /// <summary>
        /// Bool判定でボタンの切り替え設定
        /// True　:　ONボタン表示
        /// False　:　OFFボタン表示
        /// </summary>
        [SerializeField]
        bool isSetting;

        /// <summary>
        /// ボタンの切り替え表示
        /// </summary>
        public void SetIsSettingButton()
        {
            //trueの場合は表示
            settingOnButton.SetActive(this.isSetting);
            //falseの場合は表示
            settingOffButton.SetActive(!this.isSetting);
        }

        /// <summary>
        /// 通知テキストを設置
        /// </summary>
        /// <param name="notificationCommentSettingValueString">ギルド通知テキスト</param>
        public void SetNotificationCommentSettingValueText(string notificationCommentSettingValueString)
        {
            // 値が存在するか判定
            if (notificationCommentSettingValueString == null)
            {
                // A null text is logged and the previous text kept.
                Debug.LogError("値が存在しない", this);
                return;
            }
            // An empty string is accepted and clears the notification text.
            this.notificationCommentSettingValueText.text = notificationCommentSettingValueString;
        }
    }
}
