/*
 * Pairs a pass number with a message and a boolean result.
 */
using System;
using RenvaNix.Core.Local;

namespace Alice.Data.RelationShip
{
    [Serializable]
    public class FriendPassRecord : RecordBase
    {
        public int passNumber { get; set; }
        public string message { get; set; }
        public bool result { get; set; }
    }
}
