// Stand-in for the app's asset-bundle host (see README): the art is not here, so every bundle the
// renovation loaders ask for (GET assetbundles/<platform>/<materials|parts>/<name>) answers as a
// listing of the one blank asset it holds, as the AssetBundle stand-in reads it: a material bundle
// holds the material <name>, a part bundle the prefab <name>.prefab. A bundle listed in
// data/bundles/<materials|parts>/<name> answers that listing instead (e.g. a prefab with the child
// nodes its QJO text names).
using System.IO;
using System.Net;
using System.Text.RegularExpressions;

namespace FENVALIX.Server
{
    public partial class BackendServer
    {
        bool ServeBundle(HttpListenerContext ctx, string api)
        {
            Match m = Regex.Match(api, "^assetbundles/[^/]+/(materials|parts)/([^/]+)$");
            if (!m.Success) return false;
            string name = m.Groups[2].Value;
            byte[] listed = ReadData(Path.Combine("bundles", m.Groups[1].Value, name));
            if (listed != null) WriteBytes(ctx, 200, "application/octet-stream", listed);
            else WriteText(ctx, 200, "application/octet-stream", m.Groups[1].Value == "materials" ? name + " Material" : name + ".prefab GameObject");
            return true;
        }
    }
}
