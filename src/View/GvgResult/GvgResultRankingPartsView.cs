/*
 * Top-ranker panel of the result screen. It switches between a calculating panel and a finished
 * panel, then shows the top ranker's name and value for each guild. Start calls Initialize with
 * fixed literals. Each setter logs an error and returns on empty text or on numbers at or below
 * zero.
 */
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.GvgResult

{
	public class GvgResultRankingPartsView : MonoBehaviour
	{
		/// <summary>
		/// 集計が完了しているランキング詳細部分のイメージ
		/// </summary>
		[SerializeField] private GameObject resultRankParts;
		
		/// <summary>
		/// 集計しているランキング詳細部分のイメージ
		/// </summary>
		[SerializeField] private GameObject calculatingResultRankParts;
		
		/// <summary>
		/// 自ギルドのトップランカー名表示用のテキスト
		/// </summary>
		[SerializeField] private Text myGuildTopRankNameText;
		
		/// <summary>
		/// 自ギルドのトップランカーのエール表示用のテキスト
		/// </summary>
		[SerializeField] private Text myGuildTopRankYellText;
		
		/// <summary>
		/// 相手ギルドのトップランカー名表示用のテキスト
		/// </summary>
		[SerializeField] private Text enemyGuildTopRankNameText;
		
		/// <summary>
		/// 相手ギルドのトップランカーのエール表示用のテキスト
		/// </summary>
		[SerializeField] private Text enemyGuildTopRankYellText;
		
		/// <summary>
		/// ランキング詳細ボタン
		/// </summary>
		[SerializeField] private Button resultRankDetailbutton;
		
		/// <summary>
		/// Applies the Initialize values once when the component starts.
		/// </summary>
		void Start()
		{
			Initialize();
		}

		public void Initialize()
		{
			SetWinLoseResult(false);
			SetMyGuildTopRankName("Kumo丸");
			SetEnemyGuildTopRankName("KumoKumo丸");
			SetMyGuildTopRankYell(999999);
			SetEnemyGuildTopRankYell(999999);
		}
		
		/// <summary>
		/// 集計が完了しているランキング詳細部分と集計しているランキング詳細部分のイメージをアクティブ判定してセット
		/// </summary>
		/// <param name="calculatingBool"></param>
		private void SetWinLoseResult(bool calculatingBool)
		{
			calculatingResultRankParts.SetActive(calculatingBool);

			if (calculatingBool)
			{
				resultRankParts.SetActive(false);
			}
			else
			{
				resultRankParts.SetActive(true);
			}
		}
		
		/// <summary>
		/// A null or empty name is rejected, and the label keeps its previous text.
		/// </summary>
		private void SetMyGuildTopRankName(string myGuildNameValueString)
		{
			if (string.IsNullOrEmpty(myGuildNameValueString))
			{
				Debug.LogError("値が存在しない", this);
				return;
			}

			myGuildTopRankNameText.text = myGuildNameValueString;
		}
		
		private void SetEnemyGuildTopRankName(string enemyGuildNameValueString)
		{
			if (string.IsNullOrEmpty(enemyGuildNameValueString))
			{
				Debug.LogError("値が存在しない", this);
				return;
			}

			enemyGuildTopRankNameText.text = enemyGuildNameValueString;
		}
		
		/// <summary>
		/// Values at or below zero are rejected. Positive values are formatted with "N0", e.g.
		/// 999999 becomes "999,999" with comma grouping.
		/// </summary>
		private void SetMyGuildTopRankYell(int myGuildYellValue)
		{
			if (myGuildYellValue <= 0)
			{
				Debug.LogError("値が存在しない", this);
				return;
			}

			myGuildTopRankYellText.text = myGuildYellValue.ToString("N0");
		}
		
		private void SetEnemyGuildTopRankYell(int enemyGuildYellValue)
		{
			if (enemyGuildYellValue <= 0)
			{
				Debug.LogError("値が存在しない", this);
				return;
			}

			enemyGuildTopRankYellText.text = enemyGuildYellValue.ToString("N0");
		}
	}
}
