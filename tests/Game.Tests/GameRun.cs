using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Loader;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>
    /// Runs the game as the host does, each run in its own load context so that the game's static
    /// state starts fresh, with its own copy of StreamingAssets and its own persistent folder.
    /// </summary>
    public sealed class GameRun : IDisposable
    {
        public readonly string Assets;
        public readonly string Data;
        readonly string dir;

        public GameRun()
        {
            dir = Path.Combine(Path.GetTempPath(), "gametest-" + Guid.NewGuid().ToString("N"));
            Assets = Path.Combine(dir, "StreamingAssets");
            Data = Path.Combine(dir, "persistent");
            CopyFolder(Path.Combine(ProjectRoot(), "StreamingAssets"), Assets);
            Directory.CreateDirectory(Data);
        }

        /// <summary>
        /// The project's root: two folders above this source file.
        /// </summary>
        public static string ProjectRoot([CallerFilePath] string source = "")
        {
            return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(source), "..", ".."));
        }

        static void CopyFolder(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            foreach (string sub in Directory.GetDirectories(from))
                CopyFolder(sub, Path.Combine(to, Path.GetFileName(sub)));
        }

        /// <summary>
        /// A loopback port no one listens on now.
        /// </summary>
        public static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// A run's commands from the steps in order: a string is one command, any other step a
        /// sequence of them (a Send, a WaitFor, a script of its own).
        /// </summary>
        public static IEnumerable<string> Steps(params object[] steps)
        {
            foreach (object step in steps)
            {
                if (step is string line)
                    yield return line;
                else
                    foreach (string command in (IEnumerable<string>)step)
                        yield return command;
            }
        }

        /// <summary>
        /// What the game printed from the last run of the command on.
        /// </summary>
        public static string Shown(string output, string command)
        {
            int at = output.LastIndexOf("> " + command + "\n", StringComparison.Ordinal);
            Assert.True(at >= 0, "no command " + command);
            return output.Substring(at);
        }

        /// <summary>
        /// The first printed line of the object of that name, trimmed; null when there is none.
        /// </summary>
        public static string Part(string shown, string name)
        {
            foreach (string line in shown.Split('\n'))
            {
                if (line.TrimStart().StartsWith(name + " ") || line.Trim() == name)
                    return line.Trim();
            }
            return null;
        }

        /// <summary>
        /// Replaces text in one of this run's StreamingAssets files.
        /// </summary>
        public void Edit(string file, string from, string to)
        {
            string path = Path.Combine(Assets, file);
            string text = File.ReadAllText(path);
            Assert.Contains(from, text);
            File.WriteAllText(path, text.Replace(from, to));
        }

        /// <summary>
        /// Points this run's BaseConfig and app config at the given web port.
        /// </summary>
        public void UseWebPort(int port)
        {
            Edit("BaseConfig.unity3d", "127.0.0.1:8090", "127.0.0.1:" + port);
            Edit("AppConfig.xml", "127.0.0.1:8090", "127.0.0.1:" + port);
        }

        /// <summary>
        /// Starts the game in a fresh load context, runs the host commands and returns all it printed.
        /// </summary>
        public string Play(params string[] commands)
        {
            return Play((IEnumerable<string>)commands);
        }

        /// <summary>
        /// As Play, with the commands taken one at a time, so the test can act between them.
        /// </summary>
        public string Play(IEnumerable<string> commands)
        {
            Context context = new Context(AppContext.BaseDirectory);
            try
            {
                Assembly host = context.LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, "UnityHost.dll"));
                MethodInfo run = host.GetType("UnityHost.Host").GetMethod("Run");
                return (string)run.Invoke(null, new object[] { Assets, Data, commands });
            }
            finally
            {
                context.Unload();
            }
        }

        public void Dispose()
        {
            try
            {
                Directory.Delete(dir, true);
            }
            catch (IOException)
            {
            }
        }

        sealed class Context : AssemblyLoadContext
        {
            readonly string dir;

            public Context(string dir) : base(isCollectible: true)
            {
                this.dir = dir;
            }

            protected override Assembly Load(AssemblyName name)
            {
                string path = Path.Combine(dir, name.Name + ".dll");
                return File.Exists(path) ? LoadFromAssemblyPath(path) : null;
            }
        }
    }
}
