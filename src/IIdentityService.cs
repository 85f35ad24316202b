using System.Windows;

namespace IdentityIntegration
{
    /// <summary>
    /// Callbacks let callers query licence and sign-in state when needed rather than holding a
    /// fixed value.
    /// </summary>
    public delegate bool AllowMyAccountLicenseKeyActionsFunction();

    public delegate bool IsBusinessLicense();

    public delegate bool IsSignedIn();

    /// <summary>
    /// The host's sign-in state and identity window, which the unlockers and the trial manager use.
    /// </summary>
    public interface IIdentityService
    {
        bool IsSignedIn();

        void RefreshUserProfile();

        Window GetIdentityWindow();

        string GetSignInToken();
    }
}
