namespace Alice.View.Shop
{
    /// <summary>
    /// Badge shown on a shop menu button (shopIcon.isIconLabel): none, new or limited.
    /// </summary>
    public enum NhMstMenuDroppedItemResourceIconType
    {
        None = 0,
        NewIcon = 1,
        LimitedIcon = 2,
    }
}
