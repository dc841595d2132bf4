/*
 * Fills one ultimate-art card. It looks up the art master and the activation-method master by the
 * ids in a GvgUltimateArtRecord, sets the name and description text, starts loading the art
 * sprite, and configures up to three condition weapon icons and the required-count text. Outside
 * the GvG top screen it also shows both guilds' usage counts and a success or fail mark. The
 * sprite arrives through a callback, so the image can update after SetUI has returned.
 */
using System;
using Alice.AssetBundle.Art;
using Alice.AssetBundle.Common;
using Alice.Data.GvgOutBattle;
using Alice.Model.Art;
using Alice.Model.Card;
using Alice.Model.UltimateArt;
using Aries.Common;
using Aries.Coroutines;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Common;

namespace Alice.View.GvgResult

{
	public class SummonGodParts : MonoBehaviour
	{	/// <summary>
		/// 神武器名表示用のテキスト
		/// </summary>
		[SerializeField] private Text summonGodNameValueText;
		
		/// <summary>
		/// 神武器表示用のイメージ
		/// </summary>
		[SerializeField] private Image summonGodImage;
		
		/// <summary>
		/// 神武器確認結果部分のイメージ
		/// </summary>
		[SerializeField] private GameObject ultimateArtCountParts;
		
		/// <summary>
		/// 神武器発動成功時時用のマーク
		/// </summary>
		[SerializeField] private GameObject ultimateArtSuccessImage;
		
		/// <summary>
		/// 神武器発動失敗時時用のマーク
		/// </summary>
		[SerializeField] private GameObject ultimateArtFailImage;
		
		/// <summary>
		/// 自ギルドの神武器使用回数表示用のテキスト
		/// </summary>
		[SerializeField] private Text selfGuildCountValueText;
		
		/// <summary>
		/// 相手ギルドの神武器使用回数表示用のテキスト
		/// </summary>
		[SerializeField] private Text enemyGuildCountValueText;
		
		/// <summary>
		/// 神武器発動条件の武器アイコン表示用のリスト
		/// </summary>
		[SerializeField] private GameObject[] summonGodWeaponIconList;	
		
		/// <summary>
		/// 神武器発動条件一つ目の武器アイコンイメージ表示用
		/// </summary>
		[SerializeField] private Image weaponIcon001Image;
		
		/// <summary>
		/// 神武器発動条件ニつ目の武器アイコンイメージ表示用
		/// </summary>
		[SerializeField] private Image weaponIcon002Image;

		/// <summary>
		/// 神武器発動条件三つ目の武器アイコンイメージ表示用
		/// </summary>
		[SerializeField] private Image weaponIcon003Image;
		
		/// <summary>
		/// 神武器発動条件表示用のテキスト
		/// </summary>
		[SerializeField] private Text summonGodDescriptionValueText;
		
		/// <summary>
		/// 神武器説明表示用のテキスト
		/// </summary>
		[SerializeField] private Text summonGodDetailValueText;

		/// <summary>
		/// Both repository lookups are used without null checks, so the record's ids must exist in
		/// the master data.
		/// </summary>
		public void SetUI(bool isGvgTop, GvgUltimateArtRecord gvgUltimateArtData)
		{
			var artMstModel = AriesSingleton<ArtMstModelRepository>.Instance.GetByArtId(gvgUltimateArtData.artMstId);
			var ultimateArtMethodMstModel = AriesSingleton<UltimateArtMethodMstModelRepository>.Instance.GetByUltimateArtMethodMstId(gvgUltimateArtData.ultimateArtMethodMstId);
			
			summonGodNameValueText.text = artMstModel.Name;

			// The load runs as a coroutine. The callback assigns only a non-null sprite, so a load
			// that returns null leaves the previous sprite in place.
			AriesCoroutine.Process(AriesSingleton<ArtAssetLoader>.Instance.LoadArtSprite(artMstModel, new Action<Sprite>(res =>
			{
				if (res != null)
				{
					this.SetArtBannerImage(res);
				}
			})), null);

			// When isGvgTop is true, the count parts are not touched and keep whatever active
			// state they already had.
			if (!isGvgTop)
			{
				ultimateArtCountParts.SetActive(true);
				// Success means guild A's count has reached NeedCount. With NeedCount 3, a
				// guildACount of 3 shows success and 2 shows fail; guild B's count is only
				// displayed.
				ultimateArtSuccessImage.SetActive(gvgUltimateArtData.guildACount >= ultimateArtMethodMstModel.NeedCount);
				ultimateArtFailImage.SetActive(gvgUltimateArtData.guildACount < ultimateArtMethodMstModel.NeedCount);

				selfGuildCountValueText.text = gvgUltimateArtData.guildACount.ToString("N0");
				enemyGuildCountValueText.text = gvgUltimateArtData.guildBCount.ToString("N0");
			}
			
			// Each condition slot shows only when its element value is positive. The three checks
			// are independent, so slot 2 can show while slot 1 is hidden.
			summonGodWeaponIconList[0].SetActive(ultimateArtMethodMstModel.Element1 > 0);
			summonGodWeaponIconList[1].SetActive(ultimateArtMethodMstModel.Element2 > 0);
			summonGodWeaponIconList[2].SetActive(ultimateArtMethodMstModel.Element3 > 0);
			
			// Sprites are assigned for all three slots even when a slot is hidden, with the raw
			// element value cast to CardDetailType.
			weaponIcon001Image.sprite =
				SingletonMonoBehaviour<LocalImageAssetProvider>.Instance.GetCardDetailTypeImage(
					(CardDetailType) ultimateArtMethodMstModel.Element1);
			weaponIcon002Image.sprite =
				SingletonMonoBehaviour<LocalImageAssetProvider>.Instance.GetCardDetailTypeImage(
					(CardDetailType) ultimateArtMethodMstModel.Element2);
			weaponIcon003Image.sprite =
				SingletonMonoBehaviour<LocalImageAssetProvider>.Instance.GetCardDetailTypeImage(
					(CardDetailType) ultimateArtMethodMstModel.Element3);
			
			// All three icons get the same fixed tint whatever their element.
			weaponIcon001Image.color = new Color32(0xFF,0x08,0x08,0xFF);
			weaponIcon002Image.color = new Color32(0xFF,0x08,0x08,0xFF);
			weaponIcon003Image.color = new Color32(0xFF,0x08,0x08,0xFF);

			// The required count uses "N0", so 1000 prints as "1,000" with comma grouping.
			summonGodDescriptionValueText.text = $"使用{ultimateArtMethodMstModel.NeedCount.ToString("N0")}次後召喚成功";

			summonGodDetailValueText.text = artMstModel.Description;
		}

		private void SetArtBannerImage(Sprite artBanner)
		{
			this.summonGodImage.sprite = artBanner;
		}
	}
}
