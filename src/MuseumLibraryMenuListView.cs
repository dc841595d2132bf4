/*
 * Shows either the button or the grey-out background for the hatred and real quest menu entries.
 * Each entry's choice comes from the IsOpen flag of its quest map data in the library model.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.Model.QuestOutBattle;

public class MuseumLibraryMenuListView : MonoBehaviour
{
	[SerializeField]
	private Button questHatredButton;
	[SerializeField]
	private GameObject questHatredGreyOutBackGroundImageObj;

	[SerializeField]
	private Button questRealButton;
	[SerializeField]
	private GameObject questRealGreyOutBackGroundImageObj;

	public void Initialize(QuestLibraryModel questLibraryModel)
	{
		var questMapHatredModel = questLibraryModel.GetQuestMapModelAsHatred();
		var questMapHatredDataModel = questMapHatredModel.QuestMapDataModel;
		var hatredIsOpen = questMapHatredDataModel.IsOpen;
		// The two objects are always set to opposite states, so an open map shows only its button
		// and a closed map shows only its grey-out background.
		questHatredGreyOutBackGroundImageObj.SetActive(!hatredIsOpen);
		questHatredButton.gameObject.SetActive(hatredIsOpen);

		var questMapRealModel = questLibraryModel.GetQuestMapModelAsReal();
		var questMapRealDataModel = questMapRealModel.QuestMapDataModel;
		var realIsOpen = questMapRealDataModel.IsOpen;
		questRealGreyOutBackGroundImageObj.SetActive(!realIsOpen);
		questRealButton.gameObject.SetActive(realIsOpen);
	}
}
