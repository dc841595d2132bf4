/*
 * Handles the pager previous arrow by calling OnPagerPrevArrowClicked on the given handler.
 */
using Alice.EventHandler.Common;
using UnityEngine;

namespace Alice.View.Common
{
  public class PagerPrevArrowButton : BaseButton<IPagerEventHandler>
  {
    public override void Execute(IPagerEventHandler controller)
    {
      controller.OnPagerPrevArrowClicked();
    }
  }
}
