/*
 * Activates the icon whose array index equals the rarity type and hides the rest.
 */
using UnityEngine;
using RenvaNix.Core.Extension;

namespace Alice.View.Card
{
	public class RarityIcon : MonoBehaviour 
    {

		[SerializeField]
		private GameObject[] rarityIconList;

		public void SetRarityIconTypeView(int rarityType)
		{
			this.rarityIconList.For((elem, index) => elem.SetActive(index == rarityType));
		}

	}
}
