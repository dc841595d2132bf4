/*
 * Shows one background plant out of a serialized set and hides all the others. The shown plant
 * gets a grey tint from brightValue, and its sprite takes the sorting layer and order passed in.
 */
using UnityEngine;

public class BackGroundPlantSet : MonoBehaviour {

	[SerializeField] GameObject[] plantType;

	public float brightValue = 1.0f;

	/// <summary>
	/// If type is outside 0..plantType.Length-1, no index matches it, so every plant ends up
	/// hidden.
	/// </summary>
	public void ViewPlant(int type,string layerName,int layerNum)
	{
		for(int i=0;i<plantType.Length;i++)
		{
			if (i == type) 
			{
				//植物の明るさを調整
				plantType[i].transform.GetComponent<SpriteRenderer>().color = new Color(brightValue, brightValue, brightValue, 1);

				plantType[i].SetActive(true);

				//植物の表示レイヤーを変更
				plantType[i].GetComponent<SpriteRenderer>().sortingLayerName = layerName;

				
				plantType[i].GetComponent<SpriteRenderer>().sortingOrder = layerNum;
			}
			else 
			{
				plantType[i].SetActive(false);
			}
		}
	}
}
