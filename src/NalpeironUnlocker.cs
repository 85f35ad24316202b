/*
 * Unlocks the product with a license key through the registration gate and turns the resulting
 * ActivationErrorCode into user-facing dialogs. Unlock records the caller's window and hands off
 * to UnlockThreadSafe. UnlockThreadSafe stores the key, calls the gate, shows any dialog for the
 * code through the dispatcher, reports a valid key to analytics for activation and startup, and
 * refreshes the user profile. The key and the last error code are kept in fields. This lets the
 * offline activation path, started from the host-unreachable dialog, retry with the same key and
 * send its own result back through the same dialog handling.
 */
using System;
using System.Windows;
using Identity.Product.UI.Interfaces;
using InteropDependencies.ExternalWebAccess;
using InteropDependencies.Registration;
using WPFCommonFiles.Analytics;
using WPFCommonFiles.Extensibility.Dialogs;
using WPFCommonFiles.Identity;
using WPFCommonFiles.Interfaces;
using WPFElementsRes.Properties;
using WPFSharedFiles;
using WPFSharedFiles.Services;
using WPFCommonFiles.DataTypes;
using IdentityIntegration.UI;

namespace IdentityIntegration
{
    public class NalpeironUnlocker : IUnlocker, IProductUnlocker
    {
        /// <summary>
        /// Each dependency is required, and a null one throws ArgumentNullException. The offline
        /// activation delegate starts with a default but has a public setter, so callers can
        /// replace how the license certificate is obtained.
        /// </summary>
        public NalpeironUnlocker(IRegistrationGate registrationGate,
            IConversionAnalyticsEventTracker conversionAnalyticsEventTracker, IReusableDialogWrapper reusableDialogWrapper,
            IIdentityService identityService, IUrlLauncherGate urlLauncher, IDispatcherService dispatcherService,
            IApplicationMainWindowWrapper applicationMainWindowWrapper)
        {
            _registrationGate = registrationGate ?? throw new ArgumentNullException(nameof(registrationGate));
            _conversionAnalyticsEventTracker = conversionAnalyticsEventTracker ?? throw new ArgumentNullException(nameof(conversionAnalyticsEventTracker));
            _reusableDialogWrapper = reusableDialogWrapper ?? throw new ArgumentNullException(nameof(reusableDialogWrapper));
            _identityService = identityService ?? throw new ArgumentNullException(nameof(identityService));
            _urlLauncher = urlLauncher ?? throw new ArgumentNullException(nameof(urlLauncher));
            _dispatcherService = dispatcherService ?? throw new ArgumentNullException(nameof(dispatcherService));
            _applicationMainWindowWrapper = applicationMainWindowWrapper ?? throw new ArgumentNullException(nameof(applicationMainWindowWrapper));
            // The default delegate builds a new dialog for every request, so no view model state
            // carries over between offline attempts.
            ShowOfflineActivationDialog = activationCertificateRequest =>
            {
                var content = new OfflineActivationDialogContent(activationCertificateRequest);
                return content.ShowDialog();
            };
        }

        /// <summary>
        /// The owner is only a first choice: SetParentWindow runs the visibility fallback at once,
        /// so a hidden or null owner is replaced before any dialog appears. Calls through this
        /// entry point always count as an activation for analytics.
        /// </summary>
        public bool Unlock(string key, Window owner)
        {
            SetParentWindow(owner);
            return UnlockThreadSafe(key, UnlockContext.Activation);
        }

        /// <summary>
        /// A null, empty or whitespace key returns false at once: the gate is not called, no dialog
        /// is shown and the profile is not refreshed. The key is still stored in _key, which
        /// offline activation reads later.
        /// </summary>
        public bool UnlockThreadSafe(string key, UnlockContext unlockContext)
        {
            _key = key;
            if (string.IsNullOrWhiteSpace(_key))
            {
                return false;
            }

            // _errorCode is shared with the dialog handler and ActivateOffline, which both read it
            // and may overwrite it. It must be set before HandleErrorCodeOnMainThread runs.
            _errorCode = _registrationGate.Unlock(_key);

            HandleErrorCodeOnMainThread();

            // Only the sign of the code decides success. An integer value of -1 gives false, while
            // 0 or any positive value gives true, whatever dialog was shown for it.
            var ret = (int)_errorCode >= 0;

            // Only the Activation and Startup contexts report a valid key to analytics. Other
            // contexts skip tracking, but the profile refresh below still runs.
            switch (unlockContext)
            {
                case UnlockContext.Activation:
                case UnlockContext.Startup:
                    if (ret)
                    {
                        _conversionAnalyticsEventTracker.EnteredAValidKey();
                    }
                    break;
            }

            // Runs for every non-blank key, whether or not the unlock succeeded.
            _identityService.RefreshUserProfile();

            return ret;
        }

        private void SetParentWindow(Window owner)
        {
            _parentWindow = owner;
            UpdateParentWindow();
        }

