namespace IdentityIntegration
{
    /// <summary>
    /// Callbacks let callers query licence and sign-in state when needed rather than holding a
    /// fixed value.
    /// </summary>
    public delegate bool AllowMyAccountLicenseKeyActionsFunction();

    public delegate bool IsBusinessLicense();

    public delegate bool IsSignedIn();
}
