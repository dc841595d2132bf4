/*
 * Confirm button of the friend sort popup. Awake finds the FriendSelectSortingPopupParts on this
 * object or its ancestors, and a click passes that view to the friend select handler; it is null
 * if none is found.
 */
using UnityEngine;
using Alice.View.CardMerge;
using Alice.EventHandler.QuestOutBattle;
using Alice.View.Common;

namespace Alice.View.QuestOutBattle
{
	/// <summary> QuestDecideSortSettingButton </summary>
	public class QuestDecideSortSettingButton : BaseButton<IQuestFriendSelectEventHandller>
	{
		/// <summary> ポップアッププレハブ </summary>
		private FriendSelectSortingPopupParts popupView;

		/// <summary> Awake </summary>
		private void Awake()
		{
			popupView = GetComponentInParent<FriendSelectSortingPopupParts>();
		}

		/// <summary> イベント </summary>
		public override void Execute(IQuestFriendSelectEventHandller controller)
		{
			controller.OnClickDecideSortSettingButton(popupView);
		}
	}
}
