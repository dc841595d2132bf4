/*
 * Result header for one GvG match: event name, win or lose banner, both guild names and both
 * guilds' values. Start calls Initialize, which feeds each private setter fixed literal values.
 * Each setter rejects null or empty text, or numbers at or below zero, by logging an error and
 * leaving its label unchanged.
 */
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.GvgResult

{
	public class GvgResultPartsView : MonoBehaviour
	{
		/// <summary>
		/// Gvgイベント名表示用のテキスト
		/// </summary>
		[SerializeField] private Text battleEventHeaderText;
		
		/// <summary>
		/// Gvg勝利用のテキストイメージ
		/// </summary>
		[SerializeField] private GameObject battleResultWinHeader;
		
		/// <summary>
		/// Gvg敗戦用のテキストイメージ
		/// </summary>
		[SerializeField] private GameObject battleResultLoseHeader;
		
		/// <summary>
		/// 自ギルド名表示用のテキスト
		/// </summary>
		[SerializeField] private Text myGuildNameText;
		
		/// <summary>
		/// 自ギルドの団結力表示用のテキスト
		/// </summary>
		[SerializeField] private Text myGuildYellText;
		
		/// <summary>
		/// 相手ギルド名表示用のテキスト
		/// </summary>
		[SerializeField] private Text enemyGuildNameText;
		
		/// <summary>
		/// 相手ギルドの団結力表示用のテキスト
		/// </summary>
		[SerializeField] private Text enemyGuildYellText;
		
		/// <summary>
		/// Runs Initialize once when the component starts; calling Initialize again later reapplies
		/// the same values.
		/// </summary>
		void Start()
		{
			Initialize();
		}

		public void Initialize()
		{
			SetBattleEventName("戰鬥慶典　第2場比賽");
			SetWinLoseResult(true);
			SetMyGuildName("Daldatra");
			SetEnemyGuildName("KumoKumo");
			SetMyGuildYell(999999);
			SetEnemyGuildYell(999999);
		}

		/// <summary>
		/// A null or empty name logs an error and returns without touching the label.
		/// </summary>
		private void SetBattleEventName(string battleEventValueString)
		{
			if (string.IsNullOrEmpty(battleEventValueString))
			{
				Debug.LogError("値が存在しない", this);
				return;
			}

			battleEventHeaderText.text = battleEventValueString;
		}
		
		/// <summary>
		/// Gvg勝敗表示しているイメージをアクティブ判定してセット
		/// </summary>
		/// <param name="resultWinLoseBool"></param>
		private void SetWinLoseResult(bool resultWinLoseBool)
		{
			battleResultWinHeader.SetActive(resultWinLoseBool);
		
			if(resultWinLoseBool)
			{
				battleResultLoseHeader.SetActive(false);
			}
			else
			{
				battleResultLoseHeader.SetActive(true);
			}
		}
		
		private void SetMyGuildName(string myGuildNameValueString)
		{
			if (string.IsNullOrEmpty(myGuildNameValueString))
			{
				Debug.LogError("値が存在しない", this);
				return;
			}

			myGuildNameText.text = myGuildNameValueString;
		}
		
		private void SetEnemyGuildName(string enemyGuildNameValueString)
		{
			if (string.IsNullOrEmpty(enemyGuildNameValueString))
			{
				Debug.LogError("値が存在しない", this);
				return;
			}

			enemyGuildNameText.text = enemyGuildNameValueString;
		}
		
		/// <summary>
		/// Zero counts as missing and is rejected, so a value of 0 is never displayed. "N0" adds
		/// group separators and no decimals, so 999999 prints as "999,999" under a comma-grouping
		/// culture.
		/// </summary>
		private void SetMyGuildYell(int myGuildYellValue)
		{
			if (myGuildYellValue <= 0)
			{
				Debug.LogError("値が存在しない", this);
				return;
			}

			myGuildYellText.text = myGuildYellValue.ToString("N0");
		}
		
		private void SetEnemyGuildYell(int enemyGuildYellValue)
		{
			if (enemyGuildYellValue <= 0)
			{
				Debug.LogError("値が存在しない", this);
				return;
			}

			enemyGuildYellText.text = enemyGuildYellValue.ToString("N0");
		}
	}
}
