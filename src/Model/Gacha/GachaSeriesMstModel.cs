/*
 * Wraps a gacha series master record and reads its always-on flag and announce URL straight from
 * the record. Id, hash code and equality all come from gachaSeriesMstId, so two models with the
 * same id count as equal in sets and dictionaries.
 */
using Alice.Data.Mst;

namespace Alice.Model.Gacha
{
	public class GachaSeriesMstModel : IGachaModel
	{
		public GachaSeriesMstRecord gachaSeriesMstRecord;

		public GachaSeriesMstModel(GachaSeriesMstRecord gachaSeriesMstRecord)
		{
			this.gachaSeriesMstRecord = gachaSeriesMstRecord;
		}

		public int GetId()
		{
			return gachaSeriesMstRecord.gachaSeriesMstId;
		}

		public override int GetHashCode()
		{
			return gachaSeriesMstRecord.gachaSeriesMstId;
		}

		public override bool Equals(object obj)
		{
			return obj is GachaSeriesMstModel && Equals((GachaSeriesMstModel) obj);
		}

		public bool Equals(GachaSeriesMstModel model)
		{
			return gachaSeriesMstRecord.gachaSeriesMstId == model.gachaSeriesMstRecord.gachaSeriesMstId;
		}

		public bool IsAlways()
		{
			return gachaSeriesMstRecord.isAlways;
		}

		public string AnnonceUrl()
		{
			return gachaSeriesMstRecord.announceUrl;
		}
	}
}
