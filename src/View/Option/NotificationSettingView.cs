/*
 * Backs the push-notification settings screen with a master on/off slider, one toggle per
 * notification category, and the config object that edits are written into. Initialize copies the
 * server flags into the slider and toggles, then keeps that same config instance.
 * SetOnePushNotification, SetCurrentPushNotificationSwitch and
 * SetCurrentPushNotificationConfigResToDefault later change it in place, and the
 * GetPushNotificationConfigRes property hands it back out. Toggles are looked up by casting
 * PushNotification values to array indices, so settingToggleList must follow the enum order.
 * Setting NoCheckAll to true makes SetNotificationSettingAllView skip its bulk toggle update.
 */
using Alice.Net.Http.Config;
using UnityEngine;

namespace Alice.View.Option
{
	public class NotificationSettingView : MonoBehaviour
	{
		[Header("一括ON/OFF")]
		[SerializeField]
		CommonSettingOnOffSlider onOffSlider;
		[Header("各通知ON/OFF")]
		[SerializeField]
		NotificationSettingToggle[] settingToggleList;
		
		/// <summary>
		/// Mirror of the master switch, written by Initialize, SetOnOffSliderSettingView and the
		/// IsNotificationOn setter; it reaches the config object only when
		/// SetCurrentPushNotificationSwitch is called.
		/// </summary>
		[Header("全設定切替flag")]
		bool isNotificationOn;
		/// <summary>
		/// While true, SetNotificationSettingAllView returns at once and leaves every toggle as it
		/// is.
		/// </summary>
		bool noCheckAll;	//内部呼出を呼び出さないように
		
		public bool IsNotificationOn {
			get { return isNotificationOn; }
			set { isNotificationOn = value; }
		}
		
		public bool NoCheckAll {
			set { noCheckAll = value; }
		}

		/// <summary>
		/// Stays null until Initialize runs; the default and switch methods below dereference it
		/// without a check, so they need Initialize to have been called first.
		/// </summary>
		GetPushNotificationConfigRes currentGetPushNotificationConfigRes = null;
		
		public GetPushNotificationConfigRes GetPushNotificationConfigRes {
			get { return currentGetPushNotificationConfigRes; }
		}
		
		/// <summary>
		/// Overwrites all nine flags with fixed values in the stored config only; the slider and
		/// toggles are not redrawn here.
		/// </summary>
		public void SetCurrentPushNotificationConfigResToDefault()
		{
			currentGetPushNotificationConfigRes.isNotification = true;
			currentGetPushNotificationConfigRes.isCleaningNotification = false;
			currentGetPushNotificationConfigRes.isDirectChatNotification = true;
			currentGetPushNotificationConfigRes.isEventNotification = true;
			currentGetPushNotificationConfigRes.isGroupChatNotification = true;
			currentGetPushNotificationConfigRes.isGuerrillaNotification = false;
			currentGetPushNotificationConfigRes.isGuildChatNotification = false;
			currentGetPushNotificationConfigRes.isStaminaNotification = true;
			currentGetPushNotificationConfigRes.isGvgNotification = false;
		}

		/// <summary>
		/// Pushes the current master-switch mirror into the stored config, so call it after the
		/// switch changes and before the config is read back.
		/// </summary>
		public void SetCurrentPushNotificationSwitch()
		{
			currentGetPushNotificationConfigRes.isNotification = isNotificationOn;
		}
		
		/// <summary>
		/// 初期化
		/// </summary>
		/// <param name="getPushNotificationConfigRes"></param>
		public void Initialize(GetPushNotificationConfigRes getPushNotificationConfigRes) {
			//サーバー情報取得
			isNotificationOn = getPushNotificationConfigRes.isNotification;
			// With notifications off, all toggles are shown off (unless noCheckAll blocks it), but
			// the server's per-category flags stay untouched in the stored config.
			if(!getPushNotificationConfigRes.isNotification)
			{
				//通知自体が切っていれば
				SetOnOffSliderSettingView(false);
				SetNotificationSettingAllView(false);
			}
			else {
				SetOnOffSliderSettingView(true);
				SetEachPushNotification(getPushNotificationConfigRes);
			}

			// The same instance the caller passed is kept, so later edits through this view also
			// change the caller's object.
			currentGetPushNotificationConfigRes = getPushNotificationConfigRes;
		}

