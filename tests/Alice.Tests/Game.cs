using System;
using System.IO;
using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Alice.Tests
{
    /// <summary>
    /// Boots the game as the player does: the game-server stand-in on loopback, the setting that points
    /// the game at it, the engine stand-in running the game's start-up and its first scene. The game
    /// binds the server's address once per process, so one server serves the whole run and each test
    /// names its own data folder under data/.
    /// </summary>
    public static class Game
    {
        static GameServerStandIn server;
        static int firstRequest;

        public static GameServerStandIn Server
        {
            get
            {
                if (server == null)
                {
                    Environment.SetEnvironmentVariable("UNITY_DATA_ROOT", Path.Combine(Path.GetTempPath(), "alice-tests-" + Guid.NewGuid().ToString("N")));
                    server = new GameServerStandIn();
                    Environment.SetEnvironmentVariable(Alice.Config.EnvironmentDefineDevelopment.GameServerSetting, server.Start(Data("empty")));
                }
                return server;
            }
        }

        public static string Data(string name)
        {
            string path = Path.Combine(AppContext.BaseDirectory, "data", name);
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>Loads the scene from a fresh engine, with the server answering from data/{data}.</summary>
        public static void Boot(string scene, string data)
        {
            Server.DataFolder = Data(data);
            firstRequest = Server.Requests.Length;
            StandInPlayer.Reset();
            StandInPlayer.Boot(scene, typeof(Alice.Config.AppConfig).Assembly);
        }

        /// <summary>The paths of the API requests the server saw since the last boot.</summary>
        public static string[] Requests()
        {
            return Server.Requests.Skip(firstRequest).Select(r => r.Path).ToArray();
        }

        public static GameServerRequest Request(string path)
        {
            return Server.Requests.Skip(firstRequest).LastOrDefault(r => r.Path == path);
        }

        public static bool RunUntil(Func<bool> done, int frames = 600)
        {
            return StandInPlayer.RunUntil(done, frames);
        }

        public static T Find<T>() where T : UnityEngine.Object
        {
            return UnityEngine.Object.FindObjectOfType<T>();
        }
    }
}
