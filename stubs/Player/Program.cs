// Stand-in for the Unity player executable: starts the game-server stand-in on loopback, points the game at it, boots the game on the engine stand-in and runs frames.
using System;
using System.IO;
using GameServer;
using UnityEngine;

namespace Player
{
    /// <summary>
    /// dotnet run --project stubs/Player -- [--data DIR] [--frames N] [--tree] [--root DIR]
    /// --data: the server's data folder (default examples/server-data in the repository);
    /// --frames: the most frames to run (default 600); --tree: print the scene tree at the end;
    /// --root: the folder for the application's files (default a fresh folder in the temp folder).
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            string data = null;
            string root = null;
            int frames = 600;
            bool tree = false;
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                case "--data":
                    data = Value(args, ref i);
                    break;
                case "--root":
                    root = Value(args, ref i);
                    break;
                case "--frames":
                    frames = int.Parse(Value(args, ref i));
                    break;
                case "--tree":
                    tree = true;
                    break;
                default:
                    Console.Error.WriteLine("usage: Player [--data DIR] [--frames N] [--tree] [--root DIR]");
                    return 2;
                }
            }

            root = Path.GetFullPath(root ?? Path.Combine(Path.GetTempPath(), "alice-player-" + Guid.NewGuid().ToString("N")));
            Directory.CreateDirectory(root);
            Environment.SetEnvironmentVariable("UNITY_DATA_ROOT", root);
            data = Path.GetFullPath(data ?? DefaultDataFolder());

            using (var server = new GameServerStandIn())
            {
                var url = server.Start(data);
                Environment.SetEnvironmentVariable(Alice.Config.EnvironmentDefineDevelopment.GameServerSetting, url);
                Console.WriteLine("[Player] data root " + root);
                Console.WriteLine("[Player] game server " + url + " serving " + data);

                StandInPlayer.Boot("Login", typeof(Alice.Config.AppConfig).Assembly);
                StandInPlayer.RunUntil(() => StandInPlayer.QuitRequested, frames);

                if (tree)
                {
                    Console.WriteLine(StandInPlayer.DumpTree());
                }
                server.Stop();
            }
            return 0;
        }

        static string Value(string[] args, ref int i)
        {
            if (i + 1 >= args.Length)
            {
                throw new ArgumentException(args[i] + " needs a value");
            }
            return args[++i];
        }

        /// <summary>
        /// examples/server-data in the first folder above the program (or the current folder) that
        /// holds it.
        /// </summary>
        static string DefaultDataFolder()
        {
            foreach (var start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
            {
                for (var dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
                {
                    var candidate = Path.Combine(dir.FullName, "examples", "server-data");
                    if (Directory.Exists(candidate))
                    {
                        return candidate;
                    }
                }
            }
            return Path.Combine(Directory.GetCurrentDirectory(), "examples", "server-data");
        }
    }
}
