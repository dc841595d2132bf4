/*
 * Stores a checkSpecialPoint value together with the guild battle id it belongs to.
 */
using RenvaNix.Core.Local;

namespace Alice.Data.GvgBattle
{
    [System.Serializable]
    public class SpRecoveryValue : RenvaNix.Core.Local.StoredValueBase
    {
        public int gvgDataId;
        public int checkSpecialPoint;
    }
}
