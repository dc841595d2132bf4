/*
 * Wraps a gacha special reward master record. Id, hash code and equality are all taken from
 * gachaSpecialRewardMstId, so models over distinct records with the same id are treated as one in
 * hashed collections.
 */
using Alice.Data.Mst;

namespace Alice.Model.Gacha
{
	public class GachaSpecialRewardMstModel
	{
		public GachaSpecialRewardMstRecord gachaSpecialRewardMstRecord;

		public GachaSpecialRewardMstModel(GachaSpecialRewardMstRecord gachaSpecialRewardMstRecord)
		{
			this.gachaSpecialRewardMstRecord = gachaSpecialRewardMstRecord;
		}

		public int GetId()
		{
			return gachaSpecialRewardMstRecord.gachaSpecialRewardMstId;
		}

		public override int GetHashCode()
		{
			return gachaSpecialRewardMstRecord.gachaSpecialRewardMstId;
		}

		public override bool Equals(object obj)
		{
			return obj is GachaSpecialRewardMstModel && Equals((GachaSpecialRewardMstModel) obj);
		}

		public bool Equals(GachaSpecialRewardMstModel model)
		{
			return gachaSpecialRewardMstRecord.gachaSpecialRewardMstId ==
			       model.gachaSpecialRewardMstRecord.gachaSpecialRewardMstId;
		}
	}
}
