/*
 * Keeps the card list and callback given to Initialize, which must be called before OnSortCard.
 * OnSortCard runs the list through the CardFilterSortManager singleton's Filter and then Sort, and
 * hands the result to the callback.
 */
using UnityEngine;
using RenvaNix.Core.Common;
using System.Collections.Generic;
using Alice.Model.Card;
using Alice.Manager.Card;
using Alice.Model.User;
using System;

namespace Alice.Controller.Common{
	/// <summary>
	/// Card filter sort controller plugin.
	/// </summary>
	public class CardFilterSortControllerPlugin : MonoBehaviour {

		List<CardModel> cardModelList;
		Action<List<CardModel>> onFinish;

		public void Initialize(List<CardModel> cardModelList, UserModel userModel, Action<List<CardModel>> onFinish)
		{
			this.cardModelList = cardModelList;
			this.onFinish      = onFinish;
		}
		
		public void OnSortCard()
		{
			// The result replaces the stored list, so a later call filters and sorts the list that
			// was already processed.
			cardModelList = RenvaNix.Core.Common.SingletonMonoBehaviour<CardFilterSortManager>.Instance
				.Filter(cardModelList)
					.Sort();

			onFinish(cardModelList);
		}
	}
}
