// Stand-in for the UnityEngine.UI.Extensions namespace (see README): two app files import it and use nothing from it.
namespace UnityEngine.UI.Extensions
{
    internal static class NamespaceMarker { }
}
