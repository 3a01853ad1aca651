// Stands in for the game server: the console start of the stand-in (see GameServer.cs).
//     dotnet run --project stubs/GameServer
// Settings (environment): GAME_SERVER_PORT (default 7000, the port of res/server/ServerList.txt),
// GAME_SERVER_DATA (a folder: accounts and roles are kept in its accounts.json; unset: memory only).
// It listens on 127.0.0.1 only, until Ctrl+C.
using System;
using System.Threading;

namespace GameServerStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            ServerSettings settings = ServerSettings.FromEnvironment();
            using (GameServer server = new GameServer(settings))
            {
                server.Start();
                Console.WriteLine("GameServer: listening on 127.0.0.1:" + server.Port
                    + (settings.DataFolder != null ? ", data in " + settings.DataFolder : ", data in memory"));
                ManualResetEvent stop = new ManualResetEvent(false);
                Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
                stop.WaitOne();
            }
            return 0;
        }
    }
}