        /// <summary>
        /// Picks the dialog owner in this order: the stored window if it exists and is visible,
        /// then the identity window if visible, then the application main window with no visibility
        /// check. The choice is written back, so the next call starts from it rather than from the
        /// window first passed to Unlock.
        /// </summary>
        private void UpdateParentWindow()
        {
            var window = _parentWindow;
            if (window == null || !window.IsVisible)
            {
                window = _identityService.GetIdentityWindow();
            }
            if (window == null || !window.IsVisible)
            {
                window = _applicationMainWindowWrapper.Window;
            }
            _parentWindow = window;
        }

        // We must open the dialog and navigate on main thread
        private void HandleErrorCodeOnMainThread()
        {
            // The owner is chosen again on each pass because this handler also runs after an
            // offline activation attempt, when the earlier owner may have been closed or hidden.
            UpdateParentWindow();

            // Maps the current _errorCode to at most one dialog, reading the field when it runs
            // rather than when it is created. The grouped success and system-error codes at the
            // end, and any code without a case, show nothing.
            void PerformNavigation()
            {
                // Handle the return value
                switch (_errorCode)
                {
                    case ActivationErrorCode.PartialUnlock_BufferTooSmall:
                    {
                        var message = string.Format(Resources.IDS_License_Version_Too_Low, EditionConstantsCS.EditionConstants.ProductName);
                        var learnMoreUrl = _urlLauncher.GetRedirectUrl(UrlLauncherTarget.VersionMismatchLearnMore);
                        _reusableDialogWrapper.ShowModal(_parentWindow, Resources.IDS_Title_License_Version_Too_Low, message, Resources.IDS_KeyInfo_LearnMore, Resources.IDS_OK, MessageBoxContentImage.Information, () => _urlLauncher.LaunchUrl(learnMoreUrl));
                        break;
                    }
                    case ActivationErrorCode.PartialUnlock_MetadataNotSupported:
                    {
                        _reusableDialogWrapper.ShowModal(_parentWindow, Resources.IDS_Title_License_Metadata_Unsupported, Resources.IDS_License_Metadata_Unsupported, MessageBoxContentImage.Information);
                    }
                    break;
                    case ActivationErrorCode.PartialUnlock_SoftLimitReached:
                    {
                        var dialogModel = new ConfirmationDialogViewModel(
                            string.Format(Resources.IDS_License_Soft_Limit_Reached, EditionConstantsCS.EditionConstants.ProductName),
                            string.Format(Resources.IDS_Open_Camtasia, EditionConstantsCS.EditionConstants.ProductName),
                            Resources.IDS_KeyInfo_LearnMore,
                            Resources.IDS_Title_License_Soft_Limit_Reached);
                        // This string means "continue to use Camtasia" - so if the value returned indicates that the "go to web" option was selected then we should launch the URL
                        if (!_reusableDialogWrapper.ShowModalConfirmationDialog(dialogModel, _parentWindow))
                        {
                            _urlLauncher.LaunchUrl(_urlLauncher.GetRedirectUrl(UrlLauncherTarget.LimitedInstallReached));
                        }
                    }
                    break;
                    case ActivationErrorCode.PartialUnlock_SoftLimitExceeded:
                    {
                        var message = string.Format(Resources.IDS_License_Soft_Limit_Exceeded, EditionConstantsCS.EditionConstants.ProductName);
                        var learnMoreUrl = _urlLauncher.GetRedirectUrl(UrlLauncherTarget.LimitedInstallExceeded);
                        _reusableDialogWrapper.ShowModal(_parentWindow, Resources.IDS_Title_License_Soft_Limit_Exceeded, message, Resources.IDS_KeyInfo_LearnMore, string.Format(Resources.IDS_Open_Camtasia, EditionConstantsCS.EditionConstants.ProductName), MessageBoxContentImage.Exclamation, () => _urlLauncher.LaunchUrl(learnMoreUrl));
                    }
                    break;
                    case ActivationErrorCode.Unlock_HardLimitReached:
                    {
                        var message = string.Format(Resources.IDS_License_Hard_Limit_Reached, EditionConstantsCS.EditionConstants.ProductName);
                        var learnMoreUrl = _urlLauncher.GetRedirectUrl(UrlLauncherTarget.HardLimitReached);
                        _reusableDialogWrapper.ShowModal(_parentWindow, Resources.IDS_Title_License_Hard_Limit_Reached, message, Resources.IDS_KeyInfo_LearnMore, Resources.IDS_OK, MessageBoxContentImage.Information, () => _urlLauncher.LaunchUrl(learnMoreUrl));
                    }
                    break;
                    case ActivationErrorCode.Reg_InvalidKey:
                        {
                            var learnMoreUrl = _urlLauncher.GetRedirectUrl(UrlLauncherTarget.RegistationInvalidKey);
                            _reusableDialogWrapper.ShowModal(_parentWindow, Resources.IDS_Title_Reg_Invalid_Key, Resources.IDS_Reg_Invalid_Key, Resources.IDS_KeyInfo_LearnMore, Resources.IDS_OK, MessageBoxContentImage.Information, () => _urlLauncher.LaunchUrl(learnMoreUrl));
                        }
                        break;
                    case ActivationErrorCode.Unlock_HostUnreachable:
                    {
                        var message = string.Format(Resources.IDS_License_Host_Unreachable, EditionConstantsCS.EditionConstants.ProductName);
                        var learnMoreUrl = _urlLauncher.GetRedirectUrl(UrlLauncherTarget.HostUnreachable);
                        // The certificate request for the stored key is fetched before the dialog
                        // opens. Choosing offline activation then passes that request straight to
                        // ActivateOffline.
                        var activationCertificateRequest = string.Empty;
                        _registrationGate.GetActivationCertificateRequest(_key, ref activationCertificateRequest);
                        _reusableDialogWrapper.ShowModal(_parentWindow, Resources.IDS_License_Title_Host_Unreachable, message, Resources.IDS_OK, Resources.IDS_License_Offline_Activation, Resources.IDS_KeyInfo_LearnMore, MessageBoxContentImage.Exclamation, null, () => ActivateOffline(activationCertificateRequest), () => _urlLauncher.LaunchUrl(learnMoreUrl));
                    }
                    break;
                    case ActivationErrorCode.PartialUnlock_InvalidSystemClock:
                    {
                        var message = string.Format(Resources.IDS_License_Invalid_System_Clock, EditionConstantsCS.EditionConstants.ProductName);
                        var learnMoreUrl = _urlLauncher.GetRedirectUrl(UrlLauncherTarget.SystemClockInvalid);
                        _reusableDialogWrapper.ShowModal(_parentWindow, Resources.IDS_License_Title_Invalid_System_Clock, message, Resources.IDS_KeyInfo_LearnMore, Resources.IDS_OK, MessageBoxContentImage.Information, () => _urlLauncher.LaunchUrl(learnMoreUrl));
                    }
                    break;
                    case ActivationErrorCode.Unknown:
                    {
                        var message = string.Format(Resources.IDS_License_Request_Failed, EditionConstantsCS.EditionConstants.ProductName);
                        _reusableDialogWrapper.ShowModal(_parentWindow, Resources.IDS_Title_License_Request_Failed, message, MessageBoxContentImage.Information);
                    }
                    break;
                    case ActivationErrorCode.Rm_Std_Error:
                    case ActivationErrorCode.Rm_Error_Syscall:
                    case ActivationErrorCode.Rm_Error_Device_Out_Of_Memory:
                    case ActivationErrorCode.Rm_Error_Inconsistent_Time:
                    case ActivationErrorCode.Rm_Error_Query_In_Progress:
                    case ActivationErrorCode.Rm_Error_SD:
                    case ActivationErrorCode.Rm_Error_System_Block_List:
                    case ActivationErrorCode.Reg_Error:
                    case ActivationErrorCode.Success:
                    case ActivationErrorCode.PartialUnlock_RefreshRequestSuccessful:
                    case ActivationErrorCode.PartialUnlock_StaleDataExists: // This will not be returned from unlock()
                    default:
                        break;
                }
            }

            _dispatcherService.Invoke(PerformNavigation);
        }

