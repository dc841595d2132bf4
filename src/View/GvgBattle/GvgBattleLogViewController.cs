/*
 * Shows the battle log one page at a time as the server delivers it: each response carries the
 * current page, the page count and only that page's entries, and every entry becomes a row. The
 * Get*Page methods change no state; they return the target zero-based page, or -1 when that move
 * is not possible, and the view changes only when a new response is passed to Init. TabSelected
 * and GetHistoryType track the selected history category, DispLoading shows a loading label, and
 * OpenWindow and CloseWindow fire Animator triggers.
 */
using Alice;
using UnityEngine;
using System.Linq;
using UnityEngine.UI;
using Alice.Net.Http.GvgBattle;
using Alice.Data.GvgBattle;

namespace Alice.View.GvgBattle
{
	public class GvgBattleLogViewController : MonoBehaviour
	{
		const int pageMaxDataCount = 10;
		/// <summary>
		/// Offset from the zero-based page index to the one-based page number shown in the pager.
		/// </summary>
		int pageMinCount = 1;

		[SerializeField]
		GameObject logDataWindow;
		[SerializeField]
		Transform content;
		[SerializeField]
		Text pagerCountText;
		[SerializeField]
		Transform[] tapButton;
		[SerializeField]
		GameObject loadingTextObj;
		[SerializeField]
		GameObject prevButton;
		[SerializeField]
		GameObject nextButton;

		/// <summary>
		/// Index of the selected tab, also used as the index into tapButton.
		/// </summary>
		int nowHistoryType;
		int nowPageCount;
		int pageMaxCount;

		bool isOpen;

		void Start()
		{
			// Starts on the first tab, index 0.
			nowHistoryType = 0;
			TabSelected(nowHistoryType);
		}

		#region 外部参照

		public bool IsOpen
		{
			get
			{
				return isOpen;
			}
		}
			
		public void TabSelected(int historyType)
		{
			nowHistoryType = historyType;

			// Turns every tab off before turning the selected one on, so only one stays
			// highlighted.
			for (int i = 0; i < tapButton.Count(); ++i)
			{
				tapButton[i].GetComponent<GvgBattleLogTabButtonView>().SetButtonSelected(false);
			}
			// historyType must be a valid index into tapButton, or this throws.
			tapButton[nowHistoryType].GetComponent<GvgBattleLogTabButtonView>().SetButtonSelected(true);
		}

		public void OpenWindow()
		{
			// Clears the rows before the isOpen check, so opening an already open window still
			// empties it without replaying the animation.
			Reset();

			if(isOpen)return;
			
			isOpen = true;

			transform.GetComponent<Animator>().SetTrigger("Open");
			
		}
		
		public void CloseWindow()
		{
			isOpen = false;

			transform.GetComponent<Animator>().SetTrigger("Close");
		}
		

		public void Init(GvgBattleGetBattleHistoryRes data)
		{
			BattleLogListGenerate(data);
		}
		
		private void BattleLogListGenerate(GvgBattleGetBattleHistoryRes res)
		{
			// Both page values come straight from the server response, and the rest of this class
			// treats currentPage as zero-based.
			nowPageCount = res.historyInfo.currentPage;
			pageMaxCount = res.historyInfo.totalPage;

			Reset();

			// For an empty page, sets a no-records message, hides both pager buttons and shows "1
			// / 1". The message's active state is left as it was.
			if(res.history.Count() == 0)
			{
				loadingTextObj.transform.GetComponent<Text>().text = "沒有訊息紀錄";
				prevButton.SetActive(false);
				nextButton.SetActive(false);
				pagerCountText.text = "1 / 1";
				return;
			}

			loadingTextObj.SetActive(false);
			
			//記録の数だけオブジェの作成
			foreach(var historyEntry in res.history)
			{
				// A null entry ends the build early and skips the pager update.
				if(historyEntry == null)return;
				var logWindow = Instantiate(logDataWindow, Vector3.zero, Quaternion.identity);
				logWindow.transform.SetParent(content,false);
				logWindow.GetComponent<GvgBattleLogAllDataArticle>().Init(historyEntry);
			}
			
			PagerPageCountUpdate(nowPageCount);
		}

		public void DispLoading()
		{
			loadingTextObj.transform.GetComponent<Text>().text = "- Data Loading -";

			loadingTextObj.SetActive(true);
		}

		/// <summary>
		/// Returns -1 on the last page or when totalPage is 0: page 1 of 3 returns 2, while page 2
		/// of 3 returns -1.
		/// </summary>
		public int GetNextPage()
		{
			if(nowPageCount < pageMaxCount-1)
			{
				return (nowPageCount+1);
			}
			return -1;
		}

		public int GetPrevPage()
		{
			if(nowPageCount > 0)
			{
				return (nowPageCount-1);
			}
			return -1;
		}

		public int GetFirstPage()
		{
			// Returns 0 only when the current page is not already the first.
			if(nowPageCount > 0)
			{
				return 0;
			}
			return -1;
		}

		public int GetLastPage()
		{
			if(nowPageCount < pageMaxCount-1)
			{
				return (pageMaxCount-1);
			}
			return -1;
		}

		public int GetHistoryType()
		{
			return nowHistoryType;
		}
		#endregion


		#region 内部関数
		private void Reset()
		{
			// Moves content back to its origin before its rows are removed.
			content.transform.localPosition = Vector3.zero;

			foreach(Transform old in content)
			{
				Destroy(old.gameObject);
			}


		}

		/// <summary>
		/// Converts the zero-based page to a one-based number: page 2 of 3 gives "3 / 3", with the
		/// previous button shown and the next button hidden. Next is hidden only on an exact match
		/// with pageMaxCount.
		/// </summary>
		private void PagerPageCountUpdate(int nowPage)
		{
			int minCount = pageMinCount+nowPage;
			if(minCount > pageMinCount)
			{
				prevButton.SetActive(true);
			}else{
				prevButton.SetActive(false);
			}

			if(minCount == pageMaxCount)
			{
				nextButton.SetActive(false);
			}else{
				nextButton.SetActive(true);
			}
				
			pagerCountText.text = minCount.ToString()+" / "+pageMaxCount.ToString();
		}

		#endregion
	}
}
