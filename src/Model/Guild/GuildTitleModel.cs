/*
 * Pairs a title data record with its master entry and an IsSet flag marking whether it matches the
 * guild's current title master id.
 */
namespace Alice.Model.Guild
{
	public class GuildTitleModel
	{
		public GuildTitleModel(bool isSet,
		                       GuildTitleDataModel guildTitleDataModel,
		                       GuildTitleMstModel guildTitleMstModel)
		{
			GuildTitleDataModel = guildTitleDataModel;

			GuildTitleMstModel = guildTitleMstModel;

			IsSet = isSet;
		}

		public GuildTitleDataModel GuildTitleDataModel { get; private set; }

		public GuildTitleMstModel GuildTitleMstModel { get; private set; }

		public bool IsSet { get; private set; }

		/// <summary>
		/// Returns the constant 0 for every instance, whatever models are wrapped.
		/// </summary>
		public int ResetGuildTitleMstId
		{
			get { return 0; }
		}

	}
}
