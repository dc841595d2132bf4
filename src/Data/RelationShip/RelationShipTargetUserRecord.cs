/*
 * Pairs a target user's id with a message and a boolean result.
 */
using System;
using RenvaNix.Core.Local;

namespace Alice.Data.RelationShip
{
    [Serializable]
    public class RelationShipTargetUserRecord : RecordBase
    {
        public int targetUserId { get; set; }
        public string message { get; set; }
        public bool result { get; set; }
    }
}
