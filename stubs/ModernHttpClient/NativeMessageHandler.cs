// Stand-in for ModernHttpClient's NativeMessageHandler: on Android it sends through the platform's HTTP stack;
// here requests go through .NET's own handler.
using System.Net.Http;

namespace ModernHttpClient
{
    public class NativeMessageHandler : HttpClientHandler
    {
    }
}
