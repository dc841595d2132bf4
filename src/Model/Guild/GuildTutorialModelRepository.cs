using System;
using System.Collections.Generic;
using Alice.Model.Tutorial;
using Alice.Net.Http.Tutorial;
using Aries.Common;
using Aries.Http;

namespace Alice.Model.Guild
{
    /// <summary>
    /// Fetches the user's mini tutorial state from the server for the guild screens and hands it
    /// on as a model read from the local tables.
    /// </summary>
    public class GuildTutorialModelRepository : AriesSingleton<GuildTutorialModelRepository>
    {
        public void GetMiniTutorialModel(Action<MiniTutorialModel> callback, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            MiniTutorialApi.GetUserMiniTutorialData((MiniTutorialApi.GetUserMiniTutorialDataRes res) =>
            {
                callback(AriesSingleton<UserMiniTutorialDataModelRepository>.Instance.GetMiniTutorialModel());
            }, onError);
        }
    }
}
