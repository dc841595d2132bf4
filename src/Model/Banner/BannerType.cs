/*
 * Banner kinds numbered one to nine, each value set explicitly.
 */
namespace Alice.Model.Banner
{
    public enum BannerType
    {
        Quest = 1,
        GvgEvent = 2,
        Campaign = 3,
        Mission = 4,
        Gacha = 5,
        Medal = 6,
        Notice = 7,
        Http = 8,
        GuildBoxGacha = 9,
    }
 }
