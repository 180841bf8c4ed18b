// Stand-in for the game's resource web server: serves the files of a folder (StreamingAssets:
// the app config, the update lists and the resource files they name) over http on 127.0.0.1.
using System;
using System.IO;
using System.Net;
using System.Threading;

namespace GameServer
{
    public class WebServer : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly string root;
        readonly Action<string> log;

        public WebServer(string root, int port, Action<string> log)
        {
            this.root = Path.GetFullPath(root);
            this.log = log;
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                string relative = Uri.UnescapeDataString(context.Request.Url.AbsolutePath).TrimStart('/');
                string path = Path.GetFullPath(Path.Combine(root, relative));
                HttpListenerResponse response = context.Response;
                if (path.StartsWith(root + Path.DirectorySeparatorChar) && File.Exists(path))
                {
                    byte[] bytes = File.ReadAllBytes(path);
                    response.StatusCode = 200;
                    response.ContentLength64 = bytes.Length;
                    response.OutputStream.Write(bytes, 0, bytes.Length);
                }
                else
                {
                    response.StatusCode = 404;
                }
                log("web GET /" + relative + " " + response.StatusCode);
                response.Close();
            }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
