/*
 * Fills the GvG top header: win and loss streak digits drawn by switching image objects on, a
 * promotion and demotion count text, the next battle time, and a guild rank image.
 * GvgTopHeaderPartsView is the only public entry and calls each private setter with fixed literal
 * arguments. The digit setter uses the serialized gvgCountNumList as scratch storage, so that
 * array needs at least two slots.
 */
using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.GvgOutBattle

{
	public class GvgTopHeaderParts : MonoBehaviour
	{
		/// <summary>
		/// Gvg連勝数表示用の00の位のイメージ
		/// </summary>
		[SerializeField] private GameObject[] gvgWinCountText00ImageList;
		
		/// <summary>
		/// Gvg連勝数表示用の0の位のイメージ
		/// </summary>
		[SerializeField] private GameObject[] gvgWinCountText0ImageList;
		
		/// <summary>
		/// Gvg連敗数表示用の00の位のイメージ
		/// </summary>
		[SerializeField] private GameObject[] gvgLoseCountText00ImageList;
		
		/// <summary>
		/// Gvg連敗数表示用の0の位のイメージ
		/// </summary>
		[SerializeField] private GameObject[] gvgLoseCountText0ImageList;
		
		/// <summary>
		/// Gvgランカー勝利、敗北数表示用
		/// </summary>
		[SerializeField] private Text gvgRankCountValueText;
		
		/// <summary>
		/// Gvgランカーの順位表示用のイメージ
		/// </summary>
		[SerializeField] private GameObject[] guildRankImageList;
		
		/// <summary>
		/// 次回Gvg参加時間の表示用
		/// </summary>
		[SerializeField] private Text nextGvgTimeValueText;
		
		/// <summary>
		/// 勝利、敗北カウント用の配列
		/// </summary>
		[SerializeField] private int[] gvgCountNumList;

		public void GvgTopHeaderPartsView()
		{
			SetGvgPointImageView(1111, 12345);
			SetGvgRankCountValueText(99, 99);
			SetNextGvgTimeValueText(new DateTime(2008, 4, 10, 6, 30, 0));
			SetGuildRankImageView(0);
		}
		
		/// <summary>
		/// Activates the image at index guildRankNum. Negative values log an error and return, and
		/// the index must stay below the array length.
		/// </summary>
		private void SetGuildRankImageView(int guildRankNum)
		{
			if (guildRankNum < 0)
			{
				Debug.LogError("値が存在しない", this);
				return;
			}

			guildRankImageList[guildRankNum].SetActive(true);
		}
		
		/// <summary>
		/// A value below 10 activates the ones-digit image at that index. A value of 10 or more is
		/// split with % 10 and / 10 into ones and tens, e.g. 47 gives ones 7 and tens 4. Higher
		/// places are dropped, so 1111 yields ones 1 and tens 1.
		/// </summary>
		private void SetGvgPointImageView(int gvgWinPointNum, int gvgLosePointNum)
		{
			// A negative value on either side aborts the whole method, so neither the win digits
			// nor the loss digits are drawn.
			if (gvgWinPointNum < 0 || gvgLosePointNum < 0)
			{
				Debug.LogError("値が存在しない", this);
				return;
			}

			if (gvgWinPointNum < 10)
			{
				for (int i = 0; i < gvgWinPointNum; i++)
				{
					gvgWinCountText00ImageList[i].SetActive(false);
				}

				gvgWinCountText0ImageList[gvgWinPointNum].SetActive(true);
			}
			else
			{
				// gvgCountNumList[0] holds the ones digit and [1] the tens digit. The loss block
				// below overwrites the same two slots after the win images have already been set.
				gvgCountNumList[0] = gvgWinPointNum % 10;
				gvgWinPointNum = gvgWinPointNum / 10;
				gvgCountNumList[1] = gvgWinPointNum % 10;
				gvgWinPointNum = gvgWinPointNum / 10;

				gvgWinCountText00ImageList[gvgCountNumList[1]].SetActive(true);
				gvgWinCountText0ImageList[gvgCountNumList[0]].SetActive(true);
			}
			
			if (gvgLosePointNum < 10)
			{
				for (int i = 0; i < gvgLosePointNum; i++)
				{
					gvgLoseCountText00ImageList[i].SetActive(false);
				}

				gvgLoseCountText0ImageList[gvgLosePointNum].SetActive(true);
			}
			else
			{
				gvgCountNumList[0] = gvgLosePointNum % 10;
				gvgLosePointNum = gvgLosePointNum / 10;
				gvgCountNumList[1] = gvgLosePointNum % 10;
				gvgLosePointNum = gvgLosePointNum / 10;

				gvgLoseCountText00ImageList[gvgCountNumList[1]].SetActive(true);
				gvgLoseCountText0ImageList[gvgCountNumList[0]].SetActive(true);
			}
		}
		
		/// <summary>
		/// Gvgランカー勝利、敗北数表示テキスト
		/// </summary>
		/// <param name="rankUpWinCountNum"></param>
		/// <param name="rankDownLoseCountNum"></param>
		private void SetGvgRankCountValueText(int rankUpWinCountNum, int rankDownLoseCountNum)
		{
			// Both counts must be positive. A zero on either side logs an error and leaves the
			// text unchanged.
			if (rankUpWinCountNum <= 0 || rankDownLoseCountNum <= 0)
			{
				Debug.LogError("値が存在しない", this);
				return;
			}

			gvgRankCountValueText.text = $"{rankUpWinCountNum}勝後升格，{rankDownLoseCountNum}敗後降格";
		}
		
		/// <summary>
		/// 次回Gvg参加時間表示テキスト
		/// </summary>
		/// <param name="nextGvgTime"></param>
		private void SetNextGvgTimeValueText(DateTime nextGvgTime)
		{
			// "t" is the current culture's short time pattern, so the 24-hour or AM/PM layout
			// follows that culture.
			nextGvgTimeValueText.text = nextGvgTime.ToString("t");
		}
	}
}
