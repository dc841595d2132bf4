using Aries.Coroutines;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.MyPage
{
	/// <summary>
	/// CleaningButtonView.
	/// </summary>
	public class CleaningButtonView : MonoBehaviour
	{
		#region 時間
		/// <summary>
		/// おおよそ1時間の数値.
		/// </summary>
		private const int oneHour = 3600;
		/// <summary>
		/// おおよそ1分の数値.
		/// </summary>
		private const int oneMinute = 60;
		#endregion
		
		/// <summary>
		/// Text object whose Text component receives the countdown; once it is destroyed, the
		/// countdown coroutine stops without switching to the full state.
		/// </summary>
		[SerializeField]
		private GameObject cleaningTimeText;
		/// <summary>
		/// 浄化ボタンがFullのときに表示して欲しいオブジェクト達.
		/// </summary>
		[SerializeField]
		private GameObject[] fullObjList;
		/// <summary>
		/// 浄化ボタンがFullじゃないときに表示して欲しいオブジェクト達.
		/// </summary>
		[SerializeField]
		private GameObject[] notFullObjList;
		/// <summary>
		/// Kept so SwitchCleaningTimeObj can show the ticket badge and its count, including when
		/// the countdown reaches zero later.
		/// </summary>
		private int ticketCount;
		/// <summary>
		/// Identifies the latest countdown; an older countdown stops once this no longer matches.
		/// </summary>
		private int countdownId;
		/// <summary>
		/// 残り秒数を初期化するメソッド.
		/// 定期的にカウントダウンさせる.
		/// </summary>
		/// <param name="remainingSecond">Remaining second.</param>
		public void SetCleaningTime(int remainingSecond, int ticketCount = 0)
		{
			// Stored before any switch, because SwitchCleaningTimeObj reads it to decide whether
			// the ticket badge is shown.
			this.ticketCount = ticketCount;
			countdownId++;

			// Zero or negative remaining time is treated as already full, and no countdown is
			// started.
			if (remainingSecond <= 0)
			{
				//浄化ボタンがFullの表示状態にする
				SwitchCleaningTimeObj(true);
			}
			else
			{
				//浄化時間を0:00:00の形式で表示
				SwitchCleaningTimeObj(false);
				// Each call starts a new countdown, and an earlier one stops on its next check.
				AriesCoroutine.Process(UpdateRecastTime(remainingSecond, countdownId));
			}
		}
		
		/// <summary>
		/// 残り秒数をカウントダウンで更新する.
		/// </summary>
		/// <param name="remainingSecond">Remaining second.</param>
		/// <param name="id">The countdownId of the call that started this countdown.</param>
		private IEnumerator UpdateRecastTime(int remainingSecond, int id)
		{
			while (remainingSecond > 0)
			{
				// Stops the loop if the text object was destroyed, for example when the page
				// closes, so the text is not written after it is gone.
				if(cleaningTimeText == null || id != countdownId)
				{
					yield break;
				}
				//浄化時間を0:00:00の形式で表示
				cleaningTimeText.GetComponent<Text>().text = ReturnCleaningTimeString(remainingSecond);
				yield return new WaitForSeconds(1.0f);
				// The display is written before the wait, so 3 shows "0:00:03" for one second and
				// the full state follows about 3 seconds later.
				remainingSecond--;
			}

			// Reached only when the countdown was not cut short by the yield break; a newer
			// countdown or call takes over the display instead.
			if (remainingSecond <= 0 && id == countdownId)
			{
				//浄化ボタンがFullの表示状態にする
				SwitchCleaningTimeObj(true);
			}
		}
		
		/// <summary>
		/// 浄化時間を00:00:00の形式で返す
		/// </summary>
		/// <returns>The cleaning time string.</returns>
		private string ReturnCleaningTimeString(double remainingSecond)
		{
			// Hours are not capped, so 90000 seconds shows as "25:00:00".
			var hour = 0;
			var minute = 0;
			var second = 0;
			if(remainingSecond >= oneHour)
			{
				hour = (int)Math.Floor(remainingSecond/oneHour);
			}
			// Example for 3725 seconds: hour is 1, leaving 125; minute is 2, leaving 5, so the
			// result is "1:02:05".
			remainingSecond -= hour * oneHour;
			if(remainingSecond >= oneMinute)
			{
				minute = (int)Math.Floor(remainingSecond/oneMinute);
			}
			remainingSecond -= minute * oneMinute;
			// The cast truncates any fraction; callers here pass whole seconds.
			second = (int)remainingSecond;
			// Only minutes and seconds are zero-padded to two digits, so hours take as many digits
			// as needed.
			return string.Format("{0}:{1:D2}:{2:D2}", hour, minute, second);
		}
		
		/// <summary>
		/// 浄化ボタンのFullオブジェクトか
		/// 浄化ボタンのNotFullオブジェクトを
		/// 表示するかSetactiveで制御する.
		/// </summary>
		private void SwitchCleaningTimeObj(bool isFull)
		{
			// Full objects and not-full objects always take opposite active states.
			foreach (var fullObj in fullObjList)
			{
				fullObj.SetActive(isFull);
			}
			
			foreach (var notFullObj in notFullObjList)
			{
				// The ticket badge is matched by its GameObject name, so renaming it in the scene
				// makes it switch like an ordinary not-full object and its count is no longer set.
				if (notFullObj.name == "CleaningTicketParts")
				{
					// The ticket badge shows only while the timer is still running and at least
					// one ticket is held.
					notFullObj.SetActive(!isFull && ticketCount > 0);

					// The count text is updated even while the badge is hidden, so it is correct
					// when the badge appears.
					notFullObj.GetComponent<CleaningTicketPartsView>().SetTicketCountText(ticketCount);
				}
				else notFullObj.SetActive(!isFull);
			}
		}
	}
}
