/*
 * Shows one guild title as a button. The model set through InitializeObjectView supplies both the
 * id passed to the click and long-press handlers and the sprite loaded into the image. Loading
 * starts from OnEnable, so the model must be set before the object is enabled.
 */
using UnityEngine;
using Alice.Model.Guild;
using Aries.Coroutines;
using Alice.EventHandler.Guild;
using Alice.AssetBundle.GuildTitle;
using Alice.View.Common;
using UnityEngine.UI;


namespace Alice.View.GuildTitle
{
	/// <summary>
	/// 称号一つ一つの称号Viewクラス。
	/// 称号の画像・クリック・長押し時の処理。
	/// </summary>
	public class GuildTitleView : BaseButton<IGuildTitlePartsClickEventHandler, IGuildTitlePartsPressEventHandler>, IObjectCommonView
	{
		private GuildTitleMstModel guildTitleModel;    // 称号モデル
		/// <summary>
		/// Set on the first load and never cleared, so each instance requests its sprite at most
		/// once, even across later enable cycles.
		/// </summary>
		private bool hasStartedCoroutine = false;		// コルーチンが走っているかどうか。

		[SerializeField]
		private Image guildTitleImage;   // 称号画像

		public Sprite GetImageSprite ()
		{
			return guildTitleImage.sprite;
		}

		/// <summary>
		/// 称号画像を設置する。
		/// </summary>
		/// <param name="guildTitleMstModel">Guild title mst model.</param>
		public void SetGuildTitleImage (GuildTitleMstModel guildTitleMstModel)
		{
			AriesCoroutine.Process (GuildTitleAssetLoader.Instance.LoadGuildTitleSprite (guildTitleMstModel, res => {
				// A destroyed Image compares equal to null in Unity, so a load that finishes after
				// destruction is dropped.
				if (guildTitleImage == null) {
					return;
				}
				guildTitleImage.gameObject.SetActive (true);
				guildTitleImage.sprite = res;
			}), null);
		}

		public void InitializeObjectView<T> (T guildTitleModel)
		{
			// `as` leaves the field null for any type other than GuildTitleMstModel, and OnEnable
			// then loads nothing.
			this.guildTitleModel = guildTitleModel as GuildTitleMstModel;
		}

		/// <summary>
		/// 画像回収&設置。
		/// </summary>
		void OnEnable ()
		{
			// コルーチンが走ってない時は走らせる。
			if (!hasStartedCoroutine && guildTitleModel != null) {			// プレハブ外での使用を想定
				hasStartedCoroutine = true;
				SetGuildTitleImage (guildTitleModel);
			}
		}

		public override void ExecuteClick (IGuildTitlePartsClickEventHandler controller)
		{
			// Relies on InitializeObjectView having stored a GuildTitleMstModel before the click
			// arrives.
			controller.OnClickGuildTitle (guildTitleModel.GuildTitleMstId);
		}

		public override void ExecutePress (IGuildTitlePartsPressEventHandler controller)
		{
			controller.OnPressGuildTitle (guildTitleModel.GuildTitleMstId);
		}





	}




}