        /// <summary>
        /// Takes the certificate request text and returns whether the user confirmed, together with
        /// the license certificate they supplied. A replacement must not return null, because
        /// ActivateOffline reads DialogResult directly.
        /// </summary>
        public Func<string, OfflineActivationDialogResult> ShowOfflineActivationDialog
        {
            get;
            set;
        }

        /// <summary>
        /// Only a confirmed dialog calls UnlockOffline, using the key from the last
        /// UnlockThreadSafe call. The integer result is cast to ActivationErrorCode and handled
        /// again, so a failed offline attempt shows its own dialog, and a host-unreachable result
        /// offers offline activation again. A cancelled dialog leaves _errorCode unchanged.
        /// </summary>
        private void ActivateOffline(string activationCertificateRequest)
        {
            var result = ShowOfflineActivationDialog(activationCertificateRequest);

            if (result.DialogResult)
            {
                _errorCode = (ActivationErrorCode)_registrationGate.UnlockOffline(_key, result.LicenseCertificateFromWeb);
                HandleErrorCodeOnMainThread();
            }
        }
        
        private readonly IRegistrationGate _registrationGate;
        private readonly IConversionAnalyticsEventTracker _conversionAnalyticsEventTracker;
        private readonly IReusableDialogWrapper _reusableDialogWrapper;
        private readonly IIdentityService _identityService;
        private readonly IUrlLauncherGate _urlLauncher;
        private readonly IDispatcherService _dispatcherService;
        private readonly IApplicationMainWindowWrapper _applicationMainWindowWrapper;

        /// <summary>
        /// Last code from an online or offline unlock; it decides which dialog PerformNavigation
        /// shows.
        /// </summary>
        private ActivationErrorCode _errorCode;

        /// <summary>
        /// Owner for every dialog, set by UpdateParentWindow; it may be the main window even when
        /// that window is not visible.
        /// </summary>
        private Window _parentWindow;
        /// <summary>
        /// Starts empty and is overwritten by every UnlockThreadSafe call, including calls with
        /// blank keys.
        /// </summary>
        private string _key = string.Empty;
    }
}
