/*
 * This detail button keeps the guild id given by SetGuildDataId and passes it to
 * OnGuildDetailButtonClicked on click.
 */
using UnityEngine;
using Alice.View.Common;
using Alice.EventHandler.GvgEvent;

namespace Alice.View.GvgEvent
{
	/// <summary>
	/// ギルド対抗イベント：ギルド詳細ボタン
	/// </summary>
	public class GvgEventGuildDetailButton : BaseButton<IGvgEventEventHandler>
	{
		private int guildDataId = 0;


		public void SetGuildDataId( int guildDataId)
		{
			this.guildDataId = guildDataId;
		}
			
		public override void Execute( IGvgEventEventHandler controller )
		{
			// 0 is the field's initial value, so a button never given an id ignores clicks.
			if ( this.guildDataId == 0 ) {
				return;
			}
			controller.OnGuildDetailButtonClicked( guildDataId );
		}
	}
}
