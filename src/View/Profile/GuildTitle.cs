using Alice.Model.Common;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Util;

namespace Alice.View.Profile
{
	/// <summary>
	/// ギルド称号View
	/// </summary>
	public class GuildTitle : MonoBehaviour
	{
		#region serialize

		/// <summary>
		/// ギルド役職アイコンImage
		/// </summary>
		[SerializeField]
		private Image guildPositionIconImage;

		/// <summary>
		/// ギルド役職名Text
		/// </summary>
		[SerializeField]
		private Text guildTitleNameValueText;

		/// <summary>
		/// ギルド称号Text
		/// </summary>
		[SerializeField]
		private Text guildTitleDetailValueText;

		#endregion

		/// <summary>
		/// SetGuildTitleViewで値がセット済みか
		/// </summary>
		private bool isViewSet;

		/// <summary>
		/// 初めて呼ぶ時
		/// </summary>
		void Start()
		{
			// Fills the view with fixed sample values on Start unless SetGuildTitleView has already
			// run; a later SetGuildTitleView call replaces them.
			if (!isViewSet)
			{
				Initialize();
			}
		}

		#region function

		/// <summary>
		/// 初期化（ダミーデータ）
		/// </summary>
		public void Initialize()
		{
			// The icon name here is only a file name under the resource path used in
			// SetGuildTitleView.
			SetGuildTitleView(
				"GuildPosition002Icon",
				"第二次物語決戰 優勝",
				"咿咿咿咿咿咿咿咿咿咿咿咿咿咿");
		}

		/// <summary>
		/// ギルド称号Viewをセットする
		/// </summary>
		/// <param name="guildPositionIconImageString"></param>
		/// <param name="guildTitleNameValueString"></param>
		/// <param name="guildTitleDetailValueString"></param>
		public void SetGuildTitleView(
			string guildPositionIconImageString,
			string guildTitleNameValueString,
			string guildTitleDetailValueString)
		{
			//値が存在しない場合は
			if (string.IsNullOrEmpty(guildPositionIconImageString) ||
				string.IsNullOrEmpty(guildTitleNameValueString) ||
				string.IsNullOrEmpty(guildTitleDetailValueString))
			{
                // If any one value is null or empty nothing is updated, so the view keeps its
                // earlier content.
                Debug.LogError("画像が存在しない", this);
				return;
			}

			//ギルド役職アイコン
			const string guildPositionIconImagePath = "Image/Alice/Dummy/GuildTitle/";
			// If Resources.Load finds no sprite at this path it returns null and the image is left
			// empty.
			guildPositionIconImage.sprite = Resources.Load<Sprite>(guildPositionIconImagePath + guildPositionIconImageString);
			//ギルド役職名Text
			guildTitleNameValueText.text = guildTitleNameValueString;
			//ギルド称号Text
			guildTitleDetailValueText.text = guildTitleDetailValueString;
			isViewSet = true;
		}

		#endregion
	}
}
