/*
 * Wraps the my page info response and builds guild models through their factories. It checks for
 * unread chat by comparing the response's new message list with the opened messages kept in local
 * key-value storage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alice.Data.Chat;
using Alice.Data.Clean;
using Alice.Data.MyPage;
using Alice.Model.Guild;
using Alice.Net.Http.Chat;
using Alice.Net.Http.MyPage;
using Aries.Common;
using Aries.Http;
using UnityEngine;
using RenvaNix.Core.Local;

namespace Alice.Model.MyPage
{

	public class MyPageDataModel
	{
		private MyPageApi.GetMyPageInfoRes getMyPageInfoRes;

		public MyPageDataModel (MyPageApi.GetMyPageInfoRes getMyPageInfoRes)
		{
			this.getMyPageInfoRes = getMyPageInfoRes;
		}

		/// <summary>
		/// The factory runs on every read, so each access returns a new guild model.
		/// </summary>
		public GuildDataModel GuildData {
			get { return GuildDataModelFactory.Instance.Create (getMyPageInfoRes.guildData); }
		}

		public int PresentNum {
			get { return getMyPageInfoRes.presentNum; }
		}

		public List<GuildUserModel> GuildUserModelList {
			get { return GuildUserModelFactory.Instance.CreateList (getMyPageInfoRes.guildMemberList); }
		}

		public int MyRankAtGuild {
			get { return getMyPageInfoRes.myRankAtGuild; }
		}

		public int MissionClearCount {
			get { return getMyPageInfoRes.missionClearCount; }
		}

		public int GuildInvitationCount {
			get { return getMyPageInfoRes.guildInvitationCount; }
		}

		public int[] BannerMstIds {
			get { return getMyPageInfoRes.bannerMstIds; }
		}

		public bool IsQuestOpen {
			get { return getMyPageInfoRes.isQuestOpen; }
		}

		public CleanInfoData CleanInfo {
			get { return getMyPageInfoRes.cleanInfoData; }
		}

		public LoginBonusDataRecord[] LoginBonusDataList {
			get { return getMyPageInfoRes.loginBonusDataList; }
		}

		public bool ReceivedNewMessage {
			// This is recomputed on every read, and each read includes a synchronous local storage
			// lookup.
			get { return IsExistNewMessage (getMyPageInfoRes.newMessageList); }
		}

		private bool IsExistNewMessage (NewMessageList[] newMessageList)
		{
			if (newMessageList == null || newMessageList.Length <= 0)
				return false;

			var localMessageInfoData = Kvs.Instance.GetDataSync<ChatNewMessageValue> ();
			// When no opened-message record is saved, every listed message counts as new.
			if (localMessageInfoData == null || localMessageInfoData.openedMessageList == null)
				return true;

			// Keeps the messages whose lastMessageId is not in the opened list; this lazy query is
			// evaluated again by each Count below.
			var compareMessageList = newMessageList.Where (x => !localMessageInfoData.openedMessageList.Any (y => y.lastMessageId == x.lastMessageId));
			var diffGuild = compareMessageList.Count (x => x.roomType == (int)ChatInfo.RoomType.Guild);
			var diffPartyChat = compareMessageList.Count (x => x.roomType == (int)ChatInfo.RoomType.PartyChat);
			var diffPrivateChat = compareMessageList.Count (x => x.roomType == (int)ChatInfo.RoomType.PrivateChat);
			// Only guild, party and private rooms count. For example, unopened ids 10 (Guild) and
			// 11 (another room type) give diffGuild 1 and true, while 11 alone gives false.
			if (diffGuild > 0 || diffPartyChat > 0 || diffPrivateChat > 0)
				return true;

			return false;
		}

	}
}
