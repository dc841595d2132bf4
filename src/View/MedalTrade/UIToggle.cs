namespace Alice.View.MedalTrade
{
    /// <summary>
    /// Saved state of a filter toggle (the PlayerPrefs value): 1 is active, 0 inactive.
    /// </summary>
    public static class UIToggle
    {
        public enum Toggle
        {
            Inactive = 0,
            Active = 1,
        }
    }
}
