/*
 * Builds one card view per CardModel under this object and records each created object in
 * possessionCardList. SetCardList does the creation inside a LINQ Select whose ToList call forces
 * it to run, and the serialized viewType picks an extra per-view setup step.
 */
using UnityEngine;
using System.Collections.Generic;
using UniRx;
using Aries;
using System.Linq;
using Alice.Manager;
using Alice.Manager.AssetBundle;
using Alice.Config;
using Alice.Config.Card;
using Alice.Model.Card;
using Aries.Common;
using UnityEngine.UI;
using Alice.View.Card;
using Alice.View.Common;
using Alice.View.Friend;

namespace Alice.View.CardMerge
{
    public class CardList : MonoBehaviour
    {
		
		public enum ViewType
		{
			Level,
			LimitBreak
		}

		[SerializeField]
		ViewType viewType;

        [SerializeField]
        GameObject cardPartsPrefab;

		//表示されているカードのリスト
		private List<GameObject> possessionCardList = new List<GameObject>();

		//カードリストを生成して表示する
		public void SetCardList(List<CardModel> cardModelList) 
		{
            // Select is lazy, so the trailing ToList is what makes every element run through this
            // body. The list is never cleared, so repeated calls append.
            cardModelList.Select((elem, index) => {
                
				var cardPartsObj = Instantiate(cardPartsPrefab);
				cardPartsObj.transform.SetParent(transform, false);

                cardPartsObj.GetComponent<CardView>().Init(elem, CardView.View.LevelCost);

				switch (viewType)
				{
					case ViewType.Level:
							cardPartsObj.GetComponent<CardView>().Init(elem, CardView.View.LevelCost);
						break;
					case ViewType.LimitBreak:
						break;
				}

				possessionCardList.Add(cardPartsObj);
				return elem;
            }).ToList();
		}

		public void UpdateSelectCardView(List<int> selectedCardDataIdList)
		{
		}
    }
}
