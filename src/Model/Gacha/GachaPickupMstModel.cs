/*
 * Wraps a gacha pickup master record. Its id, hash code and equality all come from
 * gachaPickupMstId, so models over separate records with the same id compare equal.
 */
using Alice.Data.Mst;

namespace Alice.Model.Gacha
{
	public class GachaPickupMstModel : IGachaModel
	{
		public GachaPickupMstRecord gachaPickupMstRecord;

		public GachaPickupMstModel(GachaPickupMstRecord gachaPickupMstRecord)
		{
			this.gachaPickupMstRecord = gachaPickupMstRecord;
		}

		public int GetId()
		{
			return gachaPickupMstRecord.gachaPickupMstId;
		}

		public override int GetHashCode()
		{
			return gachaPickupMstRecord.gachaPickupMstId;
		}

		public override bool Equals(object obj)
		{
			return obj is GachaPickupMstModel && Equals((GachaPickupMstModel) obj);
		}

		public bool Equals(GachaPickupMstModel model)
		{
			return gachaPickupMstRecord.gachaPickupMstId == model.gachaPickupMstRecord.gachaPickupMstId;
		}

		/// <summary>
		/// Members start at 1, so Nightmare is implicitly 2 and a stored 0 matches no member.
		/// </summary>
		public enum GachaPickupObjectType
		{
			Weapon = 1,
			Nightmare
		}
	}
}
