/*
 * Declares one factory for the identity objects: account controller, product action, trial
 * manager, two unlockers, content provider, product data and user profile. Most creators take
 * shared services (identity service, registration gate, dialog wrapper, URL launcher, dispatcher,
 * main-window wrapper), so the same instances can be passed to each call. The signatures fix an
 * order of calls. ProductData and UserProfile need no inputs, so they come first. The trial
 * manager, unlocker and content provider come next. CreateAccountController comes last because it
 * takes the results of the other calls.
 */
using Identity.Product.Services;
using Identity.Product.Services.Interfaces;
using Identity.Product.Services.Model;
using Identity.Product.UI.Interfaces;
using InteropDependencies.ExternalWebAccess;
using InteropDependencies.Registration;
using System;
using Identity.Product.UI.Controls;
using WPFCommonFiles.Analytics;
using WPFCommonFiles.Identity;
using WPFCommonFiles.Interfaces;
using WPFSharedFiles;
using WPFSharedFiles.Services;

namespace IdentityIntegration
{
    public interface IIdentityObjectFactory
    {
        /// <summary>
        /// signInControlProvider is a Func, so the controller gets the sign-in control by invoking
        /// it rather than receiving one already built.
        /// </summary>
        IAccountController CreateAccountController(ProductData productData, UserProfile userProfile, ITrialManager trialManager,
                                                   IUserAction userAction, IUnlocker unlocker, IAccountListener accountListener,
                                                   IContentProvider contentProvider, Func<SignInControl> signInControlProvider, AccountController.ServerEnum server,
                                                   IDispatcherService dispatcherService,
                                                   IApplicationMainWindowWrapper applicationMainWindowWrapper);

        IProductAction CreateProductAction(IIdentityService identityService, UserProfile userProfile, IRegistrationGate registrationGate,
                                           IReusableDialogWrapper reusableDialogWrapper, IUrlLauncherGate urlLauncherGate);

        ITrialManager CreateTrialManager(IIdentityService identityService, IRegistrationGate registrationGate,
                                         IReusableDialogWrapper reusableDialogWrapper);

        /// <summary>
        /// Its parameter list matches CreateProductUnlocker exactly; the two differ only in the
        /// interface returned.
        /// </summary>
        IUnlocker CreateUnlocker(IRegistrationGate registrationGate, IConversionAnalyticsEventTracker conversionAnalyticsEventTracker,
                                 IReusableDialogWrapper reusableDialogWrapper, IIdentityService identityService, IUrlLauncherGate urlLauncher,
                                 IDispatcherService dispatcherService, IApplicationMainWindowWrapper applicationMainWindowWrapper);

        IProductUnlocker CreateProductUnlocker(IRegistrationGate registrationGate, IConversionAnalyticsEventTracker conversionAnalyticsEventTracker,
                                               IReusableDialogWrapper reusableDialogWrapper, IIdentityService identityService, IUrlLauncherGate urlLauncher,
                                               IDispatcherService dispatcherService, IApplicationMainWindowWrapper applicationMainWindowWrapper);

        /// <summary>
        /// Takes no arguments, so it can be called before any other object exists.
        /// </summary>
        ProductData CreateProductData();

        UserProfile CreateUserProfile();

        IContentProvider CreateContentProvider(IUrlLauncherGate urlLauncherGate, IRegistrationGate registrationGate, IIdentityService identityService);
    }
}
