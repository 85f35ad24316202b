// Stand-in for the host's protocol handlers: the redirect URIs in the host's own URI scheme, the
// name of its entry assembly, to which the sign-in and sign-out pages return.
using System.Reflection;

namespace WPFCommonFiles.Protocol.ProtocolHandlers
{
    public static class AuthenticationProtocolParameters
    {
        public static string FormattedRedirectUri => HostScheme + "://authentication";

        internal static string HostScheme => Assembly.GetEntryAssembly()?.GetName().Name.ToLowerInvariant();
    }

    public static class LogoutProtocolParameters
    {
        public static string FormattedRedirectUri => AuthenticationProtocolParameters.HostScheme + "://logout";
    }
}
