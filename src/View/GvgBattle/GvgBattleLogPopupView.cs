/*
 * Shows one battle history response as a paged list built on the client, with up to ten log
 * windows per page, all from the response kept in battleHistoryRes. Show builds the first page and
 * then opens the popup. Each page-load method moves nowPageCount within 0..pageMaxCount-1, clears
 * content, rebuilds that page's slice with PageInit, and then rewrites the pager label. Each row
 * is a copy of the logDataWindow prefab, set up with one history entry.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Linq;
using Alice;
using Alice.View;
using Alice.View.Common;
using Alice.Net.Http;
using Alice.Net.Http.GvgBattle;
using Alice.Data.GvgBattle;

namespace Alice.View.GvgBattle
{
	public class GvgBattleLogPopupView : PopupView
	{
		/// <summary>
		/// Rows per page. It sets both the slice size in PageInit and the page count: for example,
		/// 23 entries give CeilToInt(2.3) = 3 pages.
		/// </summary>
		const int pageMaxDataCount = 10;
		/// <summary>
		/// Added to the zero-based page index to give the one-based page number shown in the pager.
		/// </summary>
		int pageMinCount = 1;
		
		[SerializeField]
		private GameObject logDataWindow;
		[SerializeField]
		private Transform content;
		[SerializeField]
		private Text pagerCountText;

		int nowGvgHistoryId;
		int nowPageCount;
		int pageMaxCount;
		GvgBattleGetBattleHistoryRes battleHistoryRes;

		public override void Show<T>(Transform container, T data, System.Action action = null)
		{
			// data is expected to be a GvgBattleGetBattleHistoryRes. The list is built before the
			// base Show runs.
			BattleLogListGenerate(data as GvgBattleGetBattleHistoryRes);
			
			Show(container,action);
		}

		public void BattleLogListGenerate(GvgBattleGetBattleHistoryRes res)
		{
			battleHistoryRes = res;

			int currentDataCount = res.history.Count();
			int countNum = 0;

			// With no entries this is 0, so pageMaxCount-1 is -1 and none of the page-load methods
			// can move.
			pageMaxCount = Mathf.CeilToInt((float)currentDataCount / (float)pageMaxDataCount);

			if(res.history.Count() == 0)return;

			//記録の数だけオブジェの作成
			foreach(var historyEntry in res.history)
			{
				// A null entry stops the build, and the pager label is then not written for this
				// page.
				if(historyEntry == null)return;
				var logWindow = Instantiate(logDataWindow, Vector3.zero, Quaternion.identity);
				logWindow.transform.SetParent(content,false);
				logWindow.GetComponent<GvgBattleLogDataWindow>().Init(historyEntry);

				countNum++;

				// Stops after the last entry or after ten rows, whichever comes first, and labels
				// the pager as page 1.
				if(countNum == currentDataCount || countNum == pageMaxDataCount)
				{
					PagerPageCountUpdate(pageMinCount);
					break;
				}
			}
		}

		public void NextPageLoad()
		{
			// Moves only when a later page exists, so on the last page this does nothing.
			if(nowPageCount < pageMaxCount-1)
			{
				Reset();

				nowPageCount++;
				PageInit(nowPageCount);

				PagerPageCountUpdate(pageMinCount+nowPageCount);
			}else return;
		}
		
		public void PrevPageLoad()
		{
			if(nowPageCount > 0)
			{
				Reset();
				
				nowPageCount--;
				PageInit(nowPageCount);
				
				PagerPageCountUpdate(pageMinCount+nowPageCount);
			}else return;
		}

		public void FirstPageLoad()
		{
			if(nowPageCount > 0)
			{
				Reset();
				
				nowPageCount = 0;
				PageInit(nowPageCount);
				
				PagerPageCountUpdate(pageMinCount+nowPageCount);
			}else return;
		}

		public void LastPageLoad()
		{
			if(nowPageCount < pageMaxCount-1)
			{
				Reset();

				nowPageCount = (pageMaxCount-1);
				PageInit(nowPageCount);
				
				PagerPageCountUpdate(pageMinCount+nowPageCount);
			}else return;
		}

		/// <summary>
		/// Destroys every row under content. Unity's Destroy takes effect at the end of the frame,
		/// so the new page's rows are added while the old ones still exist.
		/// </summary>
		private void Reset()
		{
			foreach(Transform old in content)
			{
				Destroy(old.gameObject);
			}
		}

		/// <summary>
		/// Builds rows for entries from pageCount*10 up to min((pageCount+1)*10, count): for page
		/// index 2 of 23 entries that is entries 20 to 22. The label it writes always reads page 1,
		/// so callers overwrite it afterwards with PagerPageCountUpdate.
		/// </summary>
		private void PageInit(int pageCount)
		{
			int resMaxDataCount = (pageCount+1)*pageMaxDataCount;
			int resMinDataCount = resMaxDataCount - pageMaxDataCount; 
			
			if(resMaxDataCount > battleHistoryRes.history.Count())resMaxDataCount = battleHistoryRes.history.Count();
			
			for(var i = resMinDataCount; i < resMaxDataCount; i++)
			{
				var logWindow = Instantiate(logDataWindow, Vector3.zero, Quaternion.identity);
				logWindow.transform.SetParent(content,false);
				logWindow.GetComponent<GvgBattleLogDataWindow>().Init(battleHistoryRes.history[i]);
			}

			pagerCountText.text = pageMinCount.ToString()+" / "+pageMaxCount.ToString();
		}

		/// <summary>
		/// Writes the label as the given number over pageMaxCount. Callers pass a one-based page
		/// number.
		/// </summary>
		public void PagerPageCountUpdate(int minCount)
		{
			pagerCountText.text = minCount.ToString()+" / "+pageMaxCount.ToString();
		}
	}
}
