/*
 * A scenario button inside a chapter's list. SetData stores the indices, stage id and scenario
 * type that Execute passes to the main story handler when pressed. SetUI sets its label, and
 * SetGreyOut switches between the grey look and the normal white and cream look while toggling
 * interactability.
 */
using Alice.Config;
using Alice.EventHandler.Museum;
using Alice.Model.QuestOutBattle;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Museum
{
	public class MuseumMainStoryScenarioButton : BaseButton<IMuseumMainStoryEventHander>
	{
		[SerializeField]
		private Text scenarioButtonText;

		private QuestScenarioType questScenarioType;
		private int chapterIndex;
		private int scenarioButtonListIndex;
		private int storyIndex;
		private int questStageMstId;

		public void SetData(int scenarioButtonListIndex, int storyIndex, int questStageMstId, QuestScenarioType questScenarioType)
		{
			this.scenarioButtonListIndex = scenarioButtonListIndex;
			this.storyIndex = storyIndex;
			this.questStageMstId = questStageMstId;
			this.questScenarioType = questScenarioType;
		}

		public void SetUI(string stageName)
		{
			scenarioButtonText.text = stageName;
		}

		public void SetGreyOut(bool isGreyOut)
		{
			if (isGreyOut)
			{
				GetComponent<Image>().color = ViewDefine.museumGreyColor;
				scenarioButtonText.color = ViewDefine.museumGreyColor;
			}
			else
			{
				GetComponent<Image>().color = Color.white;
				// In the normal state, the text colour comes from the cream entry of the text
				// colour config.
				scenarioButtonText.color = (Color)TextColorConfig.GetRgbColor(TextColorConfig.TextColor.Cream);
			}
			GetComponent<Button>().interactable = !isGreyOut;
		}

		public override void Execute(IMuseumMainStoryEventHander controller)
		{
			// Until SetData runs, every value sent here is its default.
			controller.OnMuseumMainStoryScenarioButton(scenarioButtonListIndex, storyIndex, questStageMstId, questScenarioType);
		}
	}
}
