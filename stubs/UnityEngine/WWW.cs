// Stand-in for Unity's engine: UnityEngine.WWW and WWWForm.
// The request is done at once, in the constructor, so a run repeats exactly: file:// URLs and plain
// paths read the file (a folder is an asset bundle, see AssetBundle.cs; one under StreamingAssets that
// the data does not hold is an empty bundle, its assets blank placeholders); http(s):// URLs make a real
// HTTP request with a 10 s timeout. Afterwards isDone is true and progress 1.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
    public class WWW : IDisposable
    {
        private static readonly HttpClient http = new HttpClient(new HttpClientHandler { UseProxy = false })
        {
            Timeout = TimeSpan.FromSeconds(10)
        };

        private readonly string localPath;
        private readonly bool localFolder;
        private AssetBundle bundle;
        private bool bundleMade;
        private string textValue;

        public string url { get; private set; }
        public bool isDone => true;
        public float progress => 1f;
        public float uploadProgress => 1f;
        public byte[] bytes { get; private set; }
        public int bytesDownloaded => bytes == null ? 0 : bytes.Length;
        public string error { get; private set; }
        public Dictionary<string, string> responseHeaders { get; private set; } = new Dictionary<string, string>();

        public WWW(string url) : this(url, (byte[])null, null)
        {
        }

        public WWW(string url, WWWForm form) : this(url, form == null ? null : form.data, form == null ? null : form.headers)
        {
        }

        public WWW(string url, byte[] postData) : this(url, postData, null)
        {
        }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            if (url != null && (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase)))
            {
                Request(url, postData, headers);
                return;
            }
            localPath = ToLocalPath(url);
            try
            {
                if (Directory.Exists(localPath) || (!File.Exists(localPath) && IsStreamingAsset(localPath)))
                {
                    localFolder = true;
                    bytes = new byte[0];
                }
                else if (File.Exists(localPath))
                {
                    bytes = File.ReadAllBytes(localPath);
                }
                else
                {
                    error = "Couldn't open file " + localPath;
                }
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }

        private static bool IsStreamingAsset(string path)
        {
            string root = Path.GetFullPath(Application.streamingAssetsPath) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(root, StringComparison.Ordinal);
        }

        private static string ToLocalPath(string url)
        {
            if (url == null)
                return "";
            if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
                return Uri.UnescapeDataString(url.Substring("file://".Length));
            return url;
        }

        private void Request(string target, byte[] postData, Dictionary<string, string> headers)
        {
            try
            {
                HttpRequestMessage request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, target);
                string contentType = "application/x-www-form-urlencoded";
                if (headers != null)
                {
                    foreach (KeyValuePair<string, string> h in headers)
                    {
                        if (string.Equals(h.Key, "Content-Type", StringComparison.OrdinalIgnoreCase))
                            contentType = h.Value;
                        else
                            request.Headers.TryAddWithoutValidation(h.Key, h.Value);
                    }
                }
                if (postData != null)
                {
                    request.Content = new ByteArrayContent(postData);
                    request.Content.Headers.TryAddWithoutValidation("Content-Type", contentType);
                }
                using (HttpResponseMessage response = http.Send(request))
                {
                    using (MemoryStream ms = new MemoryStream())
                    {
                        response.Content.ReadAsStream().CopyTo(ms);
                        bytes = ms.ToArray();
                    }
                    foreach (var h in response.Headers)
                        responseHeaders[h.Key.ToUpperInvariant()] = string.Join(",", h.Value);
                    foreach (var h in response.Content.Headers)
                        responseHeaders[h.Key.ToUpperInvariant()] = string.Join(",", h.Value);
                    int code = (int)response.StatusCode;
                    if (code < 200 || code > 299)
                        error = code + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                bytes = new byte[0];
                error = e.InnerException != null ? e.Message + " " + e.InnerException.Message : e.Message;
            }
        }

        public string text
        {
            get
            {
                if (textValue == null)
                {
                    byte[] b = bytes ?? new byte[0];
                    int start = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
                    textValue = Encoding.UTF8.GetString(b, start, b.Length - start);
                }
                return textValue;
            }
        }

        // A folder is a bundle of its files; a file is a bundle holding that one file; a downloaded
        // bundle holds no files (its assets are placeholders). Null after an error.
        public AssetBundle assetBundle
        {
            get
            {
                if (!bundleMade)
                {
                    bundleMade = true;
                    if (error == null)
                    {
                        if (localPath == null)
                            bundle = AssetBundle.Create(null, null, NameFromUrl(url));
                        else if (localFolder)
                            bundle = AssetBundle.Create(localPath, null, Path.GetFileName(localPath.TrimEnd('/', '\\')));
                        else
                            bundle = AssetBundle.Create(null, localPath, Path.GetFileName(localPath));
                    }
                }
                return bundle;
            }
        }

        private static string NameFromUrl(string u)
        {
            string path = u;
            int q = path.IndexOf('?');
            if (q >= 0)
                path = path.Substring(0, q);
            return path.Substring(path.TrimEnd('/').LastIndexOf('/') + 1).TrimEnd('/');
        }

        /// <summary>
        /// Does nothing here; Unity's WWW aborts any transfer and releases its resources.
        /// </summary>
        public void Dispose()
        {
        }
    }

    // Form fields, sent url-encoded as the POST body.
    public class WWWForm
    {
        private readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public Dictionary<string, string> headers
        {
            get { return new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } }; }
        }

        public byte[] data
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                foreach (KeyValuePair<string, string> f in fields)
                {
                    if (sb.Length > 0)
                        sb.Append('&');
                    sb.Append(Uri.EscapeDataString(f.Key)).Append('=').Append(Uri.EscapeDataString(f.Value ?? ""));
                }
                return Encoding.UTF8.GetBytes(sb.ToString());
            }
        }

        public void AddField(string fieldName, string value)
        {
            fields.Add(new KeyValuePair<string, string>(fieldName, value));
        }

        public void AddField(string fieldName, int i)
        {
            fields.Add(new KeyValuePair<string, string>(fieldName, i.ToString(System.Globalization.CultureInfo.InvariantCulture)));
        }
    }
}
