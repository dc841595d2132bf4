/*
 * Declares the single maintenance announcement button callback, which can be reached through
 * Unity's event system.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Maintenance
{
    public interface IMaintenanceAnnounceEventHandler: IEventSystemHandler
    {
        /// <summary>
        /// お知らせボタンクリックした時のイベント
        /// </summary>
        void OnMaintenanceAnnounceButtonClick();
    }
}
