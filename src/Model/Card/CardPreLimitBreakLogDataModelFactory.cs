/*
 * Singleton factory whose Create wraps a CardPreLimitBreakLogDataRecord in a new
 * CardPreLimitBreakLogDataModel on every call, with no caching.
 */
namespace Alice.Model.Card
{
	public class CardPreLimitBreakLogDataModelFactory : Aries.Common.AriesSingleton<CardPreLimitBreakLogDataModelFactory>
	{
		public CardPreLimitBreakLogDataModel Create(Alice.Data.Card.CardPreLimitBreakLogDataRecord cardPreLimitBreakLogDataRecord)
		{
			return new CardPreLimitBreakLogDataModel(cardPreLimitBreakLogDataRecord);
		}
	}
}
