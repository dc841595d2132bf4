/*
 * Singleton that wraps a CardMstRecord in a new CardMstModel.
 */
using Alice.Data.Mst;

namespace Alice.Model.Card
{
    public class CardMstModelFactory : Aries.Common.AriesSingleton<CardMstModelFactory>
    {
        public CardMstModel Create( CardMstRecord cardMstRecord)
        {
            return new CardMstModel( cardMstRecord );
        }
    }
}
