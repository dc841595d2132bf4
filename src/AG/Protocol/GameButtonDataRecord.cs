/*
 * A serializable local-database row for one game button: its master id, a name, and a status that
 * GameButtonDataModel reads as open when non-zero.
 */
namespace AG.Protocol
{
    using System;
    using RenvaNix.Core.Local;

    [System.Serializable]
    public class GameButtonDataRecord : CachedRecordBase
    {
        public GameButtonDataRecord() {}

        public int gameButtonMstId
        {
            get; set;
        }

        public string name
        {
            get; set;
        }

        public int status
        {
            get; set;
        }
    }
}
