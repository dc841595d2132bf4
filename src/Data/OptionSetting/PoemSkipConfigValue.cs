/*
 * Stored setting with one isSkip flag, false by default.
 */
using Aries.Common;
using System;
using RenvaNix.Core.Local;

namespace Alice.Data.OptionSetting
{
    [Serializable, Dump]
    public class PoemSkipConfigValue : StoredValueBase
    {
        public bool isSkip;
    }
}
