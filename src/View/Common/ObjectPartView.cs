using Alice.Model.Card;
using Alice.Model.Character;
using Alice.Model.Guild;
using Alice.Model.Item;
using Alice.Model.User;
using Alice.View.Character;
using Aries.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Common
{
	/// <summary>
	/// Slot that shows any reward object (item, card, character, coin, title). SetData stores the
	/// object; Instantiate puts the matching object view of the asked size into the slot.
	/// </summary>
	public class ObjectPartView : MonoBehaviour
	{
		/// <summary>
		/// 表示サイズ
		/// </summary>
		public enum ObjectImageSize
		{
			S,
			M,
		}

		/// <summary>
		/// オブジェクト種別 (the server's object type values)
		/// </summary>
		public enum ObjectTypeEnum
		{
			Item = 1,
			Card = 2,
			Gold = 5,
			RareItem = 11,
			RareCard = 12,
			PayStone = 13,
			FreeStone = 14,
			Character = 19,
			UserTitle = 101,
			GuildTitle = 102,
		}

		[SerializeField] private Transform objectRoot;			// オブジェクトViewの親
		[SerializeField] private GameObject itemPrefabS;
		[SerializeField] private GameObject itemPrefabM;
		[SerializeField] private GameObject cardPrefabS;
		[SerializeField] private GameObject cardPrefabM;
		[SerializeField] private GameObject characterPrefabS;
		[SerializeField] private GameObject characterPrefabM;
		[SerializeField] private GameObject userTitlePrefab;
		[SerializeField] private GameObject guildTitlePrefab;
		[SerializeField] private GameObject goldObj;			// 金貨画像
		[SerializeField] private GameObject stoneObj;			// 魔晶石画像
		[SerializeField] private Text numText;					// 個数

		private int objectType;
		private int objectId;
		private int num;
		private bool isCharacterBlack;
		private GameObject objectView;

		public void SetData(int objectType, int objectId, int num)
		{
			this.objectType = objectType;
			this.objectId = objectId;
			this.num = num;
		}

		/// <summary>
		/// Replaces the slot's object view with one for the data set by SetData.
		/// </summary>
		public void Instantiate(ObjectImageSize size)
		{
			if (objectView != null)
			{
				Destroy(objectView);
				objectView = null;
			}
			if (goldObj != null)
			{
				goldObj.SetActive(objectType == (int)ObjectTypeEnum.Gold);
			}
			if (stoneObj != null)
			{
				stoneObj.SetActive(objectType == (int)ObjectTypeEnum.PayStone || objectType == (int)ObjectTypeEnum.FreeStone);
			}
			if (numText != null)
			{
				// A count of 0 or 1 shows no number.
				numText.text = num > 1 ? "×" + num : string.Empty;
				numText.gameObject.SetActive(num > 1);
			}

			bool isS = size == ObjectImageSize.S;
			switch ((ObjectTypeEnum)objectType)
			{
				case ObjectTypeEnum.Item:
				case ObjectTypeEnum.RareItem:
					Create(isS ? itemPrefabS : itemPrefabM, AriesSingleton<ItemMstModelRepository>.Instance.GetByItemMstId(objectId));
					break;
				case ObjectTypeEnum.Card:
				case ObjectTypeEnum.RareCard:
					Create(isS ? cardPrefabS : cardPrefabM, AriesSingleton<CardModelRepository>.Instance.MakeCardModel(objectId));
					break;
				case ObjectTypeEnum.Character:
					Create(isS ? characterPrefabS : characterPrefabM, AriesSingleton<CharacterModelRepository>.Instance.GetByCharacterMstId(objectId));
					SetCharacterObjectBlackImage(isCharacterBlack);
					break;
				case ObjectTypeEnum.UserTitle:
					Create(userTitlePrefab, AriesSingleton<UserTitleMstModelRepository>.Instance.GetByUserTitleMstId(objectId));
					break;
				case ObjectTypeEnum.GuildTitle:
					Create(guildTitlePrefab, AriesSingleton<GuildTitleMstModelRepository>.Instance.GetByGuildTitleMstId(objectId));
					break;
			}
		}

		/// <summary>
		/// The shown object's image, or null when it has none.
		/// </summary>
		public Sprite GetImageSprite()
		{
			if (objectView != null)
			{
				IObjectCommonView view = objectView.GetComponent<IObjectCommonView>();
				if (view != null)
				{
					return view.GetImageSprite();
				}
			}
			GameObject coin = goldObj != null && goldObj.activeSelf ? goldObj : stoneObj;
			if (coin != null && coin.activeSelf)
			{
				Image image = coin.GetComponent<Image>();
				return image != null ? image.sprite : null;
			}
			return null;
		}

		/// <summary>
		/// Places the shown object over target.
		/// </summary>
		public void SetPosition(RectTransform target)
		{
			if (objectView == null || target == null)
			{
				return;
			}
			RectTransform rectTransform = objectView.GetComponent<RectTransform>();
			if (rectTransform == null)
			{
				return;
			}
			rectTransform.position = target.position;
			rectTransform.sizeDelta = target.sizeDelta;
		}

		/// <summary>
		/// Shows a character as a black silhouette (not yet owned); kept for the next Instantiate.
		/// </summary>
		public void SetCharacterObjectBlackImage(bool isSet)
		{
			isCharacterBlack = isSet;
			if (objectView == null)
			{
				return;
			}
			CharacterView characterView = objectView.GetComponent<CharacterView>();
			if (characterView != null)
			{
				characterView.SetObjectBlackImage(isSet);
			}
		}

		private void Create<T>(GameObject prefab, T model)
		{
			if (prefab == null || model == null)
			{
				return;
			}
			objectView = UnityEngine.Object.Instantiate(prefab, objectRoot != null ? objectRoot : transform, false);
			IObjectCommonView view = objectView.GetComponent<IObjectCommonView>();
			if (view != null)
			{
				view.InitializeObjectView(model);
			}
			objectView.SetActive(true);
		}
	}
}
