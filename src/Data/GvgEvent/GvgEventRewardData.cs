/*
 * One reward: its object type, object id and quantity.
 */
namespace Alice.Data.GvgEvent
{
/// <summary>
/// 報酬のアイテム、キャラのIDと数量が入る
/// </summary>
public class GvgEventRewardData
    {
        public int objectType;
        public int objectId;
        public int num;
    }
}
