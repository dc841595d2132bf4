/*
 * Popup for editing the GvG call setting. Show takes a GuildModel, fills in the comment field and
 * its length limit, then displays the popup through DoShow. UI handlers toggle the on/off switch
 * pairs, show a validation message, and trim the comment when editing ends. Callers read the
 * result back through GvgPushCallComment.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.Model.Guild;
using Alice.View.Common;
using System;
using UniRx;

namespace Alice.View.Guild
{
	public class GvgPushCallConfigurationPopupParts : PopupView
	{
		[SerializeField]
		GameObject[] gvgPushCallOnButtonList;
		[SerializeField]
		GameObject[] gvgPushCallOffButtonList;
		[SerializeField]
		Text gvgPushCallCommentMaxCountText;
		[SerializeField]
		GameObject gvgPushCallCommentErrorMessageText;
		[SerializeField]
		InputField gvgPushCallCommentInputField;

		public string GvgPushCallComment
		{
			get
			{
				if (!string.IsNullOrEmpty(gvgPushCallCommentInputField.text))
				{
					return gvgPushCallCommentInputField.text;
				}
				// An empty field falls back to the placeholder's text, so the placeholder must
				// carry a Text component. The result is empty only if that placeholder text is
				// empty too.
				return gvgPushCallCommentInputField.placeholder.GetComponent<Text>().text;
			}
		}

		public override void Show<T>(Transform container, T data, Action action = null)
		{
			// Data must be a GuildModel, because the as-cast gives null for any other type.
			var guildModel = data as GuildModel;
			Initialize(guildModel);
			DoShow(container, action);
		}

		public void Initialize(GuildModel guildModel)
		{
			SetComment(guildModel);
		}

		public void SetComment(GuildModel guildModel)
		{
			gvgPushCallCommentMaxCountText.text = string.Format ("最多{0}個字",guildModel.GuildConfigModel.MaxGvgPushCallCommentLength);
			// The label and the input's characterLimit come from the same config value, so the
			// shown limit matches the enforced one. For example, a limit of 20 shows 20 in the
			// label and blocks a 21st character.
			gvgPushCallCommentInputField.characterLimit = guildModel.GuildConfigModel.MaxGvgPushCallCommentLength;
			gvgPushCallCommentInputField.text = guildModel.GuildDataModel.GvgPushCallComment;
		}

		/// <summary>
		/// お呼び出しスイッチ表示切り替え
		/// </summary>
		/// <param name="gvgPushCallType">現在のお呼び出し設定のタイプ</param>
		public void OnSetGvgPushCallOnButton(int gvgPushCallType)
		{
			// Uses the same index scheme as the tab switcher: only the pair at gvgPushCallType
			// shows its on state. The on array must be at least as long as the off array.
			for (var i = 0; i < gvgPushCallOffButtonList.Length; i++)
			{
				gvgPushCallOffButtonList[i].SetActive((i != gvgPushCallType));
				gvgPushCallOnButtonList[i].SetActive((i == gvgPushCallType));
			}
		}

		/// <summary>
		/// バリデートチェック結果を表示
		/// </summary>
		public void OnOpenGvgPushCallCommentCheckErrorMessage(string message)
		{
			gvgPushCallCommentErrorMessageText.GetComponent<Text>().text = message;
			gvgPushCallCommentErrorMessageText.SetActive(true);
		}

		/// <summary>
		/// メッセージの編集終了時
		/// </summary>
		public void CommentOnEditEnd()
		{
			// Removes leading and trailing whitespace when editing ends. A comment made only of
			// spaces becomes empty, so the GvgPushCallComment getter then returns the placeholder
			// text.
			gvgPushCallCommentInputField.text = gvgPushCallCommentInputField.text.Trim();
		}
	}
}
