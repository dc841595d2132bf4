namespace Alice.Model.Bbs
{
	using System;
	using Aries.Common;
	using Data.Bbs;
	using User;
	using RenvaNix.Core.Local;

	public class BbsThreadModel
	{
		/// <summary>
		/// スレッドデータID.
		/// </summary>
		public int Id { get; private set; }

		/// <summary>
		/// タイトル.
		/// </summary>
		public string Title { get; private set; }

		/// <summary>
		/// 掲示板フリガナ.
		/// </summary>
		public string KanaName { get; private set; }

		/// <summary>
		/// ファボメン.
		/// </summary>
		public int FavoritePridelorMember { get; private set; }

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
		/// お気に入り登録しているかどうか.
		/// </summary>
		public bool IsFavorite { get; private set; }

		/// <summary>
		/// 通報したかどうか.
		/// </summary>
		public bool IsReport { get; private set; }

		/// <summary>
		/// 説明.
		/// </summary>
		public string Description { get; private set; }

		/// <summary>
		/// 返信数.
		/// </summary>
		public int ReplyCount { get; private set; }

		/// <summary>
		/// BBSカテゴリ.
		/// </summary>
		public BbsThreadCategoryType Category { get; private set; } // BBSカテゴリ.

		/// <summary>
		/// UPDATEした時間.
		/// </summary>
		public DateTime UpdatedTime { get; private set; }

		/// <summary>
		/// 作成した時間.
		/// </summary>
		public DateTime CreatedTime { get; private set; }

		/// <summary>
		/// お気に入りに追加した時間.
		/// </summary>
		public DateTime FavoriteCreatedTime { get; private set; } // お気に入りに追加した時間.

		/// <summary>
		/// お気に入り状態を変更する.
		/// </summary>
		/// <param name="isFavorite">If set to <c>true</c> is favorite.</param>
		public BbsThreadModel SetFavorite( bool isFavorite )
		{
			IsFavorite = isFavorite;
			return this;
		}

		/// <summary>
		/// 自分が書いたものか.
		/// </summary>
		public bool IsOwn()
		{
			// The own user is read on every call, unlike the reply model which stores it once.
			var myUserId = AriesSingleton<UserModelRepository>.Instance.GetOwn().UserId;
			return UserId == myUserId;
		}

		/// <summary>
		/// 通報済みにする.
		/// </summary>
		public BbsThreadModel SetReport()
		{
			IsReport = true;
			return this;
		}

		public BbsThreadModel( BbsThreadDataRecord threadData, BbsUserDataRecord userData )
		{
			Id = threadData.bbsThreadDataId;
			Title = threadData.title;
			KanaName = threadData.kanaName;
			FavoritePridelorMember = threadData.favoriteAkbMember;
			UserId = threadData.userId;
			// The icon comes from the thread record itself, not from the user record as replies
			// do.
			IconId = threadData.icon;
			IsFavorite = threadData.isFavorite;
			Description = threadData.description;
			ReplyCount = threadData.replyCount;
			UpdatedTime = threadData.updatedTime;
			CreatedTime = threadData.createdTime;
			FavoriteCreatedTime = threadData.favoriteCreatedTime;
			Category = ( BbsThreadCategoryType )threadData.category;
			// Any reportFlag above zero counts as reported; zero or negative means not reported.
			IsReport = threadData.reportFlag > 0;
			if ( userData != null )
			{
				UserName = userData.name;
			}
		}
	}
}
