// Stand-in for the Unity player's start: `dotnet run --project stubs/UnityHost [--assets DIR] [--data DIR]`
// then typed commands on standard input (see Host.cs).
using System;
using System.IO;

namespace UnityHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string root = FindProjectRoot();
            string assets = Path.Combine(root, "StreamingAssets");
            string data = Path.Combine(root, "persistent");
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--assets")
                    assets = Path.GetFullPath(args[i + 1]);
                else if (args[i] == "--data")
                    data = Path.GetFullPath(args[i + 1]);
            }
            Host host = new Host(assets, data, Console.Out);
            host.Start();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (!host.Execute(line))
                    break;
            }
            return 0;
        }

        /// <summary>
        /// The nearest folder above the working folder, or above this program, that holds StreamingAssets.
        /// </summary>
        static string FindProjectRoot()
        {
            foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
            {
                for (DirectoryInfo dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
                {
                    if (Directory.Exists(Path.Combine(dir.FullName, "StreamingAssets")))
                        return dir.FullName;
                }
            }
            return Directory.GetCurrentDirectory();
        }
    }
}
