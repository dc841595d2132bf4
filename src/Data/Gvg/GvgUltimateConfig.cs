/*
 * Persists the ultimate battle's start and end times as one stored value.
 */
namespace Alice.Data.Gvg
{
    [System.Serializable]
    public class GvgUltimateConfig : RenvaNix.Core.Local.StoredValueBase
    {
        public System.DateTime ultimateBattleStartTime;
        public System.DateTime ultimateBattleEndTime;
    }
}
