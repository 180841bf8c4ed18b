// Stand-in for the game's servers: `dotnet run --project stubs/GameServer [--assets DIR]
// [--servers FILE] [--accounts FILE]`. The web part serves StreamingAssets on the port of
// BaseConfig's app-config URL; the login and game servers are in Server. Commands are read from
// the console (help).
using System;
using System.IO;

namespace GameServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string assets = null;
            string servers = Path.Combine(AppContext.BaseDirectory, "servers.xml");
            string accountsFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "GameServer", "accounts.xml");
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--assets":
                        assets = Path.GetFullPath(args[i + 1]);
                        break;
                    case "--servers":
                        servers = Path.GetFullPath(args[i + 1]);
                        break;
                    case "--accounts":
                        accountsFile = Path.GetFullPath(args[i + 1]);
                        break;
                    default:
                        Console.Error.WriteLine("usage: GameServer [--assets DIR] [--servers FILE] [--accounts FILE]");
                        return 1;
                }
            }
            Server server = new Server(assets ?? FindAssets(), servers, accountsFile, Console.WriteLine);
            server.Start();
            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
                server.Command(line);
            // With no console left to read, the server runs on until it is stopped.
            if (line == null)
                System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            server.Stop();
            return 0;
        }

        static string FindAssets()
        {
            foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
            {
                for (DirectoryInfo dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
                {
                    string assets = Path.Combine(dir.FullName, "StreamingAssets");
                    if (Directory.Exists(assets))
                        return assets;
                }
            }
            return Path.GetFullPath("StreamingAssets");
        }
    }
}
