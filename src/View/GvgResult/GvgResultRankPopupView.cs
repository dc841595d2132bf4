/*
 * Ranking result popup: a sentence naming the event, the league exp earned, and four lines in the
 * form position/member total. Start calls Initialize with fixed literal values. Each setter
 * validates its inputs and, on failure, logs an error and leaves its label as it was.
 */
using Alice.View.Common;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace Alice.View.GvgResult

{
	public class GvgResultRankPopupView : PopupView
	{
		/// <summary>
		/// Gvgリザルト名表示用のテキスト
		/// </summary>
		[SerializeField] private Text rankingResultText;
		
		/// <summary>
		/// Gvg貢献度ポイント
		/// </summary>
		[SerializeField] private Text ringExpResultText;
		
		/// <summary>
		/// Each of these four labels receives text of the form "position/total" followed by a fixed
		/// suffix.
		/// </summary>
		[SerializeField] private Text yellValueText;
		[SerializeField] private Text reviveValueText;
		[SerializeField] private Text supportValueText;
		[SerializeField] private Text comboValueText;
		
		void Start()
		{
			Initialize();
		}

		public void Initialize()
		{
			SetBattleEventName("戰鬥慶典第2場比賽");
			SetObtainRingMessage(9999);
			SetYellPosition(10, 19);
			SetRevivePosition(10, 19);
			SetSupportPosition(10, 19);
			SetComboPosition(10, 19);
		}
		
		private void SetBattleEventName(string battleEventNameValueString)
		{
			if (string.IsNullOrEmpty(battleEventNameValueString))
			{
				Debug.LogError("値が存在しない", this);
				return;
			}
			
			// The embedded "\r\n" splits the message into two lines right after the event name.
			rankingResultText.text = $"{battleEventNameValueString}的\r\n貢獻度排名已統計完成。";
		}
		
		private void SetObtainRingMessage(int obtainRingValue)
		{
			if (obtainRingValue <= 0)
			{
				Debug.LogError("値が存在しない", this);
				return;
			}
			
			// "N0" groups digits and drops decimals, so 9999 prints as "9,999" under a
			// comma-grouping culture.
			ringExpResultText.text = $"獲得聯賽Exp為{obtainRingValue.ToString("N0")}。";
		}
		
		/// <summary>
		/// Position and member total must both be positive, e.g. 10 and 19 print "10/19" plus the
		/// suffix. A position above the total is not checked.
		/// </summary>
		private void SetYellPosition(int yellPositionValue, int guildMemberTotalValue)
		{
			if (yellPositionValue <= 0)
			{
				Debug.LogError("値が存在しない", this);
				return;
			}
			
			if (guildMemberTotalValue <= 0)
			{
				Debug.LogError("値が存在しない", this);
				return;
			}
			
			yellValueText.text = $"{yellPositionValue.ToString()}/{guildMemberTotalValue.ToString()}名";
		}
		
		/// <summary>
		/// Same checks and format as SetYellPosition, written to the revive label.
		/// </summary>
		private void SetRevivePosition(int revivePositionValue, int guildMemberTotalValue)
		{
			if (revivePositionValue <= 0)
			{
				Debug.LogError("値が存在しない", this);
				return;
			}
			
			if (guildMemberTotalValue <= 0)
			{
				Debug.LogError("値が存在しない", this);
				return;
			}
			
			reviveValueText.text = $"{revivePositionValue.ToString()}/{guildMemberTotalValue.ToString()}名";
		}
		
		/// <summary>
		/// Same checks and format as SetYellPosition, written to the support label.
		/// </summary>
		private void SetSupportPosition(int supportPositionValue, int guildMemberTotalValue)
		{
			if (supportPositionValue <= 0)
			{
				Debug.LogError("値が存在しない", this);
				return;
			}
			
			if (guildMemberTotalValue <= 0)
			{
				Debug.LogError("値が存在しない", this);
				return;
			}
			
			supportValueText.text = $"{supportPositionValue.ToString()}/{guildMemberTotalValue.ToString()}名";
		}
		
		/// <summary>
		/// Same checks and format as SetYellPosition, written to the combo label.
		/// </summary>
		private void SetComboPosition(int comboPositionValue, int guildMemberTotalValue)
		{
			if (comboPositionValue <= 0)
			{
				Debug.LogError("値が存在しない", this);
				return;
			}
			
			if (guildMemberTotalValue <= 0)
			{
				Debug.LogError("値が存在しない", this);
				return;
			}
			
			comboValueText.text = $"{comboPositionValue.ToString()}/{guildMemberTotalValue.ToString()}名";
		}
	}
}
