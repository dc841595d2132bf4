/*
 * Sends the rank chosen in the enclosing rank sorting popup, plus the popup, to the ranking
 * handler.
 */
using Alice.EventHandler.Guild;
using Alice.View.Common;

namespace Alice.View.Guild
{
 public class GuildRankingSortingByRankButton : BaseButton<IGuildRankingEventHandler>
 {

  private View.GuildRanking.GuildRankSortingPopupParts popupView;
  
  /// <summary>
  /// The popup is found once at Awake among this object and its parents.
  /// </summary>
  private void Awake()
  {
   popupView = GetComponentInParent<GuildRanking.GuildRankSortingPopupParts>();
  }
  public override void Execute(IGuildRankingEventHandler controller)
  {
  controller.OnClickRankingSortingByRankButton(popupView.Rank,
    popupView);
  }
 }
}
