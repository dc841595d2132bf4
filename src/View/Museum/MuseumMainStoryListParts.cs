/*
 * One chapter entry in the museum main story list, which builds and clears its scenario buttons
 * under a root transform. SetScenarioButtonList adds a normal or highlighted button that carries
 * stage data, while SetGreyOutStageList adds a disabled button with only a name. SetGreyOut dims
 * the chapter title's shadow and disables the chapter button.
 */
using Alice.Config;
using Alice.Model.QuestOutBattle;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Museum
{
	public class MuseumMainStoryListParts : MonoBehaviour
	{
		[SerializeField]
		private Shadow chapterTitleText;

		[SerializeField]
		private GameObject museumMainStoryScenarioButtonPrefab;
		[SerializeField]
		private GameObject museumMainStoryScenarioOnButtonPrefab;

		[SerializeField]
		private Transform museumMainStoryScenarioButtonRoot;

		[SerializeField]
		private MuseumMainStoryScenarioButtonListScrollView museumMainStoryScenarioButtonListScrollView;

		public void SetScenarioButtonList(int scenarioButtonListIndex, int storyIndex, int questStageMstId, QuestScenarioType questScenarioType, string stageName, bool isSelectedButton)
		{
			GameObject museumMainStoryScenarioButton = null;
			if (isSelectedButton)
			{
				museumMainStoryScenarioButton = Instantiate(museumMainStoryScenarioOnButtonPrefab, Vector3.zero, Quaternion.identity);

				// Uses the child count before the new button is parented, times the highlighted
				// prefab's height. With three buttons already present and a height of 80, the
				// content moves to y 240 so the new button is in view.
				var allScrollViewHeight = museumMainStoryScenarioOnButtonPrefab.GetComponent<LayoutElement>().preferredHeight * museumMainStoryScenarioButtonRoot.childCount; //ボタン自身の高さ
				museumMainStoryScenarioButtonListScrollView.SetFocusUI(allScrollViewHeight);
			}
			else
			{
				museumMainStoryScenarioButton = Instantiate(museumMainStoryScenarioButtonPrefab, Vector3.zero, Quaternion.identity);
			}
			// Parented with worldPositionStays set to false so that the layout places the button
			// by local coordinates.
			museumMainStoryScenarioButton.transform.SetParent(museumMainStoryScenarioButtonRoot, false);
			museumMainStoryScenarioButton.GetComponent<MuseumMainStoryScenarioButton>().SetUI(stageName);
			museumMainStoryScenarioButton.GetComponent<MuseumMainStoryScenarioButton>().SetData(scenarioButtonListIndex, storyIndex, questStageMstId, questScenarioType);
		}

		public void SetGreyOutStageList(string stageName)
		{
			// Grey-out entries never get SetData, so their stage fields keep default values. They
			// are also made non-interactable.
			var museumMainStoryScenarioButton = Instantiate(museumMainStoryScenarioButtonPrefab, Vector3.zero, Quaternion.identity);
			museumMainStoryScenarioButton.transform.SetParent(museumMainStoryScenarioButtonRoot, false);
			museumMainStoryScenarioButton.GetComponent<MuseumMainStoryScenarioButton>().SetUI(stageName);
			museumMainStoryScenarioButton.GetComponent<MuseumMainStoryScenarioButton>().SetGreyOut(true);
		}

		public void SetGreyOut(bool isGreyOut)
		{
			if (isGreyOut)
			{
				chapterTitleText.effectColor = ViewDefine.museumGreyColor;
			}
			else
			{
				chapterTitleText.effectColor = Color.white;
			}
			GetComponent<Button>().interactable = !isGreyOut;
		}

		public void SetDeleteAllMainStoryScenarioButton()
		{
			// Walks backwards so that detaching a child does not shift the indices still to be
			// visited.
			for (int i = museumMainStoryScenarioButtonRoot.childCount - 1; i >= 0; i--)
			{
				var child = museumMainStoryScenarioButtonRoot.GetChild(i);
				// Destroy takes effect at the end of the frame, so the children are detached first
				// to keep them out of childCount until then.
				child.SetParent(null, false);
				Destroy(child.gameObject);
			}
		}
	}
}
