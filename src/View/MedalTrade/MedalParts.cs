/*
 * Holds the text references of a medal banner; SetUI fills name, limit date and description from
 * plain strings, and SetItemMstId overwrites the public item ID field.
 */
using UnityEngine;
using Alice.View.Common;
using UnityEngine.UI;

namespace Alice.View.MedalTrade
{
	public class MedalParts : MonoBehaviour
	{
	    // 勲章名
		[SerializeField] Text nameText = null;
		// 有効期限
		[SerializeField] Text limitDateText = null;
		// 勲章の説明
		[SerializeField] Text descriptionText = null;

		// 仮）ミッション報酬につながっている、勲章交換のアイテムID
		public int itemMstId = 1;

		// バナー画像を追加する
		[SerializeField] Image banarImage = null;

		void Update ()
		{
	
		}

		/// <summary>
		/// 更新処理
		/// </summary>
		public void SetUI(string nameText, string limitDateText, string descriptionText)
		{
			// 勲章名の表示処理
			this.nameText.text = nameText;

			//有効期限
			this.limitDateText.text = limitDateText;

			//勲章の説明
			this.descriptionText.text = descriptionText;
		}

		/// <summary>
		/// Replaces the field's starting value of 1.
		/// </summary>
		public void SetItemMstId(int itemMstId)
		{
			this.itemMstId = itemMstId;
		}
	}
}
