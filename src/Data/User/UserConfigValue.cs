/*
 * Stores two stamina recovery settings, staminaRecoverSec and staminaRecoverCoin, as a stored
 * value.
 */
using System;
using RenvaNix.Core.Extension;
using RenvaNix.Core.Local;

namespace Alice.Data.User
{
    [Serializable]
    public class UserConfigValue : StoredValueBase
    {
        public int staminaRecoverSec;
        public int staminaRecoverCoin;
    }
}