		/// 各設定項目をサーバーデータで初期化する
		private void SetEachPushNotification(GetPushNotificationConfigRes getPushNotificationConfigRes)
		{
			// Each toggle is found by its enum value, e.g. Gvg = 0 selects element 0 and GuildChat
			// = 7 selects element 7, so the array needs at least eight entries in enum order.
			settingToggleList[(int)PushNotification.Gvg].SetNotificationSetting(getPushNotificationConfigRes.isGvgNotification);
			settingToggleList[(int)PushNotification.Event].SetNotificationSetting(getPushNotificationConfigRes.isEventNotification);
			settingToggleList[(int)PushNotification.Guerrilla].SetNotificationSetting(getPushNotificationConfigRes.isGuerrillaNotification);
			settingToggleList[(int)PushNotification.Cleaning].SetNotificationSetting(getPushNotificationConfigRes.isCleaningNotification);
			settingToggleList[(int)PushNotification.Stamina].SetNotificationSetting(getPushNotificationConfigRes.isStaminaNotification);
			settingToggleList[(int)PushNotification.GuildChat].SetNotificationSetting(getPushNotificationConfigRes.isGuildChatNotification);
			settingToggleList[(int)PushNotification.GroupChat].SetNotificationSetting(getPushNotificationConfigRes.isGroupChatNotification);
			settingToggleList[(int)PushNotification.DirectChat].SetNotificationSetting(getPushNotificationConfigRes.isDirectChatNotification);
		}
		
		/// <summary>
		/// 各設定項目のデータを変更するときのメソッド
		/// </summary>
		/// <param name="pushNotification"></param>
		/// <param name="isOn"></param>
		public void SetOnePushNotification(PushNotification pushNotification, bool isOn)
		{
			//初期化時null対策
			if (ReferenceEquals(currentGetPushNotificationConfigRes, null)) return;
			
			// Maps the category to its single config field; a value outside the enum is only
			// logged and nothing changes.
			switch(pushNotification)
			{
			case PushNotification.Gvg:
				currentGetPushNotificationConfigRes.isGvgNotification = isOn;
				break;
			case PushNotification.Event:
				currentGetPushNotificationConfigRes.isEventNotification = isOn;
				break;
			case PushNotification.Guerrilla:
				currentGetPushNotificationConfigRes.isGuerrillaNotification = isOn;
				break;
			case PushNotification.Cleaning:
				currentGetPushNotificationConfigRes.isCleaningNotification = isOn;
				break;
			case PushNotification.Stamina:
				currentGetPushNotificationConfigRes.isStaminaNotification = isOn;
				break;
			case PushNotification.GuildChat:
				currentGetPushNotificationConfigRes.isGuildChatNotification = isOn;
				break;
			case PushNotification.GroupChat:
				currentGetPushNotificationConfigRes.isGroupChatNotification = isOn;
				break;
			case PushNotification.DirectChat:
				currentGetPushNotificationConfigRes.isDirectChatNotification = isOn;
				break;
			default:
				Debug.Log("不明の通知："+pushNotification);
				break;
			}
		}
		
		/// <summary>
		/// 通知設定の全ONチェック
		/// </summary>
		/// <returns>true:ONfalse:OFF</returns>
		public bool CheckAllNotificationSetting()
		{
			// Returns true at the first toggle that is on; false only when every toggle is off or
			// the list is empty, e.g. only Stamina on still gives true.
			for(int i = 0; i < settingToggleList.Length; i++)
			{
				if (settingToggleList[i].IsOn()) return true;
			}
			return false;
		}
		
		/// <summary>
		/// 通知ON/OFFスイッチをセットし、表示も切り替える
		/// </summary>
		/// <param name="isOn"></param>
		public void SetOnOffSliderSettingView(bool isOn)
		{
			// Field updated before the slider redraw so the mirror and the display agree.
			isNotificationOn = isOn;
			onOffSlider.UpdateSliderSettingView(isOn);
		}

		
		// 一括設定ONの場合
		/// <summary>
		/// 通知設定全部をON/OFFする
		/// </summary>
		/// <param name="isOn"></param>
		public void SetNotificationSettingAllView(bool isOn)
		{
			//一個一個ONにすることでのサーバーへのアクセスを避ける
			if(noCheckAll == true)return;
			
			// Every toggle gets the same value, one by one.
			for(int i = 0; i < settingToggleList.Length; i++)
			{
				settingToggleList[i].SetNotificationSetting(isOn);
				
			}			
		}


        /// <summary>
        /// Values double as indices into settingToggleList and must stay contiguous from 0.
        /// </summary>
        public enum PushNotification : int
        {
			Gvg = 0,			// ギルドランキング戦通知
			Event = 1,          // イベントハンティング通知
			Guerrilla = 2,      // ゲリラアクセス通知
			Cleaning = 3,       // 掃除完了通知
			Stamina = 4,        // スタミナ全快通知
			DirectChat = 5,     // 個別メッセージ通知
			GroupChat = 6,      // 少数グループメッセージ通知
			GuildChat = 7,      // ギルドメンバーメッセージ通知
        }
		
	}
}
