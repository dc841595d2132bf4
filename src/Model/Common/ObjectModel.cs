/*
 * Maps numeric object type codes to ObjectType values and resolves display names and descriptions
 * for them. Cards and items are looked up in lists the caller passes, and characters through
 * CharacterMstModelRepository. The remaining types fall back to fixed text chosen by ObjectType.
 * The predicate methods decide which branch a code takes.
 */
using System.Collections.Generic;
using System.Linq;

using Aries.Common;
using Alice.Model.Card;
using Alice.Model.Character;
using Alice.Model.Item;
using UnityEngine;


namespace Alice.Model.Common {
	/// <summary>
	/// オブジェクトモデル共通処理
	/// </summary>
	public class ObjectModel {
		/// オブジェクト種別
		public enum ObjectType {
			//アイテム
			typeItem = 1,
			//カード
			typeCard = 2,
			// 金貨
			typeGold = 5,
			//レアアイテム
			typeRareItem = 11,
			//レアカード
			typeRareCard = 12,
			//課金石
			typePayStone = 13,
			//無料石
			typeFreeStone = 14,
			//キャラクター
			typeCharacter = 19,
			//ウィッシュユーザーガチャのユーザー称号
			typeUserTitle = 101,
			//ウィッシュギルドガチャのユーザー称号
			typeGuildTitle = 102,
		}

		/// <summary>
		/// 存在しない種別は名前を手動で取得
		/// </summary>
		public static string GetNoIdObjectName (ObjectType objectType) {
			// Logs every call. Pay and free stones share one name; any other value, including a
			// code outside the enum such as 3, logs a warning and returns an empty string.
			Debug.Log (objectType);
			switch (objectType) {
				case ObjectType.typePayStone:
				case ObjectType.typeFreeStone:
					return "魔晶石";
				case ObjectType.typeGold:
					return "金幣";
				default:
					Debug.LogWarning ("不明のオブジェクトタイプ : " + objectType.ToString ());
					return string.Empty;
			}
		}

		/// <summary>
		/// 存在しない種別は説明文を手動で取得
		/// </summary>
		public static string GetNoIdObjectDescription (ObjectType objectType) {
			switch (objectType) {
				case ObjectType.typePayStone:
				case ObjectType.typeFreeStone:
					return "慾望結晶化的物體\n疑心・暗鬼正在蒐集";
				case ObjectType.typeGold:
					return "在童話世界廣泛流通的硬幣";
				default:
					Debug.LogWarning ("不明のオブジェクトタイプ : " + objectType.ToString ());
					return string.Empty;
			}
		}

		/// <summary>
		/// cardかどうか判定
		/// </summary>
		public static bool IsCardObject (int objectType) {
			// Example: codes 2 and 12 both count as cards, so a rare card goes through the same
			// lookup as a normal one.
			return objectType == (int)ObjectType.typeCard || objectType == (int)ObjectType.typeRareCard;
		}

		/// <summary>
		/// itemかどうか判定
		/// </summary>
		public static bool IsItemObject (int objectType) {
			return objectType == (int)ObjectType.typeItem || objectType == (int)ObjectType.typeRareItem;
		}

		/// <summary>
		/// characterかどうか判定
		/// </summary>
		public static bool IsCharacterObject (int objectType) {
			return objectType == (int)ObjectType.typeCharacter;
		}

		/// <summary>
		/// ウィッシュユーザーガチャでの称号かどうか判定
		/// </summary>
		public static bool IsUserTitleObject (int objectType) {
			return objectType == (int)ObjectType.typeUserTitle;
		}

		/// <summary>
		/// ウィッシュギルドガチャでの称号かどうか判定
		/// </summary>
		public static bool IsGuildTitleObject (int objectType) {
			return objectType == (int)ObjectType.typeGuildTitle;
		}

		/// <summary>
		/// オブジェクト名を取得
		/// </summary>
		public static string GetObjectName (int objectType, int objectId, IEnumerable<CardMstModel> cardMstModelList, IEnumerable<ItemMstModel> itemMstModelList) {
			// Checks run in order: card, character, item, then fallback. Each lookup reads the
			// first entry with a matching id directly, so that id must exist in the list or
			// repository. Title codes 101 and 102 reach the fallback and get an empty name.
			if (IsCardObject (objectType)) {
				return cardMstModelList.Where (item => item.cardMstRecord.cardMstId == objectId).FirstOrDefault ().cardMstRecord.name;
			} else if (IsCharacterObject (objectType)) {
				return AriesSingleton<CharacterMstModelRepository>.Instance.GetByCharacterMstId (objectId).Name;
			} else if (IsItemObject (objectType)) {
				return itemMstModelList.Where (item => item.itemMstRecord.itemMstId == objectId).FirstOrDefault ().itemMstRecord.name;
			}

			return GetNoIdObjectName ((ObjectType)objectType);
		}

		/// <summary>
		/// オブジェクトの説明文を取得
		/// </summary>
		public static string GetObjectDescription (int objectType, int objectId, IEnumerable<CardMstModel> cardMstModelList, IEnumerable<ItemMstModel> itemMstModelList) {
			// There is no character branch here, so code 19 falls through to
			// GetNoIdObjectDescription and yields an empty string with a warning.
			if (IsCardObject (objectType)) {
				return cardMstModelList.Where (item => item.cardMstRecord.cardMstId == objectId).FirstOrDefault ().cardMstRecord.description;
			} else if (IsItemObject (objectType)) {
				return itemMstModelList.Where (item => item.itemMstRecord.itemMstId == objectId).FirstOrDefault ().itemMstRecord.description;
			}

			return GetNoIdObjectDescription ((ObjectType)objectType);
		}
	}
}
