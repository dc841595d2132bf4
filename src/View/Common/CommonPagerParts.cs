/*
 * Paginates a list with a page label and previous/next arrows. The generic methods update
 * currentPage and maxPageNum and return the slice for the current page, and ViewPager redraws the
 * label and arrows from those two values.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Alice.EventHandler.Common;

namespace Alice.View.Common
{
    public class CommonPagerParts : MonoBehaviour {
		[SerializeField] private Text pagerCountValueText; // ページ数
        [SerializeField] private GameObject pagerPrevArrowButton; // 前のページ遷移ボタン
        [SerializeField] private GameObject pagerNextArrowButton; // 次のページ遷移ボタン

        private int currentPage;
		private int maxPageNum;
		private int maxPerPage;

		#region 外部参照
		public int CurrentPage { get { return this.currentPage; } }
		public int MaxPageNum { get { return this.maxPageNum; } }
		#endregion

		/// <summary>
		/// ページャの初期化
		/// </summary>
		public List<T> InitPager<T>( int maxPerPage, List<T> list )
		{
			// For example, 25 items at 10 per page give ceil(2.5) = 3 pages and return items 0 to
			// 9. An empty list gives 0 pages and shows "-/-".
			maxPageNum = Mathf.CeilToInt( (float)list.Count / (float)maxPerPage );

			currentPage = 1;
			ViewPager( currentPage );

			this.maxPerPage = maxPerPage;

			return list.GetRange( 0, list.Count <= maxPerPage ? list.Count : maxPerPage );
		}

        /// <summary>
        /// ページャの初期化を現在のページ数と最大ページ数から表示する場合に使用
        /// </summary>
        public void InitPager( int currentPage, int maxPage )
        {
            this.currentPage = currentPage;
            this.maxPageNum = maxPage;
            // Sets only the label text. The arrows keep their previous state.
            this.pagerCountValueText.text = currentPage.ToString( "#,0" ) + "/" + this.maxPageNum.ToString( "#,0" );
        }

        /// <summary>
        /// カレントのページを指定する
        /// </summary>
        public void UpdateCurrentPage( int currentPage )
        {
            // Stores the page without redrawing the label or arrows.
            this.currentPage = currentPage;
        }

		/// <summary>
		/// ページャの更新
		/// </summary>
		public List<T> RefreshPager<T>( List<T> list )
		{
			// For example, page 3 of 25 items shrinking to 15 items gives 2 pages, so currentPage
			// clamps to 2, the slice starts at 10 and holds 5 items.
			if( list.Count <= this.maxPerPage ) {
				currentPage = 1;
			}
			maxPageNum = Mathf.CeilToInt( (float)list.Count / (float)this.maxPerPage );
			// 要素がない場合は0扱い
			if( list.Count <= 0 ) {
				maxPageNum = 0;
			}

			if( this.currentPage > this.maxPageNum && this.maxPageNum > 0 ) {
				this.currentPage = this.maxPageNum;
			}
			ViewPager( this.currentPage );

			int startDisplayIndex = ( this.currentPage - 1 ) * this.maxPerPage;
			int displayNum = list.Count - startDisplayIndex;
			if( displayNum > maxPerPage ) {
				displayNum = this.maxPerPage;
			}
			return list.GetRange( startDisplayIndex, displayNum );
		}

		/// <summary>
		/// 前のページに進むボタン
		/// </summary>
		public List<T> OnSetCommonPagerPrevArrowButton<T>( List<T> list )
		{
			List<T> cutList = list;

			// On page 1 the list is returned whole and nothing changes. The same holds for the
			// next button on the last page.
			if( currentPage > 1 ) {
				currentPage--;
				var i = ( currentPage - 1 ) * this.maxPerPage;
				var len = list.Count - i;
				if( len > this.maxPerPage ) {
					len = this.maxPerPage;
				}
				cutList = list.GetRange( i, len );

				ViewPager( this.currentPage );
			}

			return cutList;
		}

		/// <summary>
		/// 次のページに進むボタン
		/// </summary>
		public List<T> OnSetCommonPagerNextArrowButton<T>( List<T> list )
		{
			List<T> cutList = list;

			if( this.maxPageNum > this.currentPage ) {
				currentPage++;
				// For example, going from page 1 to 2 with 25 items gives i = 10 and len = 15,
				// capped at 10.
				var i = ( currentPage - 1 ) * this.maxPerPage;
				var len = list.Count - i;
				if( len > this.maxPerPage ) {
					len = this.maxPerPage;
				}
				cutList = list.GetRange( i, len );

				// ページャの表記変更
				ViewPager( this.currentPage );

			}
			return cutList;
		}

		public void ViewPager( int currentPage )
		{
            if (this.maxPageNum <= 0) {
                this.pagerCountValueText.text = "-/-";
            } else {
                this.pagerCountValueText.text = (currentPage).ToString( "#,0" ) + "/" + maxPageNum.ToString( "#,0" );
            }
			pagerPrevArrowButton.SetActive( currentPage > 1 );
			// The previous arrow shows above page 1, and the next arrow shows below the last page.
			pagerNextArrowButton.SetActive( currentPage < this.maxPageNum );

		}
	}
}
