using System;
using System.Collections.Generic;
using Alice.Net.Http.Guild;
using Aries.Common;
using Aries.Http;

namespace Alice.Model.Guild
{
    /// <summary>
    /// Fetches the player's own guild from the server and hands it on as a model once the local
    /// guild tables hold the response.
    /// </summary>
    public class GuildOwnModelRepository : AriesSingleton<GuildOwnModelRepository>
    {
        public void GetGuildOwnModel(Action<GuildModel> callback, Action<IEnumerable<TelvonexResError>> onError = null, bool isSetKvs = false)
        {
            // GetGuildData stores the response through GuildModelRepository before this runs.
            GuildApi.GetGuildData((GuildDataRes res) =>
            {
                callback(AriesSingleton<GuildModelRepository>.Instance.GetOwn());
            }, onError, isSetKvs);
        }
    }
}
