// Stand-in helper for Unity's networking (see README): where a URL the app names really goes.
using System;
using System.IO;

namespace UnityEngine.Networking
{
    // When FENVALIX_SERVER is set (e.g. http://127.0.0.1:5080), every http(s) and ws(s) request for
    // a host other than this machine goes to that base URL instead (a socket as ws://), with its
    // path and query kept: nothing leaves 127.0.0.1, and a host the backend does not serve gets its
    // 404 there. file:// URLs and Android's jar:file://<dataPath>!/assets/<file>
    // (= <dataPath>/StreamingAssets/<file>) are read from disk.
    public static class StandInHosts
    {
        public static string Map(string url)
        {
            string server = Environment.GetEnvironmentVariable("FENVALIX_SERVER");
            if (string.IsNullOrEmpty(server) || string.IsNullOrEmpty(url)) return url;
            Uri uri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri) || uri.IsLoopback) return url;
            bool socket = uri.Scheme == Uri.UriSchemeWs || uri.Scheme == Uri.UriSchemeWss;
            if (!socket && uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps) return url;
            server = server.TrimEnd('/');
            return (socket ? "ws" + server.Substring("http".Length) : server) + uri.PathAndQuery;
        }

        // The file a file:// or jar:file:// URL names, or null for any other URL.
        internal static string LocalPath(string url)
        {
            if (url == null) return null;
            if (url.StartsWith("jar:file://", StringComparison.OrdinalIgnoreCase))
            {
                string rest = url.Substring("jar:file://".Length);
                int bang = rest.IndexOf("!/assets/", StringComparison.Ordinal);
                if (bang < 0) return rest;
                return Path.Combine(rest.Substring(0, bang), "StreamingAssets", Uri.UnescapeDataString(rest.Substring(bang + "!/assets/".Length)));
            }
            if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
            {
                Uri uri;
                if (Uri.TryCreate(url, UriKind.Absolute, out uri)) return uri.LocalPath;
                return url.Substring("file://".Length);
            }
            return null;
        }
    }
}
