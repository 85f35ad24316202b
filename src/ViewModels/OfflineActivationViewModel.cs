/*
 * Backs the offline activation dialog. It shows the certificate request and the activation URL,
 * takes the license certificate pasted from the web, and allows registering only once that text is
 * present.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;
using WPFElementsRes.Properties;
using WPFSharedFiles.Dialogs;
using EditionConstantsCS;

namespace IdentityIntegration.ViewModels
{
      public class OfflineActivationViewModel : ReusableDialogViewModel
      {
            public string ActivationCertificateRequest
            {
                  get => _activationCertificateRequest;
                  set => SetProperty(ref _activationCertificateRequest, value);
            }

            public string ActivationUrl { get; }

            public string LicenseCertificateFromWeb
            {
                  get => _licenseCertificateFromWeb;
                  set => SetProperty(ref _licenseCertificateFromWeb, value);
            }

            public ICommand SaveAsCommand { get; }

            public OfflineActivationViewModel(ICommand saveAsCommand, Func<bool> confirmCancellation)
            {
                  SaveAsCommand = saveAsCommand ?? throw new ArgumentNullException(nameof(saveAsCommand));
                  _confirmCancellation = confirmCancellation ?? throw new ArgumentNullException(nameof(confirmCancellation));

                  // ResourceManager.GetString returns null when the key is missing, which leaves
                  // ActivationUrl null.
                  ActivationUrl = Resources.ResourceManager.GetString(EditionConstants.ActivationUrlResourceKey);

                  ShowCheckbox = false;
                  ShowThirdActionButton = false;
                  ShowWindowCloseButton = false;

                  PrimaryButtonText = Resources.IDS_License_Register;
                  SecondaryButtonText = Resources.IDS_Exit;
            }

            /// <summary>
            /// Register stays disabled for null or empty certificate text; text made only of
            /// whitespace still enables it.
            /// </summary>
            protected override bool PrimaryButtonCanClick()
            {
                  return !string.IsNullOrEmpty(LicenseCertificateFromWeb);
            }

            /// <summary>
            /// The exit button first calls the confirmation callback. When the callback returns
            /// true, the base handling is skipped and the dialog stays in use; only false lets the
            /// base handler run.
            /// </summary>
            protected override void SecondaryButtonHandler()
            {
                  if (!_confirmCancellation())
                        base.SecondaryButtonHandler();
            }

            readonly Func<bool> _confirmCancellation;

            private string _activationCertificateRequest;
            private string _licenseCertificateFromWeb;
      }
}
