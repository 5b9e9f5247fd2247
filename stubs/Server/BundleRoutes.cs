// Stand-in for the app's asset-bundle host (see README): the art is not here, so every bundle the
// renovation loaders ask for (GET assetbundles/<platform>/<materials|parts>/<name>) answers as a
// listing of the one blank asset it holds, as the AssetBundle stand-in reads it: a material bundle
// holds the material <name>, a part bundle the prefab <name>.prefab.
using System.Net;
using System.Text.RegularExpressions;

namespace FENVALIX.Server
{
    public partial class BackendServer
    {
        static bool ServeBundle(HttpListenerContext ctx, string api)
        {
            Match m = Regex.Match(api, "^assetbundles/[^/]+/(materials|parts)/([^/]+)$");
            if (!m.Success) return false;
            string name = m.Groups[2].Value;
            WriteText(ctx, 200, "application/octet-stream", m.Groups[1].Value == "materials" ? name + " Material" : name + ".prefab GameObject");
            return true;
        }
    }
}
