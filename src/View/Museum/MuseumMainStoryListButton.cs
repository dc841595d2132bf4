/*
 * A chapter button that sends its quest area id and its linked list parts to the main story
 * handler when pressed. The id can come from the Inspector or be replaced at runtime.
 */
using Alice.EventHandler.Museum;
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.Museum
{
	public class MuseumMainStoryListButton : BaseButton<IMuseumMainStoryEventHander>
	{
		[SerializeField]
		private MuseumMainStoryListParts museumMainStoryListParts;

		[SerializeField]
		private int questAreaMstId;

		public void SetQuestAreaMstId(int questAreaMstId)
		{
			this.questAreaMstId = questAreaMstId;
		}

		public int GetQuestAreaMstId()
		{
			return questAreaMstId;
		}

		public override void Execute(IMuseumMainStoryEventHander controller)
		{
			controller.OnMuseumMainStoryListButton(questAreaMstId, museumMainStoryListParts);
		}
	}
}
