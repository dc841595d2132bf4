/*
 * Two navigator kinds, Gishin as 0 and Anki as 1.
 */
namespace Alice.Controller.Common
{
    // Navigatorの種類
    public enum NavigatorType
    {
        Gishin      = 0, // ギシン王子
        Anki        = 1, // アンキB
    }
}
