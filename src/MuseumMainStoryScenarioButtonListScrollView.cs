/*
 * Scrolls a scenario button list by placing its content at the given y, with x and z at 0.
 */
using Alice.View.Common;
using UnityEngine;

public class MuseumMainStoryScenarioButtonListScrollView : MonoBehaviour
{
	[SerializeField]
	private GameObject content;

	public void SetFocusUI(float scenarioButtonListScrollViewPosY)
	{
		content.transform.localPosition = new Vector3(0, scenarioButtonListScrollViewPosY, 0);
	}
}
