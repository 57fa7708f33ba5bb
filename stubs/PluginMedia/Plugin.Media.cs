// Stand-in for Xam.Plugin.Media's namespaces Plugin.Media and Plugin.Media.Abstractions, which the program names
// only in using directives (it calls nothing of the plugin): one internal type each, so that the namespaces exist.
namespace Plugin.Media
{
    internal static class Placeholder { }
}

namespace Plugin.Media.Abstractions
{
    internal static class Placeholder { }
}
