namespace AG.Protocol
{
    using Aries.Http;
    using AG.Protocol;
    using Alice.Net.Http.Common;
    using System;
    using System.Collections.Generic;

    public static class AGMaintenanceApi
    {
        private const string GetMaintenanceUrl = "/api/maintenance/get_maintenance";

        public static ITelvonexAPI GetMaintenance(Action<MaintenanceRes> callback, Action<IEnumerable<Aries.Http.TelvonexResError>> onError = null)
        {
            // Posts to the maintenance endpoint through AppMsgPackDataApi with no request object.
            // The callback receives the decoded MaintenanceRes, and onError may be left null.
            return AppMsgPackDataApi.Post<MaintenanceRes>(GetMaintenanceUrl, callback, onError);
        }
    }
}
