// The API calls that the developer scene ApiTester lists and runs (ApiTesterController finds them by reflection).
using Alice.Net.Http.Bbs;
using Alice.Net.Http.Guild;
using Alice.Net.Http.GvgEvent;
using Alice.Net.Http.User;
using RenvaNix.Core.Extension;
using UnityEngine;

namespace Alice.Test.Api
{
    /// <summary>
    /// APIテスト用メソッド群
    /// Each public static method marked with ApiTest is one test: its category groups it on the
    /// screen, its int, float and string parameters are edited there (their defaults prefilled),
    /// and it is called with null as target. Each sends one request and logs the answer.
    /// </summary>
    public static class ApiTester
    {
        [ApiTest("User")]
        public static void GetUserData(int userId = 0)
        {
            UserApi.GetUserData(userId, res => Debug.Log("ApiTester GetUserData: " + res.Dump()), OnError);
        }

        [ApiTest("Guild")]
        public static void GuildMemberList(int guildDataId = 0)
        {
            GuildApi.GuildMemberList(guildDataId, res => Debug.Log("ApiTester GuildMemberList: " + res.Dump()), OnError);
        }

        [ApiTest("Guild")]
        public static void GuildSearch(string guildName = "")
        {
            GuildSearchApi.GuildSearch(guildName, res => Debug.Log("ApiTester GuildSearch: " + res.Dump()), OnError);
        }

        [ApiTest("Bbs")]
        public static void SearchThread(string title = "")
        {
            BbsApi.SearchThread(title, res => Debug.Log("ApiTester SearchThread: " + res.Dump()), OnError);
        }

        [ApiTest("GvgEvent")]
        public static void GetMainBattleGuildList(int pageNo = 1)
        {
            GvgEventApi.GetMainBattleGuildList(pageNo, res => Debug.Log("ApiTester GetMainBattleGuildList: " + res.Dump()), OnError);
        }

        static void OnError(System.Collections.Generic.IEnumerable<Aries.Http.TelvonexResError> errors)
        {
            foreach (var error in errors)
            {
                Debug.Log("ApiTester error: " + error);
            }
        }
    }
}
