namespace Aries.GameLib.Login
{
    /// <summary>
    /// Returns the preference key name.
    /// </summary>
    public interface IDaldatraIdConfig
    {
        // This key name is used for managing xid locally.
        string GetAndroidPreferenceKey();
    }
}
