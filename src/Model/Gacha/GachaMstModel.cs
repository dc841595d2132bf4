/*
 * Wraps a gacha master record. Equality and hashing both use only gachaMstId, so two models over
 * separate records with the same id count as one in sets and dictionaries.
 */
using Alice.Data.Mst;
using RenvaNix.Util;

namespace Alice.Model.Gacha
{
	public class GachaMstModel : IGachaModel
	{
		public GachaMstRecord gachaMstRecord;

		public GachaMstModel(GachaMstRecord gachaMstRecord)
		{
			this.gachaMstRecord = gachaMstRecord;
		}

		public bool IsLimited()
		{
			// Tutorial gachas are never limited. Otherwise any positive limitedCount counts:
			// limitedCount 3 gives true and 0 gives false.
			return !gachaMstRecord.isTutorial && gachaMstRecord.limitedCount > 0;
		}

		public int GetId()
		{
			return gachaMstRecord.gachaMstId;
		}

		public override int GetHashCode()
		{
			return gachaMstRecord.gachaMstId;
		}

		public override bool Equals(object obj)
		{
			return obj is GachaMstModel && Equals((GachaMstModel) obj);
		}

		public bool Equals(GachaMstModel model)
		{
			return gachaMstRecord.gachaMstId == model.gachaMstRecord.gachaMstId;
		}

		public bool IsValid()
		{
			return DateUtil.AreBothDatesValid(gachaMstRecord.startTime, gachaMstRecord.endTime);
		}
	}
}
