/*
 * Supplies the text, images and links that the identity UI shows on the trial, key-entry and
 * registration screens, along with the sign-in, sign-out and redirect addresses. GetContent maps a
 * content type to a private builder. Each builder fills a ContentData from localized resource
 * strings and embedded pack images. The registration builder also branches on two injected
 * predicates, which are evaluated at call time. Most link methods resolve their targets through
 * the URL launcher gate, while the sign-in and sign-out links share GetBaseAuthenticationUrl,
 * which picks a login host by server environment.
 */
using System;
using System.Windows.Media.Imaging;
using Identity.Product.Services.Model;
using Identity.Product.UI.Interfaces;
using InteropDependencies.ExternalWebAccess;
using NeverTranslateNS;
using WPFCommonFiles.EnvironmentTargeting;
using WPFCommonFiles.Protocol.ProtocolHandlers;
using WPFElementsRes.Properties;
using AssistanceType = Identity.Product.UI.Interfaces.AssistanceType;

namespace IdentityIntegration
{
    public class ContentProvider : IContentProvider
    {
        private readonly IUrlLauncherGate _urlLauncherGate;
        /// <summary>
        /// A delegate rather than a stored flag, so each registration content request sees the
        /// current sign-in state instead of the state at construction.
        /// </summary>
        private readonly IsSignedIn _isSignedIn;
        private readonly IsBusinessLicense _isBusinessLicense;
        private readonly IServerEnvironmentManager _serverEnvironmentManager;

        public ContentProvider(IUrlLauncherGate urlLauncherGate, IsSignedIn isSignedIn, 
            IsBusinessLicense isBusinessLicense, IServerEnvironmentManager serverEnvironmentManager)
        {
            // Every dependency is required, so a null fails here rather than later inside a
            // builder or link method.
            _urlLauncherGate = urlLauncherGate ?? throw new ArgumentNullException(nameof(urlLauncherGate));
            _isSignedIn = isSignedIn ?? throw new ArgumentNullException(nameof(isSignedIn));
            _isBusinessLicense = isBusinessLicense ?? throw new ArgumentNullException(nameof(isBusinessLicense));
            _serverEnvironmentManager = serverEnvironmentManager ?? throw new ArgumentNullException(nameof(serverEnvironmentManager));

        }

        /// <summary>
        /// Any content type not listed returns null, so callers must handle a missing screen.
        /// TrialExpiring and TrialExpired both produce the same expired content.
        /// </summary>
        public IContent GetContent(ContentType contentType)
        {
            switch (contentType)
            {
                case ContentType.TrialWelcome:
                    return GetWelcomeContent();
                case ContentType.TrialContinue:
                    return GetContinueTrialContent();
                case ContentType.EnterKey:
                    return GetEnterKeyContent();
                case ContentType.Registration:
                    return GetRegistrationContent();
                case ContentType.TrialExpiring:
                    return GetExpiredContent();
                case ContentType.TrialExpired:
                    return GetExpiredContent();
                default:
                    return null;
            }
        }

        private IContent GetExpiredContent()
        {
            // A fixed product name is passed as format argument {0} to both strings, and no image
            // is set for this screen.
            return new ContentData
            {
                BodyText = string.Format(Resources.IDS_Trial_Expired_BodyText, "Camtasia"),
                Headline = string.Format(Resources.IDS_Trial_Expired_Headline, "Camtasia"),
                Image = null,
                ImageAboveHeadline = true
            };
        }

        private IContent GetEnterKeyContent()
        {
            // The account redirect is passed as format argument {1}, so the body resource needs
            // both {0} for the name and {1} for the link.
            var purchaseLink = _urlLauncherGate.GetRedirectUrl(UrlLauncherTarget.CamtasiaMyAccount);
            return new ContentData
            {
                BodyText = string.Format(Resources.IDS_Trial_EnterKey_BodyText, "Camtasia", purchaseLink),
                Headline = Resources.IDS_Trial_EnterKey_Headline,
                Image = new BitmapImage(new Uri(NeverTranslateClass.NeverTranslate("pack://application:,,,/WPFElementsRes;component/Images/Camtasia-unlock.png"))),
                ImageAboveHeadline = true
            };
        }

        private IContent GetRegistrationContent()
        {
            // The image and layout are common to all three branches below; only the headline and
            // body text vary.
            var content = new ContentData
            {
                ImageAboveHeadline = true,
                Image = new BitmapImage(new Uri(NeverTranslateClass.NeverTranslate("pack://application:,,,/WPFElementsRes;component/Images/Camtasia-thankyou.png")))
            };
            // A business license takes precedence, and the sign-in predicate is not consulted in
            // that case.
            if (_isBusinessLicense.Invoke())
            {
                content.Headline = Resources.IDS_ThankYou_MultiUser_Headline;
                var multiUserLink =  _urlLauncherGate.GetRedirectUrl(UrlLauncherTarget.CamtasiaMyAccount);
                content.BodyText = string.Format(Resources.IDS_ThankYou_MultiUser_BodyText, multiUserLink);
            }
            else
            {
                // Both the signed-in and signed-out variants link to the same materials target;
                // only their wording differs.
                var materialsLink = _urlLauncherGate.GetRedirectUrl(UrlLauncherTarget.CamtasiaMaterials);
                if (_isSignedIn.Invoke())
                {
                    content.Headline = Resources.IDS_ThankYou_SignedIn_Headline;
                    content.BodyText = string.Format(Resources.IDS_ThankYou_SignedIn_BodyText, materialsLink);
                }
                else
                {
                    content.Headline = Resources.IDS_ThankYou_SignedOut_Headline;
                    content.BodyText = string.Format(Resources.IDS_ThankYou_SignedOut_BodyText, materialsLink);
                }
            }
            return content;
        }

