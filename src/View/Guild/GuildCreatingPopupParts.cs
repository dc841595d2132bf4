/*
 * Collects the name and one-line comment for a new guild. Show casts its data to GuildConfigModel
 * and uses it to set both input fields' character limits and the matching 最多N個字 labels before
 * DoShow displays the popup. Callers then read guildName and guildComment, and can post a
 * validation message under either field. onInputEnd strips spaces from the name and shortens it
 * once editing ends.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.View.Common;
using Alice.Model.Config;
using Alice.Util;
using System.Text.RegularExpressions;

namespace Alice.View.Guild {
	public class GuildCreatingPopupParts : PopupView {

		public string guildName{
			get{ 
				return guildNameInputField.text;
			}
		}

		/// <summary>
		/// An empty comment field yields the placeholder's displayed text instead, so a guild
		/// created without typing a comment still gets one.
		/// </summary>
		public string guildComment{
			get{
				if (!string.IsNullOrEmpty (guildCommentInputField.text)) {
					return guildCommentInputField.text;
				} else {
					return guildCommentInputField.placeholder.GetComponent<Text> ().text;
				}
			}
		}


		[SerializeField]
		private InputField guildNameInputField;		// 公会名称の入力フィールド

		[SerializeField]
		private InputField guildCommentInputField;	// 一言入力用の入力フィールド

		[SerializeField]
		private Text guildNameMaxCountText;			// 公会名称最大文字数

		[SerializeField]
		private Text guildCommentMaxCountText;      // 一言入力用最大文字数

		[SerializeField]
		private GameObject guildNameErrorMessageText;       // 公会名称エラーメッセージ

		[SerializeField]
		private GameObject guildCommentErrorMessageText;    // 一言エラーメッセージ


		public override void Show<T>(Transform container, T data, System.Action action = null){
			// The data is expected to be a GuildConfigModel; `as` yields null for any other type,
			// and that null is passed straight to Initialize.
			GuildConfigModel guildConfigModel = data as GuildConfigModel;
			Initialize (guildConfigModel);
			DoShow (container, action);
		}


		/// <summary>
		/// From the field of maximum number of initialization information
		/// 初期化情報の最大数からフィールド
		/// </summary>
		/// <param name="guildConfigModel">Guild config model.</param>
		public void Initialize( GuildConfigModel guildConfigModel ) {
			SetMaxLength (guildConfigModel);
		}

		/// <summary>
		/// Sets the length of the maximum.
		/// 最大文字数の設定
		/// </summary>
		/// <param name="guildConfigModel">Guild config model.</param>
		private void SetMaxLength (GuildConfigModel guildConfigModel){
			// Label and limit come from the same config value; for example, a MaxGuildNameLength
			// of 8 shows 最多8個字 and stops the field at 8 characters.
			guildNameMaxCountText.text = string.Format ( "最多{0}個字", guildConfigModel.MaxGuildNameLength);		
			guildNameInputField.characterLimit = guildConfigModel.MaxGuildNameLength;
			guildCommentMaxCountText.text = string.Format ( "最多{0}個字", guildConfigModel.MaxGuildDescriptionLength);
			guildCommentInputField.characterLimit = guildConfigModel.MaxGuildDescriptionLength;
		}

		/// <summary>
		/// 公会名称のエラーメッセージ
		/// </summary>
		/// <param name="message">Message.</param>
		public void OnOpenGuildNameCheckErrorMessage(string message){
			// Only sets and shows the message; nothing in this class hides it again.
			guildNameErrorMessageText.GetComponent<Text> ().text = message;
			guildNameErrorMessageText.SetActive (true);
		}

		/// <summary>
		/// 一言のエラーメッセージ
		/// </summary>
		/// <param name="message">Message.</param>
		public void OnOpenGuildCommentCheckErrorMessage(string message){
			guildCommentErrorMessageText.GetComponent<Text> ().text = message;
			guildCommentErrorMessageText.SetActive (true);
		}

		public void onInputEnd()
		{
			// []の間にスペースが入っているので注意
			var regularExpressun = new Regex ("[　 ]", RegexOptions.IgnoreCase);
			guildNameInputField.text = regularExpressun.Replace (guildNameInputField.text, string.Empty);

			// The 8-character cap here is fixed and separate from the configured characterLimit; a
			// 10-character result keeps only its first 8.
			if (guildNameInputField.text.Length > 8) {
				guildNameInputField.text = guildNameInputField.text.Substring (0, 8);
			}

		}



	}


}
