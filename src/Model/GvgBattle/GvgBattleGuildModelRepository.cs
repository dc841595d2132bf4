/*
 * Builds a guild's battle model from records held in the shared GvgBattleDataManager singleton,
 * and writes siege HP back into it. FindOwn and FindEnemy take a guild ID from the current battle
 * model and hand it to FindByGuildDataId. Nothing is cached, so each call reads the manager's
 * current state.
 */
using System.Linq;
using Alice.Data.GvgBattle;
using Alice.Manager.GvgBattle;
using Aries.Common;

namespace Alice.Model.GvgBattle
{
    public class GvgBattleGuildModelRepository : AriesSingleton<GvgBattleGuildModelRepository>
    {
        public GvgBattleGuildModel FindByGuildDataId(int id)
        {
            // Each lookup takes the first record whose guildDataId equals id. With no match,
            // FirstOrDefault yields the default value, which is passed to the factory as is.
            var gvgBattleGuildRecord = AriesSingleton<GvgBattleDataManager>.Instance.gvgBattleGuild.FirstOrDefault(r => r.guildDataId == id);
            var gvgBattleArtRecord = AriesSingleton<GvgBattleDataManager>.Instance.gvgBattleArt.FirstOrDefault(r => r.guildDataId == id);
            var gvgBattleCounterFlagRecord = AriesSingleton<GvgBattleDataManager>.Instance.gvgBattleCounterFlag.FirstOrDefault(r => r.guildDataId == id);
            // The battle and siege records are passed whole rather than filtered by id, so both
            // guilds' models are built over the same two objects.
            var gvgBattleRecord = AriesSingleton<GvgBattleDataManager>.Instance.gvgBattle;
            var gvgBattleSiegeValue = AriesSingleton<GvgBattleDataManager>.Instance.gvgBattleSiege;
            return AriesSingleton<GvgBattleGuildModelFactory>.Instance.Create(gvgBattleGuildRecord, gvgBattleArtRecord, gvgBattleCounterFlagRecord, gvgBattleRecord, gvgBattleSiegeValue);
        }

        public GvgBattleGuildModel FindOwn()
        {
            var gvg = AriesSingleton<GvgBattleModelRepository>.Instance.FindCurrent();
            return FindByGuildDataId(gvg.OwnGuildDataId);
        }

        public GvgBattleGuildModel FindEnemy()
        {
            var gvg = AriesSingleton<GvgBattleModelRepository>.Instance.FindCurrent();
            return FindByGuildDataId(gvg.EnemyGuildDataId);
        }

        public void Save(GvgBattleGuildModel model)
        {
            var siegeRecord = AriesSingleton<GvgBattleDataManager>.Instance.gvgBattleSiege;
            // The model's SiegeHp is copied into the shared siege record only when that record's
            // guildDataId differs from the model's GuildDataId; otherwise nothing is written.
            if (siegeRecord.guildDataId != model.GuildDataId)
            {
                siegeRecord.hp = model.SiegeHp;
            }
        }
    }
}
