/*
 * Wraps one serif master model in a public field and adds no behaviour.
 */
namespace Alice.Model.Gacha
{
	public class GachaSerifModel
	{
		public GachaSerifMstModel gachaSerifMstModel;

		public GachaSerifModel(GachaSerifMstModel gachaSerifMstModel)
		{
			this.gachaSerifMstModel = gachaSerifMstModel;
		}
	}
}
