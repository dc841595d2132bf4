
/*
 * Local table row keyed by artMstId, linking an art to a card and a guild-used flag.
 */
namespace Alice.Data.GvgBattle
{
    [System.Serializable]
    [MsgpackTypemap]
    [DumpAttribute]
    public class GvgBattleUserArtRecord : RenvaNix.Core.Local.RecordBase
    {
        [SQLite4Unity3d.PrimaryKey]
        public int artMstId { get; set; }
        public int cardMstId { get; set; }
        public bool isGuildAlreadyUsed { get; set; }
    }
}
