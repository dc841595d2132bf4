/*
 * Declares a BaseButton bound to IGachaEventHandler with no members of its own, so all of its
 * behavior comes from the base class.
 */
namespace Alice.View.Gacha
{
    using Aries.Common;
    using Alice.EventHandler;
    using Alice.Manager.Common;
    using Alice.View.Common;
    using Alice.EventHandler.Gacha;
    using UnityEngine;
    using RenvaNix.Config;
    using RenvaNix.Manager.Sound;

    public class GachaResultJobGetConfirmButton : BaseButton<IGachaEventHandler>
    {
    }
}
