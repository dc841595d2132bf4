/*
 * Handles the pager next arrow by calling OnPagerNextArrowClicked on the given handler.
 */
using Alice.EventHandler.Common;
using UnityEngine;

namespace Alice.View.Common
{
  public class PagerNextArrowButton : BaseButton<IPagerEventHandler>
  {
    public override void Execute(IPagerEventHandler controller)
    {
      controller.OnPagerNextArrowClicked();
    }
  }
}
