/*
 * When executed with an IBbsPagingEventHandler, forwards the paging type chosen in the Inspector
 * to its OnPaging method.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.View.Common;
using Alice.EventHandler.Bbs;
using RenvaNix.Core.Local;

namespace Alice.View.Bbs.Common
{
    /// <summary>
	/// トップ画面ページングボタン.
	/// </summary>
	[RequireComponent(typeof(Image))]
    public class BbsPagingButton : BaseButton<IBbsPagingEventHandler>
    {
        [SerializeField]
		private PagingType pagingType;
		
		public override void Execute (IBbsPagingEventHandler controller)
		{
			controller.OnPaging (this.pagingType);
		}
    }
}
