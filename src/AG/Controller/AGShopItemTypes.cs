namespace AG.Controller
{
    /// <summary>
    /// AGShopItemInfo.isIconLabel: the badge a product shows.
    /// </summary>
    public enum IconLabelType
    {
        None = 0,
        New = 1,
        Sale = 2,
    }

    /// <summary>
    /// AGShopItemInfo.isFreeCoin: whether the product adds free coins.
    /// </summary>
    public enum FreeCoinType
    {
        Off = 0,
        On = 1,
    }
}
