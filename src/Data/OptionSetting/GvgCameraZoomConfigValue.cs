/*
 * Stored setting whose isZoom flag is true for a new instance.
 */
using Aries.Common;
using System;
using RenvaNix.Core.Local;

namespace Alice.Data.OptionSetting
{
    [Serializable, Dump]
    public class GvgCameraZoomConfigValue : StoredValueBase
    {
        public bool isZoom = true;
    }
}
