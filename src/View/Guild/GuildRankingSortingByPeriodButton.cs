/*
 * Sends the period chosen in the enclosing period sorting popup, plus the popup, to the ranking
 * handler.
 */
using Alice.EventHandler.Guild;
using Alice.View.Common;

namespace Alice.View.Guild
{
 public class GuildRankingSortingByPeriodButton : BaseButton<IGuildRankingEventHandler>
 {

  private View.GuildRanking.GuildPeriodSortingPopupParts popupView;
  
  /// <summary>
  /// The popup type lives in the GuildRanking namespace and is found once among this object's
  /// ancestors.
  /// </summary>
  private void Awake()
  {
   popupView = GetComponentInParent<GuildRanking.GuildPeriodSortingPopupParts>();
  }
  public override void Execute(IGuildRankingEventHandler controller)
  {
   controller.OnClickRankingSortingByPeriodButton(popupView.PeriodType,
    popupView);
  }
 }
}
