// Stand-in helper for Unity's networking (see README): where a URL the app names really goes.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine.Networking
{
    // When FENVALIX_SERVER is set (e.g. http://127.0.0.1:5080), a request for a host the app names
    // goes to that base URL instead, with its path and query kept. file:// URLs and Android's
    // jar:file://<dataPath>!/assets/<file> (= <dataPath>/StreamingAssets/<file>) are read from disk.
    public static class StandInHosts
    {
        // The app's backend servers (NetConfigCommand), its static file hosts and the other hosts it fetches from.
        static readonly HashSet<string> Hosts = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "api.homeservice.example", "test-api.homeservice.example", "203.0.113.10",
            "assets.example", "assets-test.example", "assets-cn.example", "cdn.example",
            "bundles.demo-storage.example", "restapi.amap.com",
        };

        public static string Map(string url)
        {
            string server = Environment.GetEnvironmentVariable("FENVALIX_SERVER");
            if (string.IsNullOrEmpty(server) || string.IsNullOrEmpty(url)) return url;
            Uri uri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri)) return url;
            if (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps) return url;
            if (!Hosts.Contains(uri.Host)) return url;
            return server.TrimEnd('/') + uri.PathAndQuery;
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
