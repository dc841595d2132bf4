/*
 * Shows whether a boost item is active and, while it is, counts down its remaining time as mm:ss.
 * SetIsQuestBoostView is the entry point. It always stops any running countdown first and gives
 * the boost item model to both buttons. It then shows either the on button with a live timer or
 * the off button with "--:--". When the countdown passes zero, the view falls back to that same
 * default display.
 */
using System;
using System.Collections;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Alice.Model.Item;

namespace Alice.View.QuestOutBattle
{
	/// <summary> クエストブースト </summary>
	public class QuestBoost : MonoBehaviour
	{
		// ブースト表示(off or on)
		[SerializeField] private GameObject questBoostOnButton = default;

		/// <summary> ブースト非表示(off or on) </summary>
		[SerializeField] private GameObject questBoostOffButton = default;

		/// <summary> ブースト時間 </summary>
		[SerializeField] private Text questBoostTimeText = default;

		/// <summary> ブスト使用ボタン </summary>
		[SerializeField] private QuestBoostButton questOnBoostButton = default;

		/// <summary> ブスト詳細ボタン </summary>
		[SerializeField] private QuestBoostButton questOffBoostButton = default;

		/// <summary>タイマーコルーチン</summary>
		[SerializeField] private Coroutine timerCoroutine = default;

		/// <summary>ブーストタイマーコルーチン</summary>
		private Coroutine TimerCoroutine
		{
			get
			{
				return timerCoroutine;
			}

			set
			{
				// Assigning through this property stops the coroutine already running, so at most
				// one countdown runs at a time; assigning null only stops it.
				if (timerCoroutine != null)
				{
					StopCoroutine(timerCoroutine);
					timerCoroutine = null;
				}

				timerCoroutine = value;
			}
		}

		#region クエストブースト確認

		public void SetIsQuestBoostView(BoostItemModel boostItemModel)
		{
			TimerCoroutine = null;

			// とりあえず初期値
			if (boostItemModel == null || boostItemModel.ItemMstModel == null)
			{
				SetDefaultData();
				return;
			}

			// The buttons get the model before the data check, so they keep it even when the
			// default display is shown below.
			questOnBoostButton.SetItemMstId(boostItemModel);
			questOffBoostButton.SetItemMstId(boostItemModel);

			if (boostItemModel.BoostItemDataModel == null)
			{
				SetDefaultData();
				return;
			}

			if (boostItemModel.BoostItemDataModel.IsBoost)
			{
				questBoostOnButton.SetActive(true);
				questBoostOffButton.SetActive(false);

				// ブーストタイマーコルーチンを開始させる
				TimerCoroutine = StartCoroutine(CountdownCoroutine(boostItemModel.BoostItemDataModel.RemainTime));
			}
			else
			{
				questBoostOnButton.SetActive(false);
				questBoostOffButton.SetActive(true);
				questBoostTimeText.text = "--:--";
			}
		}

		/// <summary>ブーストの時間をカウントダウンするやつ</summary>
		private IEnumerator CountdownCoroutine(TimeSpan boostTime)
		{
			SetBoostTimeView(boostTime.TotalSeconds);

			var realtime = Time.realtimeSinceStartup;
			float countdown = default;
			do
			{
				yield return new WaitForSeconds(1);
				// Remaining time is recomputed from realtimeSinceStartup on each tick instead of
				// subtracting 1, so delays between ticks do not add up. With RemainTime 90 s and
				// 1.02 s elapsed, countdown is 88.98 and the text shows 01:28. The loop ends on
				// the first tick where countdown is below 0.
				countdown = (float)boostTime.TotalSeconds - (Time.realtimeSinceStartup - realtime);

				SetBoostTimeView(countdown);
			}

			while (countdown >= 0);

			SetDefaultData();
		}
		#endregion

		private void SetDefaultData()
		{
			questBoostOnButton.SetActive(false);
			questBoostOffButton.SetActive(true);
			questBoostTimeText.text = "--:--";
		}

		/// <summary>ブーストの時間</summary>
		private void SetBoostTimeView(double totalSeconds)
		{
			// 数値入れてあげて変形させる
			var boostTime = TimeSpan.FromSeconds(totalSeconds);

			// 分/秒
			string minutes = string.Format("{0:D2}", boostTime.Minutes);
			// Only the Minutes and Seconds components are shown, so hours are dropped: 3725 s
			// displays as 02:05.
			string seconds = string.Format("{0:D2}", boostTime.Seconds);

			questBoostTimeText.text = minutes + ":" + seconds;
		}
	}
}
