namespace Aries.Purchase
{
    /// <summary>
    /// A product's campaign mode as the payment library reports it (Product.getCampaignMode).
    /// Same numbers as GameLibCampaignMode.
    /// </summary>
    public enum GameLibProductCampaignMode
    {
        NONE = 0,
        INCREASE = 2,
        PRICEDOWN = 4,
        INCREASE_LIMITED = 5,
        PRICE_DOWN_LIMITED = 6,
    }

    /// <summary>
    /// Product.getConsumable: LIMITED products can be bought a limited number of times. ZERO is the
    /// limited count of a product not bought yet.
    /// </summary>
    public enum GameLibProductConsumable
    {
        ZERO = 0,
        LIMITED = 1,
    }
}
