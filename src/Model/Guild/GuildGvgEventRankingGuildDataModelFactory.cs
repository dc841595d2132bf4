/*
 * Singleton factory that wraps one ranking record in a GuildGvgEventRankingGuildDataModel. It
 * passes the record through unchanged and, unlike GuildDataModelFactory, makes no null
 * substitution.
 */
using Alice.Data.GvgEvent;
using Aries.Common;

namespace Alice.Model.Guild
{
    /// <summary>
    /// ギルドランキング用ギルドのモデルFactory
    /// </summary>
    public class GuildGvgEventRankingGuildDataModelFactory : AriesSingleton<GuildGvgEventRankingGuildDataModelFactory>
    {
        public GuildGvgEventRankingGuildDataModelFactory() { }

        public GuildGvgEventRankingGuildDataModel Create(GvgEventRankingDataListRecord gvgEventRankingDataListRecord)
        {
            return new GuildGvgEventRankingGuildDataModel(gvgEventRankingDataListRecord);
        }
    }
}
