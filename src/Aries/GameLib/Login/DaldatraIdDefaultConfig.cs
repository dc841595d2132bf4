namespace Aries.GameLib.Login
{
    /// <summary>
    /// The default preference key under which the xid is kept on the device.
    /// </summary>
    public class DaldatraIdDefaultConfig : IDaldatraIdConfig
    {
        public virtual string GetAndroidPreferenceKey()
        {
            return "daldatra_id";
        }
    }
}
