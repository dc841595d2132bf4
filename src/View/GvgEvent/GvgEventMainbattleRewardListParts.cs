/*
 * Fills a battle reward panel from a list of reward records. It sets the title, shows one
 * pre-placed child slot per record, and builds a multi-line text that names each reward with its
 * count. Names are resolved through the card and item master repositories, which are fetched once
 * before the loop.
 */
using System;
using System.Collections.Generic;
using Alice.Model.Card;
using Alice.Model.Common;
using Alice.Model.GvgEvent;
using Alice.Model.Item;
using Alice.Net.Http.GvgEvent;
using Alice.View.Common;
using Aries.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.GvgEvent
{
	public class GvgEventMainbattleRewardListParts : MonoBehaviour
	{
		[SerializeField]
		private Text titleText;

		[SerializeField]
		private Text mainbattleRewardListText;

		[SerializeField]
		private Transform objectList;

		public void SetListView(List<GvgEventMainbattleRewardDataRecord> gvgEventMainbattleRewardList)
		{
			//Win or Lose 
			this.titleText.text = (gvgEventMainbattleRewardList[0].result != 1) ? "敗北報酬" : "勝利報酬";
	
			IEnumerable<CardMstModel> cardMstModelReposi = AriesSingleton<CardMstModelRepository>.Instance.GetAll();
			IEnumerable<ItemMstModel> itemMstModelReposi = AriesSingleton<ItemMstModelRepository>.Instance.GetItemMstModelList();
			

			foreach (Transform objectParent in this.objectList)
			{

				int index = objectParent.GetSiblingIndex();
				// Each child's sibling index selects the record it shows. With 3 records and 5
				// children, children 0 to 2 are filled and children 3 and 4 are not touched.
				if (index <= gvgEventMainbattleRewardList.Count - 1) // -1 means: dont exceed maximum elements
				{

					ObjectPartView objectPartView = objectParent.GetComponent<ObjectPartView>();
					objectPartView.SetData(gvgEventMainbattleRewardList[index].objectType, gvgEventMainbattleRewardList[index].objectId, gvgEventMainbattleRewardList[index].num);
					objectPartView.Instantiate(ObjectPartView.ObjectImageSize.S);
					objectParent.gameObject.SetActive(true);

					string outPutName = ObjectModel.GetObjectName(gvgEventMainbattleRewardList[index].objectType, gvgEventMainbattleRewardList[index].objectId, cardMstModelReposi, itemMstModelReposi);
					// Each entry is appended as "name×count" plus a newline, with the count
					// grouped by thousands, so 1500 becomes 1,500.
					this.mainbattleRewardListText.text = this.mainbattleRewardListText.text + outPutName + "×" + gvgEventMainbattleRewardList[index].num.ToString("#,0") + "\n";
				}
			}
			// Removes the newline left after the last entry.
			mainbattleRewardListText.text = mainbattleRewardListText.text.TrimEnd();

		}
	}
}
