/*
 * Event entry state: zero for not entered, one for entered.
 */
namespace Alice.Model.GvgEvent
{
    public enum GvgEventEntryStatus
    {
        NotEntry = 0,               // 未開催
        Entried = 1,                // 開催中
    }
}
