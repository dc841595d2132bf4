/*
 * Wraps a guild gacha master record and gives it identity by guildGachaMstId. GetHashCode and both
 * Equals overloads use only that id, so two models holding different records with the same id
 * count as equal in hash sets and dictionaries. IsValid leaves the check of the record's start and
 * end times to DateUtil.
 */
using Aries.Common;
using Alice.Data.Mst;
using RenvaNix.Core.Local;
using RenvaNix.Util;

namespace Alice.Model.GuildBoxGacha
{
    public class GuildGachaMstModel
    {
	    public GuildGachaMstRecord guildGachaMstRecord;
        public GuildGachaMstModel(GuildGachaMstRecord guildGachaMstRecord)
        {
            this.guildGachaMstRecord = guildGachaMstRecord;
        }

        public int GetId()
        {
            return guildGachaMstRecord.guildGachaMstId;
        }

        public override int GetHashCode()
        {
            return guildGachaMstRecord.guildGachaMstId;
        }

        public override bool Equals(object obj)
        {
            return obj is GuildGachaMstModel && Equals((GuildGachaMstModel)obj);
        }

        public bool Equals(GuildGachaMstModel model)
        {
            return guildGachaMstRecord.guildGachaMstId == model.guildGachaMstRecord.guildGachaMstId;
        }

        public bool IsValid()
        {
            return DateUtil.AreBothDatesValid(guildGachaMstRecord.startTime, guildGachaMstRecord.endTime);
        }

    }
}
