/*
 * Job release confirm callback that receives the card master model and the gacha detail log
 * record.
 */
using Alice.Data.Gacha;
using Alice.Model.Card;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Common
{
    public interface IGachaJobReleaseEventHandler : IEventSystemHandler
    {
        void OnJobReleaseConfirmButtonClick(CardMstModel cardMstModel, GachaDetailLogRecord gachaRecord);
    }
}
