// Stand-in for the UnityEngine.UI namespace, which the game names in a using directive and
// uses nothing of.
namespace UnityEngine.UI
{
    internal static class Namespace { }
}
