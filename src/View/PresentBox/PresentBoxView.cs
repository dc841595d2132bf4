/*
 * Fills one present box row from a gift record. The name and count go through PresentBoxList, the
 * icon through ObjectPartView, and the comment and expiry date into their Texts. PresentDataId
 * keeps the record's id so it can be read later.
 */
using System.Collections.Generic;
using Alice.Model.Card;
using Alice.Model.Common;
using Alice.Model.Item;
using Alice.Model.PresentBox;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Util;

namespace Alice.View.PresentBox
{
	/// <summary>
	/// One gift row of the present box: its icon, name and count, comment and expiry date; the
	/// receive button reads PresentDataId from here.
	/// </summary>
	public class PresentBoxView : MonoBehaviour
	{
		[SerializeField] private PresentBoxList presentBoxList;

		[SerializeField] private ObjectPartView objectPartView;

		[SerializeField] private Text presentDescriptionText;

		[SerializeField] private Text presentLimitDateText;

		/// <summary>
		/// DateUtil's full date format and time format, joined by a space.
		/// </summary>
		private string dateformat = DateUtil.FullDateFormat + " " + DateUtil.TimeFormat;

		public int PresentDataId { get; private set; }

		public void SetUI(
			PresentBoxDataModel presentBoxDataModel,
			IEnumerable<CardMstModel> cardMstModelList,
			IEnumerable<ItemMstModel> itemMstModelList)
		{
			var record = presentBoxDataModel.presentBoxDataRecord;
			// Set before the display steps, so the id always matches the record being shown.
			PresentDataId = record.presentDataId;
			// The display name is resolved from the object type and id, using the card and item
			// master lists passed in.
			presentBoxList.SetUI(ObjectModel.GetObjectName(record.objectType, record.objectId, cardMstModelList, itemMstModelList), record.num);
			if (objectPartView != null)
			{
				// The data is set before Instantiate so the icon is built for this object, at size
				// S.
				objectPartView.SetData(record.objectType, record.objectId, record.num);
				objectPartView.Instantiate(ObjectPartView.ObjectImageSize.S);
			}
			if (presentDescriptionText != null)
			{
				presentDescriptionText.text = record.comment;
			}
			if (presentLimitDateText != null)
			{
				// The record's truncateDate is shown as the expiry, formatted with dateformat.
				presentLimitDateText.text = record.truncateDate.ToString(dateformat);
			}
		}
	}
}
