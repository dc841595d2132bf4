/*
 * Quest campaign kinds, numbered one to six.
 */
namespace Alice.Model.QuestBattle
{
    public enum QuestCampaign
    {
        StaminaLow = 1,

        DropRateUp = 2,

        DropNumUp = 3,

        ExpNumUp = 4,

        GoldNumUp = 5,

        EnemyRateUp = 6
    }
}
