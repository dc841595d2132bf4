/*
 * Fills a scrolling button list with medal trade entries whose objectType equals presentType.
 * getNextMst loads the item masters; an empty result goes back to the Login scene, otherwise
 * setButtons runs. Each matching entry gets a button showing its name, trade limit, the player's
 * count of item master 3, and its medal cost.
 */
using UnityEngine;
using Alice.View.MedalTrade;

using Aries.Common;

using Alice.Net.Http;
using Aries.Http;

using System.Collections.Generic;
using System.Linq;
using Alice.Model.Item;

namespace Alice.Controller.MedalTrade
{
	public class MedalTradeMaterialController : MedalTradeBaseController 
	{
		protected List<ItemMstModel> itemMstRecordList;
		int presentType = 7;

		protected override void getNextMst()
		{
			itemMstRecordList = AriesSingleton<ItemMstModelRepository>.Instance.GetItemMstModelList();

			// A null or empty list leaves the buttons unbuilt.
			if (itemMstRecordList == null || itemMstRecordList.Count == 0) 
			{
				OnTransitionSceneStart("Login", true);
			}
			else
			{
				setButtons();
			}	
		}

		protected override void setButtons() 
		{

			medalTradeMstList.Where((elem) => {return elem.medalTradeMstRecord.objectType == presentType;})
                .ToList().ForEach((elem) => 
				    {
				        int medalCount = 0;
				        // The count is looked up again for every entry and is 0 when no record
				        // holds item master 3.
				        if (itemDataRecordList.Count > 0)
				        {
				            var medalItemData = itemDataRecordList.Where((elem2) => { return elem2.itemDataRecord.itemMstId == 3; })
				                .FirstOrDefault();
				            if (medalItemData != null)
				            {
				                medalCount = medalItemData.itemDataRecord.num;
				            }
				        }

						GameObject newObj = Object.Instantiate(buttonPrefab);

						newObj.transform.SetParent(mainButtonList.transform, false);

						Debug.Log(elem.medalTradeMstRecord.name);

						newObj.GetComponent<ItemParts>().SetUI(elem.medalTradeMstRecord.name,elem.medalTradeMstRecord.maxTradeCount.ToString(),medalCount.ToString(),elem.medalTradeMstRecord.medalNum.ToString());
						// The button stores the entry's medalTradeMstId, not an item master id.
						newObj.GetComponent<ItemParts>().SetItemMstId(elem.medalTradeMstRecord.medalTradeMstId);  

						StartCoroutine(setIconSequence());
				   }
				);

			mainButtonScrollViewObj.SetActive(true);
		}
	}
}
