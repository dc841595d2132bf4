/*
 * Evolution material panel: shows the cost through CostMoneyValue and makes exactly one of the
 * on/off evolution buttons active.
 */
using System.Collections.Generic;
using Alice.View.Card;
using UnityEngine;

namespace Alice.View.Evolution
{
	public class EvolutionMaterial : MonoBehaviour
	{
		[SerializeField] private CostMoneyValue costMoneyValue;
		[SerializeField] private GameObject evolutionOnButton;
		[SerializeField] private GameObject evolutionOffButton;
		[SerializeField] private List<GameObject> itemList = new List<GameObject>();
		
		public void SetCost(int costMoney)
		{
			costMoneyValue.SetMoneyValueView(costMoney);
		}

		public void SetEvolutionButton(bool isSetEvolution)
		{
			evolutionOnButton.SetActive(isSetEvolution);
			evolutionOffButton.SetActive(!isSetEvolution);
		}

		public void StartEvolutionAnimation()
		{
			foreach (var item in itemList)
			{
				// Each itemList entry needs an Animator, because GetComponent otherwise returns
				// null and this call throws.
				item.GetComponent<Animator>().SetTrigger("evolution");
			}
		}
	}
}