        private IContent GetContinueTrialContent()
        {
            return new ContentData
            {
                BodyText = Resources.IDS_Trial_Continue_BodyText,
                Headline = Resources.IDS_Trial_Continue_Headline,
                Image = new BitmapImage(new Uri(NeverTranslateClass.NeverTranslate("pack://application:,,,/WPFElementsRes;component/Images/Camtasia-welcome.png"))),
                ImageAboveHeadline = true
            };
        }

        private IContent GetWelcomeContent()
        {
            return new ContentData
            {
                BodyText = Resources.IDS_Trial_Continue_BodyText,
                Headline = string.Format(Resources.IDS_Trial_Sign_In_Welcome_Headline, "Camtasia"),
                Image = new BitmapImage(new Uri(NeverTranslateClass.NeverTranslate("pack://application:,,,/WPFElementsRes;component/Images/Camtasia-icon.png"))),
                ImageAboveHeadline = true
            };
        }

        /// <summary>
        /// Returns the same fixed address whatever linkType is passed.
        /// </summary>
        public Uri GetHelpLink(AssistanceType linkType)
        {
            return new Uri(NeverTranslateClass.NeverTranslate("https://www.vendor.example"));
        }

        public Uri GetSignInLink()
        {
            // UriBuilder keeps the environment's scheme and host and replaces the whole path.
            var link = new UriBuilder(GetBaseAuthenticationUrl()) { Path = NeverTranslateClass.NeverTranslate("authorize") };

            // Parsing starts from the base URL's own query, so any parameters already on it are
            // kept alongside the ones added below.
            var query = System.Web.HttpUtility.ParseQueryString(link.Query);
            // Asks for an authorization-code response with an S256 code challenge method. No
            // code_challenge or client parameters are added here.
            query[NeverTranslateClass.NeverTranslate("response_type")] = NeverTranslateClass.NeverTranslate("code");
            query[NeverTranslateClass.NeverTranslate("code_challenge_method")] = NeverTranslateClass.NeverTranslate("S256");
            query[NeverTranslateClass.NeverTranslate("audience")] = NeverTranslateClass.NeverTranslate("https://apis.vendor.example");

            // ToString on the collection from ParseQueryString produces a URL-encoded query, so
            // the audience URL is escaped.
            link.Query = query.ToString();

            return link.Uri;
        }

        public Uri GetSignOutLink()
        {
            // Uses the same environment host as sign-in, with the logout path in place of the
            // authorize path.
            var link = new UriBuilder(GetBaseAuthenticationUrl()) { Path = NeverTranslateClass.NeverTranslate("v2/logout") };
            return link.Uri;
        }

        private Uri GetBaseAuthenticationUrl()
        {
            // The gate's address is only a fallback. Each of the three known environments
            // overwrites it with a fixed login host.
            var baseAuthLink = _urlLauncherGate.GetRedirectUrl(UrlLauncherTarget.AuthenticationApi);
            switch (_serverEnvironmentManager.ServerEnvironment)
            {
                case ServerEnvironment.Development:
                    baseAuthLink = NeverTranslateClass.NeverTranslate("https://login-dev.vendor.example");
                    break;
                case ServerEnvironment.Staging:
                    baseAuthLink = NeverTranslateClass.NeverTranslate("https://login-stage.vendor.example");
                    break;
                case ServerEnvironment.Production:
                    baseAuthLink = NeverTranslateClass.NeverTranslate("https://login.vendor.example");
                    break;
            }

            // A value that is not a well-formed absolute URI yields null instead of throwing.
            if (Uri.IsWellFormedUriString(baseAuthLink, UriKind.Absolute))
            {
                return new Uri(baseAuthLink);
            }
            return null;
        }

        public Uri GetUpgradeCenterLink()
        {
            // The Uri constructor throws if the gate returns a relative or malformed string.
            return new Uri(_urlLauncherGate.GetRedirectUrl(UrlLauncherTarget.UpgradeCenter));
        }

        public Uri GetPreviousVersionDownloadLink()
        {
            return new Uri(_urlLauncherGate.GetRedirectUrl(UrlLauncherTarget.PreviousVersionDownload));
        }

        public Uri GetRedirectLink()
        {
            // The launch URL is joined with '&', so it extends the gate URL's existing query.
            // FormattedRedirectUri is inserted here without further encoding.
            return new Uri(_urlLauncherGate.GetRedirectUrl(UrlLauncherTarget.ObsaDexAccount) 
                           + NeverTranslateClass.NeverTranslate("&launchurl=") + AuthenticationProtocolParameters.FormattedRedirectUri);
        }

        public Uri GetSignOutRedirectLink()
        {
            // Built directly from the logout protocol parameters, without going through the URL
            // launcher gate.
            return new Uri(LogoutProtocolParameters.FormattedRedirectUri);
        }
    }
}
