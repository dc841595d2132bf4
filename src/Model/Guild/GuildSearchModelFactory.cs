/*
 * Creates a GuildSearchModel from the recommended list and the guild being applied to; the applied
 * guild may be null, since GuildSearchModel checks for that.
 */
using System.Collections.Generic;
using Aries.Common;

namespace Alice.Model.Guild
{
	public class GuildSearchModelFactory : AriesSingleton<GuildSearchModelFactory>
	{
		public GuildSearchModel Create(List<GuildModel> recommendGuildModelList, GuildModel applyingGuildModel)
		{
			return new GuildSearchModel(recommendGuildModelList, applyingGuildModel);
		}
	}
}
