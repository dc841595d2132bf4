/*
 * Shows a guild's join conditions: five text fields, each filled by its own setter, and an ON/OFF
 * pair. Start turns the pair to ON and fills every text with fixed values. Each text setter logs
 * an error on null and keeps the earlier text.
 */
using UnityEngine;
using UnityEngine.UI;

namespace  Alice.View.Guild
{
	public class SubScriptionSetting : MonoBehaviour
	{
//加入条件設定：加入条件設定コメントのテキスト
		[SerializeField]Text subScriptionCommentValueText;
//たたかう力のテキスト
		[SerializeField]Text powerValueText;
//GVG参加のテキスト
		[SerializeField]Text gvgJoinValueText;
//申請アクションのテキスト
		[SerializeField]Text subScriptionActionValueText;
//申請普段使っているプレイスタイルのテキスト
		[SerializeField]Text playStyleValueText;
//加入条件設定：ONボタン
		[SerializeField]GameObject settingOnButton;
//加入条件設定：OFFボタン
		[SerializeField]GameObject settingOffButton;

		void Start ()
		{
			// The button pair is set before the texts, but none of the texts depend on it.
			SettingButton (true);
			SetPlayStyleValueText ("無意義字串");
			SetSubScriptionActionValueText ("無意義字串");
			SetGvgJoinValueText ("無意義字串");
			SetPowerValueText ("無意義字串");
			SetSubScriptionCommentValueText ("無意義字串");
		}

		public void SettingButton (bool isSet)
		{
			// Exactly one of the two buttons is active for either value of isSet.
			settingOnButton.SetActive (isSet);
			settingOffButton.SetActive (!isSet);
		}

		public void SetPlayStyleValueText (string playStyleValueString)
		{
			// The null check comes before the write, so a missing value does not replace text
			// already shown.
			if (playStyleValueString == null) {
				Debug.LogError ("値が存在しない", this);
				return;
			}
			playStyleValueText.text = playStyleValueString;
		}

		public void SetSubScriptionActionValueText (string subScriptionActionValueString)
		{
			if (subScriptionActionValueString == null) {
				Debug.LogError ("値が存在しない", this);
				return;
			}
			subScriptionActionValueText.text = subScriptionActionValueString;
		}

		public void SetGvgJoinValueText (string gvgJoinValueString)
		{
			if (gvgJoinValueString == null) {
				Debug.LogError ("値が存在しない", this);
				return;
			}
			gvgJoinValueText.text = gvgJoinValueString;
		}

		public void SetPowerValueText (string powerValueString)
		{
			if (powerValueString == null) {
				Debug.LogError ("値が存在しない", this);
				return;
			}
			powerValueText.text = powerValueString;
		}

		public void SetSubScriptionCommentValueText (string subScriptionCommentValueString)
		{
			if (subScriptionCommentValueString == null) {
				Debug.LogError ("値が存在しない", this);
				return;
			}
			subScriptionCommentValueText.text = subScriptionCommentValueString;
		}
	}
}
