// Stand-in for the Unity player executable: starts the game-server stand-in on loopback, points the game at it, boots the game on the engine stand-in and runs frames.
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Alice.Controller.Login;
using GameServer;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    /// <summary>
    /// dotnet run --project stubs/Player -- [--data DIR] [--state NAME] [--login ID] [--frames N] [--tree] [--root DIR]
    /// --data: the server's data folder (default examples/server-data in the repository);
    /// --state: the state the scene's animator reaches once the scene has started (its states hold a ControllerFsm);
    /// --login: the account id typed into the title's account field, whose login button is pressed once it works;
    /// --frames: the most frames to run (default 600); --tree: print the scene tree at the end;
    /// --root: the folder for the application's files (default a fresh folder in the temp folder).
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            string data = null;
            string root = null;
            string state = null;
            string account = null;
            int frames = 600;
            bool tree = false;
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                case "--data":
                    data = Value(args, ref i);
                    break;
                case "--state":
                    state = Value(args, ref i);
                    break;
                case "--login":
                    account = Value(args, ref i);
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
                    Console.Error.WriteLine("usage: Player [--data DIR] [--state NAME] [--login ID] [--frames N] [--tree] [--root DIR]");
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
                // A frame takes its step of real time, as in the engine at 30 frames a second, so that work the
                // game hands to other threads (its database tasks) ends within as many frames as on a phone.
                var clock = Stopwatch.StartNew();
                for (int i = 0; i < frames && !StandInPlayer.QuitRequested; i++)
                {
                    // Once the scene has loaded and run its first frame, its animator reaches the named state.
                    if (i == 1 && state != null)
                    {
                        StandInPlayer.EnterState<Alice.Controller.Common.ControllerFsm>(Alice.Controller.Common.BaseController.Instance, state);
                    }
                    // The login button does nothing until the maintenance check has passed.
                    if (account != null && LoginMenuController.checkedMaintenance)
                    {
                        var login = UnityEngine.Object.FindObjectOfType<LoginMenuController>();
                        login.transform.Find("accountInput").GetComponent<InputField>().text = account;
                        login.OnClickLoginBth();
                        account = null;
                    }
                    StandInPlayer.Frame();
                    var ahead = (i + 1) * (double)Time.Step * 1000 - clock.ElapsedMilliseconds;
                    if (ahead > 0)
                    {
                        Thread.Sleep((int)ahead);
                    }
                }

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
