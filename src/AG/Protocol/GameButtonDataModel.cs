/*
 * GetOpenStateById looks up the cached GameButtonDataRecord whose gameButtonMstId equals the
 * enum's integer value and reports the button open when its status is non-zero. An empty or absent
 * table, or no matching record, also counts as open.
 */
namespace AG.Protocol
{
    using System;
    using Aries.Common;
    using RenvaNix.Core.Local;

    public class GameButtonDataModel: AriesSingleton<GameButtonDataModel>
    {
        public GameButtonDataModel(){}

        public bool GetOpenStateById(GameButtonType type)
        {
            var list = AriesSingleton<Rdb>.Instance.GetDataSync<GameButtonDataRecord>();
            if(list == null || list.Count <= 0)
            {
                return true;
            }

            var record = list.Find( _record => _record.gameButtonMstId == (int)type);

            if(record == null)
            {
                return true;
            }
            else
            {
                return record.status != 0;
            }
        }
    }
}
