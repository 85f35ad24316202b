/*
 * Immutable pair returned by the offline activation dialog: whether it was confirmed, and the
 * license certificate text that was entered.
 */
using System.Diagnostics.CodeAnalysis;

namespace IdentityIntegration.UI
{
    [ExcludeFromCodeCoverage]
    public class OfflineActivationDialogResult
    {
        public bool DialogResult { get; }

        public string LicenseCertificateFromWeb { get; }

        public OfflineActivationDialogResult(bool dialogResult, string licenseCertificateFromWeb)
        {
            DialogResult = dialogResult;
            LicenseCertificateFromWeb = licenseCertificateFromWeb;
        }
    }
}
