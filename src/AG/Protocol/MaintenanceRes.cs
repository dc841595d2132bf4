/*
 * MsgPack-mapped maintenance response, adding nothing to AppResBase.
 */
namespace AG.Protocol
{
    using Alice.Net.Http.Common;

    [MsgpackTypemap]
    public class MaintenanceRes : AppResBase
    {
        public MaintenanceRes() :base(){}
    }
}
