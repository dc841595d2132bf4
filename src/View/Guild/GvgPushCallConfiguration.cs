/*
 * Shows the guild's current GvG call comment and, when the viewing user has authority, the button
 * that opens its settings. Initialize pulls the comment and the authority flag from the GuildModel
 * and passes each one to its setter.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Alice.Model.Guild;
using Alice.View.Common;

namespace Alice.View.Guild
{
	public class GvgPushCallConfiguration : MonoBehaviour
	{
		[SerializeField]
		Text gvgPushCallButtonConfigurationValueText;
		[SerializeField]
		Text gvgPushCallCommentValueText;
		[SerializeField]
		GameObject gvgPushCallConfigurationButton;

		public void Initialize(GuildModel guildModel)
		{
			SetGvgPushCallCommentValueText(guildModel.GuildDataModel.GvgPushCallComment);
			// HaveAuthority alone decides whether the configuration button appears; users without
			// it see only the comment.
			SetGvgPushCallConfigurationButton(guildModel.HaveAuthority);
		}

		/// <summary>
		/// お呼び出しボタン表示設定を表示
		/// </summary>
		/// <param name="isGvgPushCall">お呼び出しボタンを表示するか</param>
		void SetGvgPushCallButtonConfigurationValueText(bool isGvgPushCall)
		{
			// Writes one of two fixed labels: the first for true and the second for false.
			if (isGvgPushCall)
			{
				gvgPushCallButtonConfigurationValueText.text = "顯示通知按鈕：是";
			}
			else
			{
				gvgPushCallButtonConfigurationValueText.text = "顯示通知按鈕：否";
			}
		}

		/// <summary>
		/// お呼び出しコメントの変更
		/// </summary>
		/// <param name="gvgPushCallCommentValueString">お呼び出しコメントの値</param>
		void SetGvgPushCallCommentValueText(string gvgPushCallCommentValueString)
		{	
			gvgPushCallCommentValueText.text = gvgPushCallCommentValueString;
		}

		/// <summary>
		/// お呼び出し設定ボタン表示切り替え
		/// </summary>
		/// <param name="isActive">表示切り替え</param>
		public void SetGvgPushCallConfigurationButton(bool isActive)
		{
			gvgPushCallConfigurationButton.gameObject.SetActive(isActive);
		}
	}
}
