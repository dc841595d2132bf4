using System;
using UnityEngine;

namespace Aries.DebugUtilities
{
    /// <summary>
    /// The host chosen in the debug host selector, kept in PlayerPrefs; until one is chosen (or
    /// after ResetHost) Domain is the default domain given at construction. UUID identifies this
    /// device to the host selector and is kept until RenewUUID.
    /// </summary>
    public class HostSelectorConfigDefault : IHostSelectorConfig
    {
        private const string DomainKey = "HostSelector.Domain";
        private const string UUIDKey = "HostSelector.UUID";

        private readonly string defaultDomain;

        public HostSelectorConfigDefault(string defaultDomain)
        {
            this.defaultDomain = defaultDomain;
        }

        public string Domain
        {
            get { return PlayerPrefs.GetString(DomainKey, defaultDomain); }
            set
            {
                PlayerPrefs.SetString(DomainKey, value);
                PlayerPrefs.Save();
            }
        }

        public string UUID
        {
            get
            {
                if (!PlayerPrefs.HasKey(UUIDKey))
                {
                    RenewUUID();
                }
                return PlayerPrefs.GetString(UUIDKey);
            }
        }

        public void ResetHost()
        {
            PlayerPrefs.DeleteKey(DomainKey);
            PlayerPrefs.Save();
        }

        public void RenewUUID()
        {
            PlayerPrefs.SetString(UUIDKey, Guid.NewGuid().ToString());
            PlayerPrefs.Save();
        }
    }
}
