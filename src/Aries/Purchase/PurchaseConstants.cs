/*
 * Purchase-side enums with explicit values, some with gaps; for example, GameLibCampaignMode has
 * no 1 or 3.
 */
namespace Aries.Purchase
{
	public enum GameLibCampaignMode
    {
        CampaignNone = 0,
        CampaignIncrease = 2,
        CampaignBargain = 4,
        CampaignLimitedAmountUp = 5,
        CampaignLimitedPriceDown = 6
    }

    public enum GameLibProductSaleType
    {
        CampaignNone = 0,
        FirstLimited = 1,
        CountLimited = 2,
        Increase = 3,
        PriceDown = 4,
        IncreaseLimited = 5,
        PriceDownLimited = 6,
        Exception = 7
    }

    public enum GameLibProductType
    {
        General = 0,
        Ticket = 1,
    }

    /// <summary>
    /// Limited is 0, so a default-initialized value reads as Limited.
    /// </summary>
    public enum GameLibOrderLimitType
    {
        Limited = 0,
        NoLimited = 1,
    }

    public enum GameLibTicketAllowNextPurchaseType
    {
        Impossible = 0,
        Possible = 1,
    }

    /// <summary>
    /// Coin log types start at 1, so a default value of 0 matches no member.
    /// </summary>
    public enum GameLibCoinLogType
    {
        Consume = 1,
        Charge = 2,
        Free = 3
    }
}
