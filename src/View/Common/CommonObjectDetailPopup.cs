/*
 * Fills a detail popup with an object's icon, name and description, then shows it. Show chooses
 * the payload shape by the type argument T and calls the matching SetCommonObjectDetailPopupView
 * overload. Each overload passes a type code and id to ObjectPartView.SetData, builds a small icon
 * and writes the two text fields. The raw-data path instead looks up name and description through
 * ObjectModel using the master lists it is given. Every non-null payload ends in DoShow, even when
 * T matches no known class.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Aries;
using Alice.Manager;
using Alice.Manager.AssetBundle;
using Alice.Manager.Common;
using Alice.Config;
using Alice.Config.Card;
using Alice.Model;
using Alice.Model.User;
using Alice.Model.Common;
using Alice.Model.Card;
using Alice.Model.Guild;
using System.Collections;
using Aries.Common;




namespace Alice.View.Common
{
	public class CommonObjectDetailPopup : PopupView
	{
		/// <summary>
		/// One of five payload classes Show accepts; each carries what a single overload needs.
		/// </summary>
		public class InitData
		{
			public CardModel cardModel;
		}
		
		public class InitRawData 
		{
			/// <summary>
			/// Type code forwarded unchanged to ObjectPartView.SetData and to the ObjectModel
			/// lookups; the model overloads hard-code their own code instead.
			/// </summary>
			public int type;
			public int id;
			public IEnumerable<CardMstModel> cardMstModelList;
			public IEnumerable<Alice.Model.Item.ItemMstModel > itemMstModelList;
		}
		
		public class InitItemData
		{
			public Alice.Model.Item.ItemModel itemModel;
		}
		
		public class InitGuildTitleMstData
		{
			public GuildTitleMstModel guildTitleMstModel;
		}
		
		public class InitUserTitleMstData
		{
			public UserTitleMstModel userTitleMstModel;
		}
		
		[SerializeField]
		ObjectPartView objectPartView = default(ObjectPartView);
		[SerializeField]
		Text commonObjectNameValueText = default(Text);
		[SerializeField]
		Text commonObjectDetailValueText = default(Text);
		
		private InitData initData;
		private InitRawData initRawData;
		private InitItemData initItemData;
		private InitGuildTitleMstData initGuildTitleMstData;
		private InitUserTitleMstData initUserTitleMstData;
		
		public override void Show<T>(Transform container, T data, Action action = null)
		{
			// A null payload returns before DoShow, so the popup is not shown at all.
			if (data == null)
			{
				return;
			}
			// All five cache fields are overwritten, so every field except the one matching the
			// payload's runtime type becomes null.
			this.initData = data as InitData;
			this.initRawData = data as InitRawData;
			this.initItemData = data as InitItemData;
			this.initGuildTitleMstData = data as InitGuildTitleMstData;
			this.initUserTitleMstData = data as InitUserTitleMstData;
			
			
			// Dispatch compares T itself rather than the runtime type, so a payload passed as
			// object matches no branch and the popup shows with its text fields unchanged.
			if (typeof(T) == typeof(InitData))
			{
				this.initData = data as InitData;
				
				this.SetCommonObjectDetailPopupView(this.initData.cardModel);
			}
			else if (typeof(T) == typeof(InitRawData))
			{
				this.initRawData = data as InitRawData;
				
				this.SetCommonObjectDetailPopupView(this.initRawData.type, this.initRawData.id, this.initRawData.cardMstModelList, this.initRawData.itemMstModelList);
			}
			else if (typeof(T) == typeof(InitItemData))
			{
				this.initItemData = data as InitItemData;
				
				this.SetCommonObjectDetailPopupView(this.initItemData.itemModel);
			}
			else if (typeof(T) == typeof(InitGuildTitleMstData))
			{
				this.initGuildTitleMstData = data as InitGuildTitleMstData;
				
				this.SetCommonObjectDetailPopupView(this.initGuildTitleMstData.guildTitleMstModel);
			}
			else if (typeof(T) == typeof(InitUserTitleMstData))
			{
				this.initUserTitleMstData = data as InitUserTitleMstData;
				
				this.SetCommonObjectDetailPopupView(this.initUserTitleMstData.userTitleMstModel);
			}
			this.DoShow(container, action);
		}
		
		private void SetCommonObjectDetailPopupView(GuildTitleMstModel guildTitleMstModel)
		{
			if (guildTitleMstModel == null)
			{
				// A null model logs an error and leaves the icon and texts as they were, and Show
				// still calls DoShow afterwards.
				Debug.LogError("値がありません", this);
				return;
			}
			this.objectPartView.SetData(102, guildTitleMstModel.GuildTitleMstId, 0);
			this.objectPartView.Instantiate(ObjectPartView.ObjectImageSize.S);
			this.commonObjectNameValueText.text = guildTitleMstModel.Name;
			this.commonObjectDetailValueText.text = guildTitleMstModel.Detail;
		}
		
		private void SetCommonObjectDetailPopupView(UserTitleMstModel userTitleMstModel)
		{
			if (userTitleMstModel == null)
			{
				Debug.LogError("値がありません", this);
				return;
			}
			this.objectPartView.SetData(101, userTitleMstModel.UserTitleMstId, 0);
			this.objectPartView.Instantiate(ObjectPartView.ObjectImageSize.S);
			this.commonObjectNameValueText.text = userTitleMstModel.Name;
			this.commonObjectDetailValueText.text = userTitleMstModel.Detail;
		}
		
		private void SetCommonObjectDetailPopupView(CardModel cardModel)
		{
			if (cardModel == null)
			{
				Debug.LogError("値がありません", this);
				return;
			}
			
			this.objectPartView.SetData(2, cardModel.CardMstId, 0);
			this.objectPartView.Instantiate(ObjectPartView.ObjectImageSize.S);
			this.commonObjectNameValueText.text = cardModel.Name;
			this.commonObjectDetailValueText.text = cardModel.Description;
		}
		
		private void SetCommonObjectDetailPopupView(Alice.Model.Item.ItemModel itemModel)
		{
			if (itemModel == null)
			{
				Debug.LogError("値がありません", this);
				return;
			}
			
			this.objectPartView.SetData(1, itemModel.ItemMstId, 0);
			this.objectPartView.Instantiate(ObjectPartView.ObjectImageSize.S);
			this.commonObjectNameValueText.text = itemModel.Name;
			this.commonObjectDetailValueText.text = itemModel.Description;
		}
		
		private void SetCommonObjectDetailPopupView(int type, int id, IEnumerable<CardMstModel> cardMstModelList, IEnumerable<Alice.Model.Item.ItemMstModel> itemMstModelList)
		{
			// Unlike the model overloads, this passes 1 as SetData's third argument and does no
			// null check; the lists are only forwarded to ObjectModel.
			this.objectPartView.SetData(type, id, 1);
			this.objectPartView.Instantiate(ObjectPartView.ObjectImageSize.S);
			
			// Name and description are looked up separately, each from the same type, id and
			// lists.
			this.commonObjectNameValueText.text = ObjectModel.GetObjectName(type, id, cardMstModelList, itemMstModelList);
			
			this.commonObjectDetailValueText.text = ObjectModel.GetObjectDescription(type, id, cardMstModelList, itemMstModelList);
		}
	}
}
