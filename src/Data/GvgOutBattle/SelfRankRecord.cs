/*
 * Own ranking across seven categories. SelfRankRecord holds one SelfRankDetail, made of rank,
 * point and total, per category. SelfRankAliceRecord flattens a single category into a type and
 * name with the same three values.
 */
namespace Alice.Data.GvgOutBattle
{
    public class SelfRankRecord
    {
        public SelfRankDetail guildPoint;
        public SelfRankDetail comboCount;
        public SelfRankDetail hpRecover;
        public SelfRankDetail buffAttack;
        public SelfRankDetail buffDefence;
        public SelfRankDetail debuffAttack;
        public SelfRankDetail debuffDefence;
    }

    public class SelfRankAliceRecord
    {
        public int type;
        public string typeName;
        public int rank;
        public int point;
        public int total;
    }

    public class SelfRankDetail
    {
        public int rank;
        public int point;
        public int total;
    }
}
