/*
 * Runs the GvG top screen: Start masks input, plays the common BGM and asks the repository for the
 * top model, then waits for the success callback to set a flag before starting the in-animation.
 * Outside a battle, the callback fills the view, picks the banner, starts loading the how-to-play
 * sprites and may show the previous GvG's ranking popup once per GvG id. The banner choice prefers
 * a valid GvgEvent banner from the master list over the guild box gacha banner id carried by the
 * model. The other handlers open popups or move to the result, reward list and guild scenes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Alice.Config;
using static Alice.Config.AppDefine;
using Alice.Controller.GvgResult;
using Alice.ControllerExtension.Guild;
using Alice.Data.GvgOutBattle;
using Alice.Data.Mst;
using Alice.EventHandler.GvgOutBattle;
using Alice.Manager.AssetBundle;
using Alice.Manager.Bgm;
using Alice.Model.Banner;
using Alice.Model.GvgOutBattle;
using Alice.Model.Mst;
using Alice.View.Common;
using Alice.View.GvgOutBattle;
using Alice.View.GvgResult;
using Aries.Common;
using Aries.Http;
using Aries.Http.Util;
using RenvaNix.Core.Common;
using RenvaNix.Core.Local;
using RenvaNix.Util;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace Alice.Controller.GvgOutBattle
{
	/// <summary>
	/// GvGアウト戦闘トップ画面の管理をするクラス
	/// </summary>
	public class GvgTopController :
		Common.BaseController,
		IGvgCommonOutBattleEventHandler,
		IGvgTopOutBattleEventHandler
	{
		[SerializeField]
		private GvgTopView gvgTopView;

		[SerializeField]
		private TransitionSceneButton bannerTransitionSceneButton;

		/// <summary>
		/// Seven slots, filled in load-completion order by SetHowToPlayGvgSprite; the array length
		/// also sets how many sprites Start requests.
		/// </summary>
		private Sprite[] howToPlaySprites = new Sprite[7];

		/// <summary>
		/// 画面遷移アニメーション(In)を自動で再生するならtrue
		/// </summary>
		protected override bool IsAutoTransition { get { return false; } }

		IEnumerator Start()
		{
			// タッチ処理を無効化する、クエストチップを表示する
			SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);

			BgmManager.PlayCommon();

			//GvGアウト戦闘トップの詳細情報を取得する
			bool initFinish = false;
			// initFinish is set only by the success callback, so after an error the popup is shown
			// and the coroutine stays at WaitUntil.
			GvgOutBattleTopModelRepository.Instance.GetGvgBattleTopModel(
				(gvgOutBattleTopModel) =>
				{
					// During a battle the view, banner, sprites and ranking popup are all skipped,
					// but initFinish is still set so the animation runs.
					if (!gvgOutBattleTopModel.IsInBattle)
					{
						//通常
						gvgTopView.SetData(gvgOutBattleTopModel);
						gvgTopView.SetUI();
						this.SetBannerView(gvgOutBattleTopModel.BannerMstId);

						//ゲームの説明画像の読み込みを行う
						for (var i = 0; i < this.howToPlaySprites.Length; i++)
						{
							// Names are GvgInfo00 plus i+1, so i from 0 to 6 gives GvgInfo001 to
							// GvgInfo007; each load is its own coroutine, so they can finish in
							// any order.
							StartCoroutine(AliceAssetLoader.Instance.LoadSpriteFromAssetBundle("gvg_info_1", "GvgInfo00" + (i + 1), this.SetHowToPlayGvgSprite));
						}

						// The stored lastGvgDataId marks the GvG whose ranking popup was already
						// shown; a missing value or a different id means it has not been shown.
						GvgOutBattleBaseValue gvgRankingTreatmentValue = Kvs.Instance.GetDataSync<GvgOutBattleBaseValue>();
						//前回開催したGvGのランキング情報決定ポップアップがまだ表示されていないならば表示する
						if (gvgRankingTreatmentValue == null || gvgRankingTreatmentValue.lastGvgDataId != gvgOutBattleTopModel.LastGvgDataId)
						{
							// Without SelfRank the popup is skipped and nothing is saved, so the
							// same check runs again on the next visit.
							if (gvgOutBattleTopModel.SelfRank != null)
							{
								var initData = new GvgRankingTreatedPopUpParts.InitialData(gvgOutBattleTopModel);
								OnShowPopup<GvgRankingTreatedPopUpParts.InitialData>("GvgRankingTreatedPopUpParts", initData);

								//表示したらローカルに保存
								gvgRankingTreatmentValue = new GvgOutBattleBaseValue(gvgOutBattleTopModel.LastGvgDataId);
								Kvs.Instance.SetData(gvgRankingTreatmentValue);
							}
						}
					}
					initFinish = true;
				},
				(error) =>
				{
					OnShowErrorPopup(error);
				});

			yield return new WaitUntil(() => { return initFinish; });
			
			yield return new WaitForEndOfFrame();
			StartTransitionInAnimation();
		}

		/// <summary>
		/// バナーの表示を行う
		/// </summary>
		private void SetBannerView(int guildBoxGachaBannerId)
		{
			var bannerMstList = this.GetBannerMst();

			//グラコロバナーはBannerTypeGvgEventが表示開始日の昇順で複数登録されている想定のため、
			//まずは現在有効なBannerTypeGvgEventのグラコロバナーを抽出する
			IEnumerable<BannerDataModel> gvgGuildBoxGachaBannerList = bannerMstList.IsNullOrEmpty() ? null : bannerMstList.Where(x => x.Type == BannerType.GvgEvent);
			if (!gvgGuildBoxGachaBannerList.IsNullOrEmpty())
			{
				//GvG期間中に表示されることが望ましいが、何らかの不具合で複数表示された際は、通常のグラコロバナー表示も行ったうえでログを表示する
				if (gvgGuildBoxGachaBannerList.Count() > 1)
				{
					var logStringBuilder = new StringBuilder();
					foreach (var gvgGuildBoxGachaBanner in gvgGuildBoxGachaBannerList)
					{
						logStringBuilder.Append("id: ").Append(gvgGuildBoxGachaBanner.BannerMstId).Append(" ");
					}

					Debug.LogWarning("警告：複数の有効なグラコロバナー " + logStringBuilder);
				}

				//GvG特別グラコロバナー表示処理
				bannerTransitionSceneButton.SetSceneName(AppDefine.SceneType.GvgEventTop.ToString());
				// With several valid banners the first in list order is used, which the comment
				// above expects to be the earliest start date.
				gvgTopView.SetOpenGuildBoxGachaBannerView(gvgGuildBoxGachaBannerList.First().BannerMstId);
			}
			else
			{
				//通常のグラコロバナー表示処理
				bannerTransitionSceneButton.SetSceneName(AppDefine.SceneType.GuildBoxGachaTop.ToString());
				// Without a valid event banner, the id sent with the top model is shown and the
				// button leads to the guild box gacha top.
				gvgTopView.SetOpenGuildBoxGachaBannerView(guildBoxGachaBannerId);
			}
		}

		private IEnumerable<BannerDataModel> GetBannerMst()
		{
			// The server's current time is passed when the banner list is fetched.
			var bannerMstList = BannerDataModelRepository.Instance.GetBannerDataModelList(ServerTime.Now);

			//言語設定があっていなかったら再起動を促す
			this.CheckMasterInfo<BannerDataModel>(bannerMstList);

			return bannerMstList;
		}

		public void OnGvgEnemyGuildButtonClicked(int guildDataId)
		{
			var guildControllerExtension = this.gameObject.AddComponent<GuildControllerExtension>();
			guildControllerExtension.TransitionToGuildTopScene(guildDataId);
		}

		public void OnUltimateArtInfoButtonClicked(GvgUltimateArtInfo gvgUltimateArtInfo)
		{
			//最終究極魔法に関する情報を確認するポップアップを開く
			var initialData = new SummonGodInfomationPopUpParts.InitialData(true, gvgUltimateArtInfo);
			OnShowPopup<SummonGodInfomationPopUpParts.InitialData>("SummonGodInfomationPopUpParts", initialData);
		}

		public void OnGvgResultDetailButtonClicked(bool isActiveButton, int gvgDataId)
		{
			// A false isActiveButton makes the click do nothing; otherwise the result screen opens
			// with its back button shown.
			if (isActiveButton)
			{
				//バトル結果画面へ遷移
				var initData = new GvgResultController.InitialData(gvgDataId,true);
				OnTransitionSceneStart<GvgResultController>(SceneType.GvgResult.ToString(), initData, null, TransitionTime);
			}
		}

		public void OnGvgRewardMstListButtonClicked(int guildRank)
		{
			// The rank passed in becomes both the own rank and the first rank listed on the reward
			// screen.
			var rewardListControllerInitData = new GvgRewardListController.InitialData(guildRank);
			OnTransitionSceneStart<GvgRewardListController>(SceneType.GvgRewardList.ToString(), rewardListControllerInitData, null, TransitionTime);
		}

		public void OnHowToPlayButtonClicked()
		{
			//説明欄のポップアップを開く
			var initialData = new HowToPlayGvgPopUpParts.InitialData(this.howToPlaySprites);
			OnShowPopup<HowToPlayGvgPopUpParts.InitialData>("HowToPlayGvgPopUpParts", initialData);
		}

		/// <summary>
		/// ゲーム説明のスプライトをセットする
		/// </summary>
		private void SetHowToPlayGvgSprite(Sprite sprite)
		{
			// Each loaded sprite goes into the first empty slot and a sprite arriving when all
			// seven are full is dropped.
			for (var i = 0; i < this.howToPlaySprites.Length; i++)
			{
				//nullなら、nullから最初を見つけたのでそこに入れて抜ける
				if (this.howToPlaySprites[i] == null)
				{
					this.howToPlaySprites[i] = sprite;
					break;
				}
			}
		}
	}
}
