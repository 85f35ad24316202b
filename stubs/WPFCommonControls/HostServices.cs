// Stand-in for the services that the host application hands in: the registration gate, the URL
// launcher gate, the analytics tracker, the server environment manager, the account listener and
// the reusable dialog wrapper. The host implements them; these are their interfaces and types.
using System;
using System.Windows;
using WPFCommonFiles.DataTypes;
using WPFCommonFiles.Extensibility.Dialogs;
using WPFCommonFiles.Identity;

namespace InteropDependencies.Registration
{
    public interface IRegistrationGate
    {
        ActivationErrorCode Unlock(string key);

        /// <summary>
        /// Returns an ActivationErrorCode value.
        /// </summary>
        int UnlockOffline(string key, string licenseCertificate);

        void GetActivationCertificateRequest(string key, ref string activationCertificateRequest);

        bool IsExpired();

        bool ResetTrial();

        void Purchase();

        LicenseInfo GetLicenseInfo();
    }

    public class LicenseInfo
    {
        public bool IsBusinessLicense { get; set; }
    }
}

namespace InteropDependencies.ExternalWebAccess
{
    public enum UrlLauncherTarget
    {
        AuthenticationApi,
        CamtasiaMyAccount,
        CamtasiaMaterials,
        ObsaDexAccount,
        UpgradeCenter,
        PreviousVersionDownload,
        VersionMismatchLearnMore,
        LimitedInstallReached,
        LimitedInstallExceeded,
        HardLimitReached,
        RegistationInvalidKey,
        HostUnreachable,
        SystemClockInvalid
    }

    public interface IUrlLauncherGate
    {
        string GetRedirectUrl(UrlLauncherTarget target);

        void LaunchUrl(string url);

        void LaunchMyAccount(string signInToken);

        void LaunchNewsletter();

        void LaunchContactCustomerService();

        void LaunchKeyLookup();

        void LaunchFeedback();

        void LaunchFeedback(string signInToken);
    }
}

namespace WPFCommonFiles.Analytics
{
    public interface IConversionAnalyticsEventTracker
    {
        void EnteredAValidKey();
    }
}

namespace WPFCommonFiles.EnvironmentTargeting
{
    public enum ServerEnvironment
    {
        Development,
        Staging,
        Production
    }

    public interface IServerEnvironmentManager
    {
        ServerEnvironment ServerEnvironment { get; }
    }
}

namespace WPFCommonFiles.Identity
{
    public interface IAccountListener
    {
    }

    /// <summary>
    /// Success is 0, partial unlocks are positive and every failure is negative.
    /// </summary>
    public enum ActivationErrorCode
    {
        Rm_Error_System_Block_List = -12,
        Rm_Error_SD,
        Rm_Error_Query_In_Progress,
        Rm_Error_Inconsistent_Time,
        Rm_Error_Device_Out_Of_Memory,
        Rm_Error_Syscall,
        Rm_Std_Error,
        Reg_Error,
        Unknown,
        Unlock_HostUnreachable,
        Unlock_HardLimitReached,
        Reg_InvalidKey,
        Success = 0,
        PartialUnlock_BufferTooSmall,
        PartialUnlock_MetadataNotSupported,
        PartialUnlock_SoftLimitReached,
        PartialUnlock_SoftLimitExceeded,
        PartialUnlock_InvalidSystemClock,
        PartialUnlock_RefreshRequestSuccessful,
        PartialUnlock_StaleDataExists
    }
}

namespace WPFCommonFiles.DataTypes
{
    public enum MessageBoxContentImage
    {
        Information,
        Exclamation
    }
}

namespace WPFCommonFiles.Interfaces
{
    /// <summary>
    /// Shows modal messages; each action runs when its button is clicked.
    /// </summary>
    public interface IReusableDialogWrapper
    {
        void ShowModal(string message, MessageBoxContentImage image);

        void ShowModal(Window owner, string title, string message, MessageBoxContentImage image);

        void ShowModal(Window owner, string title, string message, string firstButtonText, string secondButtonText,
                       MessageBoxContentImage image, Action firstButtonAction);

        void ShowModal(Window owner, string title, string message, string firstButtonText, string secondButtonText, string thirdButtonText,
                       MessageBoxContentImage image, Action firstButtonAction, Action secondButtonAction, Action thirdButtonAction);

        /// <summary>
        /// True when the submit button was clicked.
        /// </summary>
        bool ShowModalConfirmationDialog(ConfirmationDialogViewModel viewModel, Window owner);
    }
}
