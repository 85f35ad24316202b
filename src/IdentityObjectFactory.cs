/*
 * Builds the objects the identity UI is wired from: the account controller, product action, trial
 * manager, unlocker, product data, user profile and content provider. The product action, trial
 * manager and unlocker are cached in fields. Every later call returns the first instance and
 * ignores the new arguments, and CreateUnlocker and CreateProductUnlocker share one cached
 * unlocker. The content provider gets predicates that query the identity service and registration
 * gate each time they run. Window handles are read on the dispatcher thread.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using Identity.Product.Services;
using Identity.Product.Services.Interfaces;
using Identity.Product.Services.Model;
using Identity.Product.UI.Controls;
using Identity.Product.UI.Interfaces;
using InteropDependencies.ExternalWebAccess;
using InteropDependencies.Registration;
using NeverTranslateNS;
using WPFCommonFiles.Analytics;
using WPFCommonFiles.EnvironmentTargeting;
using WPFCommonFiles.Identity;
using WPFCommonFiles.Interfaces;
using WPFSharedFiles;
using WPFSharedFiles.Extensions;
using WPFSharedFiles.Services;

namespace IdentityIntegration
{
    public class IdentityObjectFactory : IIdentityObjectFactory
    {
        private readonly IServerEnvironmentManager _serverEnvironmentManager;

        // VM sometimes get instantiated multiple times (in the unlicensed state go to My Account). 
        // We don't want there to be multiple TrialManagers for example trying to start the trial and fighting over who sets the Enabled field.
        private NalpeironUnlocker _unlocker;
        /// <summary>
        /// Cached per factory instance, so a new factory starts with no trial manager, product
        /// action or unlocker.
        /// </summary>
        private NalpeironTrialManager _trialManager;
        private ProductAction _productAction;

        public IdentityObjectFactory(IServerEnvironmentManager serverEnvironmentManager)
        {
            _serverEnvironmentManager = serverEnvironmentManager ?? throw new ArgumentNullException(nameof(serverEnvironmentManager));
        }

        public IAccountController CreateAccountController(ProductData productData, UserProfile userProfile, ITrialManager trialManager,
            IUserAction userAction, IUnlocker unlocker, IAccountListener accountListener, IContentProvider contentProvider,
            Func<SignInControl> signInControlProvider, AccountController.ServerEnum server, IDispatcherService dispatcherService,
            IApplicationMainWindowWrapper applicationMainWindowWrapper)
        {
            // The handle is not captured now; it is fetched through the dispatcher each time the
            // controller invokes this delegate.
            Func<IntPtr> windowFunc = () => applicationMainWindowWrapper.ThreadSafeHwnd(dispatcherService);

            // signInControlProvider runs once here, so the controller holds a single control
            // created at construction. Several optional arguments are passed as null.
            return new AccountController(productData, userProfile, trialManager, userAction, unlocker, accountListener,
                contentProvider, signInControlProvider.Invoke(), null, windowFunc, 
                null, server, null, null);
        }

        public IProductAction CreateProductAction(IIdentityService identityService, UserProfile userProfile, IRegistrationGate registrationGate, 
            IReusableDialogWrapper reusableDialogWrapper, IUrlLauncherGate urlLauncherGate)
        {
            // Lazy cache: the first call's arguments build the instance, and later arguments are
            // ignored.
            if (_productAction == null)
            {
                _productAction = new ProductAction(identityService, registrationGate, reusableDialogWrapper, urlLauncherGate);
            }
            return _productAction;

        }

        public ITrialManager CreateTrialManager(IIdentityService identityService, IRegistrationGate registrationGate, IReusableDialogWrapper reusableDialogWrapper)
        {
            if (_trialManager == null)
            {
                _trialManager = new NalpeironTrialManager(identityService, registrationGate, reusableDialogWrapper);
            }
            return _trialManager;
        }

        public IUnlocker CreateUnlocker(IRegistrationGate registrationGate, IConversionAnalyticsEventTracker conversionAnalyticsEventTracker,
            IReusableDialogWrapper reusableDialogWrapper, IIdentityService identityService, IUrlLauncherGate urlLauncher,
            IDispatcherService dispatcherService, IApplicationMainWindowWrapper applicationMainWindowWrapper)
        {
            if (_unlocker == null)
            {
                _unlocker = new NalpeironUnlocker(registrationGate, conversionAnalyticsEventTracker, reusableDialogWrapper,
                    identityService, urlLauncher, dispatcherService, applicationMainWindowWrapper);
            }

            return _unlocker;
        }

        public IProductUnlocker CreateProductUnlocker(IRegistrationGate registrationGate, IConversionAnalyticsEventTracker conversionAnalyticsEventTracker,
            IReusableDialogWrapper reusableDialogWrapper, IIdentityService identityService, IUrlLauncherGate urlLauncher,
            IDispatcherService dispatcherService, IApplicationMainWindowWrapper applicationMainWindowWrapper)
        {
            // Shares _unlocker with CreateUnlocker, so whichever of the two runs first fixes the
            // instance returned for both interfaces.
            if (_unlocker == null)
            {
                _unlocker = new NalpeironUnlocker(registrationGate, conversionAnalyticsEventTracker, reusableDialogWrapper,
                    identityService, urlLauncher, dispatcherService, applicationMainWindowWrapper);
            }

            return _unlocker;
        }

        public ProductData CreateProductData()
        {
            var credentials = new OAuth2Credentials();

            // The OAuth2 scopes requested for the product. offline_access is the standard scope
            // for obtaining refresh tokens.
            credentials.Scopes.AddRange(new [] {NeverTranslateClass.NeverTranslate("solvofen.default"), NeverTranslateClass.NeverTranslate("solvofen.feedback"),
                NeverTranslateClass.NeverTranslate("solvofen.screencast.folder.read"), NeverTranslateClass.NeverTranslate("solvofen.screencast.folder.write"),
                NeverTranslateClass.NeverTranslate("solvofen.screencast.media.read"), NeverTranslateClass.NeverTranslate("solvofen.screencast.media.write"),
                NeverTranslateClass.NeverTranslate("solvofen.screencast.media.delete"), NeverTranslateClass.NeverTranslate("solvofen.screencast.mediaset.read"),
                NeverTranslateClass.NeverTranslate("solvofen.screencast.mediaset.write"), NeverTranslateClass.NeverTranslate("solvofen.screencast.mediaset.delete"),
                NeverTranslateClass.NeverTranslate("solvofen.screencast.upload.write"), NeverTranslateClass.NeverTranslate("solvofen.screencast.upload.read"),
                NeverTranslateClass.NeverTranslate("solvofen.screencast.user.read"), NeverTranslateClass.NeverTranslate("solvofen.entitlements.read"),
                NeverTranslateClass.NeverTranslate("offline_access"), NeverTranslateClass.NeverTranslate("solvofen.identity.survey.read"),
                NeverTranslateClass.NeverTranslate("solvofen.identity.survey.write") });

            // The color set is a freshly created Colors object with no values assigned here.
            return new ProductData {  Credentials = credentials, ProductColors = new ProductData.Colors() };
        }

        public UserProfile CreateUserProfile()
        {
            return new UserProfile();
        }

        public IContentProvider CreateContentProvider(IUrlLauncherGate urlLauncherGate, IRegistrationGate registrationGate, IIdentityService identityService)
        {
            // Lambdas defer the checks, so ContentProvider sees the current sign-in and license
            // state whenever it builds registration content.
            IsSignedIn signedInFunc = () => identityService.IsSignedIn();
            IsBusinessLicense businessLicenseFunc = () => registrationGate.GetLicenseInfo().IsBusinessLicense;
            return new ContentProvider(urlLauncherGate, signedInFunc, businessLicenseFunc, _serverEnvironmentManager);
        }

        public IntPtr WindowToHandleFunc(IDispatcherService dispatcherService, Func<Window> windowFunc)
        {
            // WindowInteropHelper must run on the window's dispatcher thread. A null window yields
            // IntPtr.Zero, and a window whose native handle has not been created also reports
            // zero.
            return dispatcherService.Invoke(() =>
            {
                var window = windowFunc();
                return window == null ? IntPtr.Zero : new WindowInteropHelper(window).Handle;
            });
        }
    }
}
