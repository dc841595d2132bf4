/*
 * One MVP ranking category, given by type and name, with its detail rows.
 */
namespace Alice.Data.GvgOutBattle
{
    public class GvgMvpRankAliceRecord
    {
        public int type;
        public string typeName;
        public GvgMvpRankDetail[] gvgMvpRankDetailList;
    }
}
