// Stand-in for the game's servers: `dotnet run --project stubs/GameServer [--assets DIR]`.
// The web part serves StreamingAssets on the port of BaseConfig's app-config URL.
using System;
using System.IO;

namespace GameServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string assets = args.Length > 1 && args[0] == "--assets" ? Path.GetFullPath(args[1]) : FindAssets();
            XMLBaseConfig baseConfig = MyXML.LoadXml<XMLBaseConfig>(Path.Combine(assets, "BaseConfig.unity3d"), true);
            string appConfigUrl = null;
            foreach (BaseInfo info in baseConfig.baseList)
            {
                if (info.ConfigID == baseConfig.ConfigID)
                    appConfigUrl = info.AppConfigUrl;
            }
            int webPort = new Uri(appConfigUrl).Port;
            using (new WebServer(assets, webPort, Console.WriteLine))
            {
                Console.WriteLine("web server on http://127.0.0.1:" + webPort + "/ serving " + assets);
                string line;
                while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
                {
                }
                // With no console left to read, the server runs on until it is stopped.
                if (line == null)
                    System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            }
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
