/*
 * Button that, on click, passes the quest level type set in the Inspector to the map level
 * handler, so one class serves every level choice through configuration alone.
 */
using UnityEngine;
using Alice.Model.QuestOutBattle;
using Alice.EventHandler.QuestOutBattle;
using Alice.View.Common;

namespace Alice.View.QuestOutBattle
{
	public class QuestChangeMapLevelButton : BaseButton<IQuestChangeMapLevelButtonEventHandller>
	{
		/// <summary> 変更先クエストリリースタイプ </summary>
		[SerializeField] private QuestLevelType changeQuestLevelType = default;

		/// <summary> 実行 </summary>
		public override void Execute(IQuestChangeMapLevelButtonEventHandller controller)
		{
			controller.OnClickChangeMapLevelButton(changeQuestLevelType);
		}
	}
}
