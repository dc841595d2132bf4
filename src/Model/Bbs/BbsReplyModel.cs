/*
 * Holds one thread reply for display. The constructor copies a stored reply record and an optional
 * poster record, and it records the current user's id. Display helpers turn that state into text:
 * a deleted reply's body is swapped for a notice, and labels are formatted as 【number】name. The
 * reply-target label is resolved through the reply repository by thread and number.
 */
namespace Alice.Model.Bbs
{
	using System;
	using Aries.Common;
	using Alice.Config;
	using Data.Bbs;
	using UnityEngine;
	using User;

	public class BbsReplyModel
	{
		/// <summary>
		/// スレッドデータID.
		/// </summary>
		public int BbsThreadDataId { get; private set; }

		/// <summary>
		/// 返信ID.
		/// </summary>
		public int Id { get; private set; }

		/// <summary>
		/// 番号.
		/// </summary>
		public int Number { get; private set; }

		/// <summary>
		/// アイコンID.
		/// </summary>
		public int IconId { get; private set; }

		/// <summary>
		/// ユーザーID.
		/// </summary>
		public int UserId { get; private set; }

		/// <summary>
		/// ユーザー名.
		/// </summary>
		public string UserName { get; private set; }

		/// <summary>
		/// レスされた数.
		/// </summary>
		public int ReceiveCount { get; private set; }

		/// <summary>
		/// 返信先.
		/// </summary>
		public int ToNumber { get; private set; }

		/// <summary>
		/// 通報済みか.
		/// </summary>
		public bool IsReported { get; private set; }

		/// <summary>
		/// 削除フラグ.
		/// </summary>
		public BbsReplyDeleteFlag DeleteFlag { get; private set; }

		/// <summary>
		/// 投稿時間.
		/// </summary>
		public DateTime CreatedTime { get; private set; }

		/// <summary>
		/// 通報済みにする.
		/// </summary>
		public BbsReplyModel SetReport()
		{
			// Only this object's flag changes; returning this lets callers chain the call.
			IsReported = true;
			return this;
		}

		/// <summary>
		/// 自分が書いたものか.
		/// </summary>
		public bool IsOwn()
		{
			return UserId == MyUserId;
		}

		/// <summary>
		/// 返信か.
		/// </summary>
		public bool IsChildReply()
		{
			// A ToNumber of 0 marks a reply that answers no other reply. Any other value is looked
			// up as the number of the reply being answered.
			return ToNumber != 0;
		}

		/// <summary>
		/// 本文を取得.
		/// </summary>
		public string GetComment()
		{
			var properComment = string.Empty;

			// A reply deleted by an administrator or by its poster shows a fixed notice instead of
			// its stored text. Any other flag returns Comment unchanged.
			if ( DeleteFlag == BbsReplyDeleteFlag.DeleteByAdmin )
			{
				properComment = ViewDefine.ColorText( "由於含有不適當的表現，因此被刪除了", "8F806C" );
			}
			else if ( DeleteFlag == BbsReplyDeleteFlag.DeleteByUser )
			{
				properComment = ViewDefine.ColorText( "被投稿者刪除了", "8F806C" );
			}
			else
			{
				properComment = Comment;
			}

			return properComment;
		}

		public string GetUserNameText()
		{
			var userNameText = string.Empty;

			userNameText = ViewDefine.ColorText( string.Format( "【{0}】{1}", Number, UserName ), "B42F00" );

			return userNameText;
		}

		public string GetReplyUserText()
		{
			var replyText = string.Empty;

			// Looks up the target by this thread and ToNumber. If no such reply is stored locally,
			// a warning is logged and the empty string is returned.
			var reply = AriesSingleton<BbsReplyRepository>.Instance.GetByNumber( BbsThreadDataId, ToNumber );
			if ( reply != null )
			{
				replyText = ViewDefine.ColorText( string.Format( "【{0}】{1}", reply.Number, reply.UserName ), "B42F00" );
			}
			else
			{
				Debug.LogWarningFormat( "BbsThreadDataId:{0} ToNumber:{1} 該当取得できません。", BbsThreadDataId, ToNumber );
			}

			return replyText;
		}

		/// <summary>
		///  自分のユーザーID.
		/// </summary>
		public int MyUserId { get; private set; }

		private string Comment;

		public BbsReplyModel( BbsReplyDataRecord replyData, BbsUserDataRecord user )
		{
			BbsThreadDataId = replyData.bbsThreadDataId;
			Id = replyData.bbsReplyDataId;
			Number = replyData.number;
			Comment = replyData.comment;
			UserId = replyData.userId;
			ReceiveCount = replyData.receiveCount;
			IsReported = replyData.isReported;
			DeleteFlag = ( BbsReplyDeleteFlag )replyData.deleteFlag;
			CreatedTime = replyData.createdTime;
			ToNumber = replyData.toNumber;
			// Read once here, so IsOwn compares against whichever user was current when this model
			// was built.
			MyUserId = AriesSingleton<UserModelRepository>.Instance.GetOwn().UserId;
			// Without a user record, UserName stays null and IconId stays 0, so GetUserNameText
			// shows 【number】 with no name.
			if ( user != null )
			{
				UserName = user.name;
				IconId = user.currentJobMstId;
			}
		}
	}
}
