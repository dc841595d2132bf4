/*
 * Prepare button in the art detail popup; that popup's Show sets artMstId, and a click passes it
 * to the controller's OnClickUseArt.
 */
using Alice.EventHandler.QuestBattle;
using Alice.Controller.QuestBattle;
using Alice.View.Common;
using RenvaNix.Core.Extension;

namespace Alice.View.QuestBattle
{
using Alice.Manager.QuestBattle;
	public class QuestBattlePrepareArtButton : BaseButton<IQuestBattleUiEventHandler>
	{
		/// <summary> 説明ダイアログを作るときにartKeyを渡してダイアログを作る </summary>
		public int artMstId;

		public override void Execute(IQuestBattleUiEventHandler controller)
		{
			controller.OnClickUseArt(artMstId);
		}
	}
}
