using System;
using System.Collections.Generic;
using InteropDependencies.ExternalWebAccess;
using WPFCommonFiles.EnvironmentTargeting;
using WPFCommonFiles.Protocol.ProtocolHandlers;
using Xunit;

namespace IdentityIntegration.Tests
{
    internal class ServerEnvironmentManager : IServerEnvironmentManager
    {
        public ServerEnvironment ServerEnvironment { get; set; }
    }

    public class ContentProviderTests
    {
        private class UrlLauncherGate : IUrlLauncherGate
        {
            public Dictionary<UrlLauncherTarget, string> RedirectUrls { get; } = new Dictionary<UrlLauncherTarget, string>();

            public string GetRedirectUrl(UrlLauncherTarget target) => RedirectUrls[target];
            public void LaunchUrl(string url) => throw new NotSupportedException();
            public void LaunchMyAccount(string signInToken) => throw new NotSupportedException();
            public void LaunchNewsletter() => throw new NotSupportedException();
            public void LaunchContactCustomerService() => throw new NotSupportedException();
            public void LaunchKeyLookup() => throw new NotSupportedException();
            public void LaunchFeedback() => throw new NotSupportedException();
            public void LaunchFeedback(string signInToken) => throw new NotSupportedException();
        }

        private readonly UrlLauncherGate _urlLauncherGate = new UrlLauncherGate();
        private readonly ServerEnvironmentManager _serverEnvironmentManager = new ServerEnvironmentManager();

        private Identity.Product.UI.Interfaces.IContentProvider CreateContentProvider(string authenticationUrl)
        {
            _urlLauncherGate.RedirectUrls[UrlLauncherTarget.AuthenticationApi] = authenticationUrl;
            return new IdentityObjectFactory(_serverEnvironmentManager).CreateContentProvider(_urlLauncherGate, null, null);
        }

        [Fact]
        public void SignInLinkOfAnExplicitEnvironmentGoesToItsAuthorizePage()
        {
            _serverEnvironmentManager.ServerEnvironment = ServerEnvironment.Staging;

            var link = CreateContentProvider("https://auth.test.example/").GetSignInLink();

            Assert.Equal("login-stage.vendor.example", link.Host);
            Assert.Equal("/authorize", link.AbsolutePath);
            Assert.Equal("?response_type=code&code_challenge_method=S256&audience=https%3a%2f%2fapis.vendor.example", link.Query);
        }

        [Fact]
        public void SignInLinkOfAnyOtherEnvironmentKeepsTheRedirectHost()
        {
            _serverEnvironmentManager.ServerEnvironment = (ServerEnvironment)(-1);

            Assert.Equal("auth.test.example", CreateContentProvider("https://auth.test.example/").GetSignInLink().Host);
        }

        [Fact]
        public void SignInLinkThrowsWhenTheRedirectUrlIsNotAbsolute()
        {
            _serverEnvironmentManager.ServerEnvironment = (ServerEnvironment)(-1);

            Assert.Throws<ArgumentNullException>(() => CreateContentProvider("auth/login").GetSignInLink());
        }

        [Fact]
        public void SignOutLinkGoesToTheLogoutPage()
        {
            _serverEnvironmentManager.ServerEnvironment = ServerEnvironment.Production;

            Assert.Equal("https://login.vendor.example/v2/logout", CreateContentProvider("https://auth.test.example/").GetSignOutLink().AbsoluteUri);
        }

        [Fact]
        public void RedirectLinkAppendsTheLaunchUrl()
        {
            _urlLauncherGate.RedirectUrls[UrlLauncherTarget.ObsaDexAccount] = "https://account.test.example/go?to=account";

            var link = CreateContentProvider("https://auth.test.example/").GetRedirectLink();

            Assert.Equal("https://account.test.example/go?to=account&launchurl=" + AuthenticationProtocolParameters.FormattedRedirectUri, link.OriginalString);
        }
    }
}
