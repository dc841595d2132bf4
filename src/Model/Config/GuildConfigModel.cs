/*
 * Wraps the stored guild settings in a read-only model. The factory singleton builds it from a
 * GuildConfigValue, and the properties read that value on each access. Array settings are exposed
 * as new List copies, so callers can change a returned list without touching the stored arrays.
 * Rank indices run from 0 (LowestRank) to the last index of the rank label list (HighestRank).
 * RankDictionary and ReverseRankIndex both derive from that same list.
 */
namespace Alice.Model.Config
{
	using Alice.Data.Guild;
	using Aries.Common;
	using System.Collections.Generic;

	public class GuildConfigFactory : AriesSingleton<GuildConfigFactory> 
	{
		public GuildConfigModel Create(GuildConfigValue guildConfigValue)
		{
			return new GuildConfigModel(guildConfigValue);
		}
	}

	public class GuildConfigModel
	{
		/// <summary>
		/// Kept as given and never replaced, so a null value makes every property that reads it
		/// throw.
		/// </summary>
		private GuildConfigValue guildConfigValue;

		public GuildConfigModel(GuildConfigValue guildConfigValue)
		{
			this.guildConfigValue = guildConfigValue;
		}

		public int MaxGuildNameLength
		{
			get
			{
				return guildConfigValue.maxGuildNameLength; 
			}
		}

		public int MinGuildNameLength
		{
			get 
			{
				return guildConfigValue.minGuildNameLength; 
			}
		}

		public int MaxGuildDataNum 
		{
			get
			{
				return guildConfigValue.maxGuildDataNum;
			}
		}

		public int MaxGuildDescriptionLength 
		{
			get 
			{
				return guildConfigValue.maxGuildDescriptionLength; 
			}
		}

		public int MaxSubscriptionCommentLength 
		{
			get
			{
				return guildConfigValue.maxSubscriptionCommentLength;
			}
		}

		public int MaxGvgPushCallCommentLength 
		{
			get
			{
				return guildConfigValue.maxGvgPushCallCommentLength; 
			}
		}

		public int MaxTacticsDescriptionLength 
		{
			get
			{
				return guildConfigValue.maxTacticsDescriptionLength; 
			}
		} 

		/// <summary>
		/// Rank labels in index order; index 0 is LowestRank.
		/// </summary>
		public List<string> GuildRankList 
		{
			get 
			{
				return this.convert(this.guildConfigValue.guildRank);
			}
		}

		public int GuildSearchResultNum 
		{
			get 
			{
				return this.guildConfigValue.guildSearchResultNum; 
			}
		}

		public int GuildJoinRequestNum 
		{
			get 
			{
				return this.guildConfigValue.guildJoinRequestNum; 
			}
		}

		public int GuildInvitationNum 
		{
			get
			{
				return this.guildConfigValue.guildInvitationNum; 
			}
		}

		public int GuildInvitationSearch 
		{
			get
			{
				return this.guildConfigValue.guildInvitationSearch; 
			}
		}

		public int UserInvitationRequestNum 
		{
			get 
			{
				return this.guildConfigValue.userInvitationRequestNum; 
			}
		}

		public List<int> SubscriptionPowerTypeList 
		{
			get
			{
				return this.convert(this.guildConfigValue.subscriptionPowerType);
			}
		}

		public List<string> SubscriptionGvgJoinTypeList
		{
			get 
			{
				return this.convert(this.guildConfigValue.subscriptionGvgJoinType);
			}
		}

		public List<string> SubscriptionActionTypeList
		{
			get
			{
				return this.convert(this.guildConfigValue.subscriptionActionType);
			}
		}

		public List<string> SubscriptionStyleTypeList
		{ 
			get
			{
				return this.convert(this.guildConfigValue.subscriptionStyleType); 
			}
		}

		public List<string> InvitationGvgJoinTypeList
		{
			get 
			{
				return this.convert(this.guildConfigValue.invitationGvgJoinType);
			}
		}	

		public List<string> InvitationGuildRankTypeList
		{
			get 
			{
				return this.convert(this.guildConfigValue.invitationGuildRankType);
			}
		}	

		public List<string> InvitationActionTypeList
		{
			get 
			{
				return this.convert(this.guildConfigValue.invitationActionType);
			}
		}	

		/// <summary>
		/// Computed from a freshly built list on each access. With three labels it is 2, and with
		/// no labels it is -1.
		/// </summary>
		public int HighestRank
		{ 
			get
			{
				return this.GuildRankList.Count - 1;
			}
		}

		/// <summary>
		/// Fixed at 0, the first index of GuildRankList.
		/// </summary>
		public int LowestRank   
		{
			get
			{
				return 0;
			}
		}

		/// <summary>
		/// Maps each rank index to its label, in list order. GuildRankList is rebuilt as a new list
		/// on each condition check and each index. A new dictionary is returned on every access.
		/// </summary>
		public Dictionary<int, string> RankDictionary
		{
			get
			{
				Dictionary<int, string> dict = new Dictionary<int, string>();
				for (int i = 0; i < GuildRankList.Count; i++)
				{
					dict.Add(i, GuildRankList[i]);
				}
				return dict;
			}
		}

		/// <summary>
		/// Mirrors a rank index across the list by counting down from the top index until source is
		/// reached. With four labels, source 3 gives 0 and source 0 gives 3. A source outside
		/// 0..Count-1 never matches and yields Count.
		/// </summary>
		public int ReverseRankIndex(int source)
		{
			int result = 0;
			for (int i = GuildRankList.Count-1; i >= 0; i--)
			{
				if (i == source)
				{
					break;
				}
				result ++;
			}
			return result;
		}

		/// <summary>
		/// Copies the array into a new list. A null array makes AddRange throw
		/// ArgumentNullException.
		/// </summary>
		private List<T> convert<T>( T[] array)
		{
			List<T> list = new List<T>();
			list.AddRange(array);
			return list;
		}
	}
}
