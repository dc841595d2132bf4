/*
 * Sends the guild id given to SetData to the guild information handler when executed.
 */
using Alice.EventHandler.Guild;
using Alice.View.Common;

namespace Alice.View.Guild
{
 public class GuildInformationButton : BaseButton<IGuildInformationhEventHandler>
 {
  /// <summary>
  /// Stays 0 until SetData is called, and Execute sends whatever value is stored.
  /// </summary>
  private int guildDataId = 0;
  
  public override void Execute(IGuildInformationhEventHandler controller)
  {
   controller.OnClickGuildInformationButton(guildDataId);
  }

  public void SetData(int guildDataId)
  {
   this.guildDataId = guildDataId;
  }
 }
}
