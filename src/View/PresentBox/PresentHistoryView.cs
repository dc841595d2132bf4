/*
 * Fills one received-present history row from a present box record: a title of object name and
 * count, the comment, and the received time. The object name is resolved from the card and item
 * master lists passed in, based on the record's object type and id.
 */
using System.Collections.Generic;
using Alice.Model.Card;
using Alice.Model.Common;
using Alice.Model.Item;
using Alice.Model.PresentBox;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Util;

namespace Alice.View.PresentBox
{
	/// <summary>
	/// プレゼント受取履歴Viewクラス
	/// </summary>
	public class PresentHistoryView : MonoBehaviour
	{
		/// <summary>
		/// プレゼントタイトルText ({オブジェクト名} x {個数})
		/// </summary>
		[SerializeField] private Text presentHistoryTitleText;

		/// <summary>
		/// プレゼント詳細Text
		/// </summary>
		[SerializeField] private Text presentHistoryDescriptionText;

		/// <summary>
		/// プレゼント受取日時Text
		/// </summary>
		[SerializeField] private Text presentHistoryReceiveDateText;

		/// <summary>
		/// プレゼントタイトルText源
		/// </summary>
		private string titleStr = "{0} x {1}";

		/// <summary>
		/// 日時フォーマット
		/// </summary>
		private string dateformat = DateUtil.FullDateFormat + " " + DateUtil.TimeFormat;

		/// <summary>
		/// プレゼント受取履歴リストのViewをセットする
		/// </summary>
		/// <param name="presentBoxDataModel"></param>
		public void SetUI(
			PresentBoxDataModel presentBoxDataModel,
			IEnumerable<CardMstModel> cardMstModelList,
			IEnumerable<ItemMstModel> itemMstModelList)
		{
			// Gives e.g. "Name x 3": the name comes from the matching card or item master entry,
			// and the count is not formatted with thousands separators.
			presentHistoryTitleText.text = string.Format(titleStr,
				ObjectModel.GetObjectName(
					presentBoxDataModel.presentBoxDataRecord.objectType,
					presentBoxDataModel.presentBoxDataRecord.objectId,
					cardMstModelList, itemMstModelList),
				presentBoxDataModel.presentBoxDataRecord.num);
			presentHistoryDescriptionText.text = presentBoxDataModel.presentBoxDataRecord.comment;
			// The format joins the date and time formats with one space.
			presentHistoryReceiveDateText.text = presentBoxDataModel.presentBoxDataRecord.receivedTime.ToString(dateformat);
		}
	}
}
