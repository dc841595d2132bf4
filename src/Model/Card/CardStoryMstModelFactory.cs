/*
 * Singleton factory that builds a new CardStoryMstModel around each given record, with no caching.
 */
namespace Alice.Model.Card
{
	public class CardStoryMstModelFactory : Aries.Common.AriesSingleton<CardStoryMstModelFactory>
	{
		public CardStoryMstModel Create(Alice.Data.Mst.CardStoryMstRecord cardStoryMstRecord)
        {
			return new CardStoryMstModel(cardStoryMstRecord);
        }
	}
}
