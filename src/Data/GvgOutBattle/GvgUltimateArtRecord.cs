/*
 * Usage counts of one art for guild A and for guild B.
 */
namespace Alice.Data.GvgOutBattle
{
    public class GvgUltimateArtRecord
    {
        public int artMstId;
        public int ultimateArtMethodMstId;
        public int guildACount;
        public int guildBCount;
    }
}
