/*
 * A login screen button that, through BaseButton, passes its click to the maintenance handler's
 * OnMaintenanceAnnounceButtonClick callback.
 */
using Alice.EventHandler.Maintenance;
using Alice.View.Common;

namespace Alice.View.Login
{
    public class MaintenanceAnnounceButton : BaseButton<IMaintenanceAnnounceEventHandler>
    {
        public override void Execute(IMaintenanceAnnounceEventHandler controller)
        {
            controller.OnMaintenanceAnnounceButtonClick();
        }
    }
}
