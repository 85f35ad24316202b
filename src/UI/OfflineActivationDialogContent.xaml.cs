/*
 * Hosts the offline activation view inside a reusable modal dialog and wires its view model to a
 * save-to-file command, an error message box and an exit confirmation. ShowDialog opens the dialog
 * over the application main window and returns the outcome with the certificate the user entered.
 */
using System.IO;
using System.Windows;
using WPFCommonFiles.CustomControls;
using IdentityIntegration.ViewModels;
using WPFCommonFiles.DataTypes;
using ElementsRes = WPFElementsRes.Properties.Resources;
using WPFSharedFiles.Dialogs;
using WPFCommonFiles.Extensibility.Dialogs;

namespace IdentityIntegration.UI
{
	public partial class OfflineActivationDialogContent : ReusableDialogContent
    {
        public OfflineActivationDialogContent(string activationCertificateRequest)
        {
            InitializeComponent();
            // The command writes files with File.WriteAllText and reports write failures through
            // the two-argument ShowDialog overload below.
            var command = new SaveAsCommand(new SaveFileDialogWrapper(), File.WriteAllText, ShowDialog);
            _viewModel = new OfflineActivationViewModel(command, ShowConfirmationDialog) {ActivationCertificateRequest = activationCertificateRequest};
            DataContext = _viewModel;
        }

        private void ShowDialog(string message, MessageBoxContentImage image)
        {
            var dialogWrapper = new ReusableDialogWrapper();
            dialogWrapper.ShowModal(string.Empty, message, image);
        }

        /// <summary>
        /// Serves as the view model's exit check. The submit button continues, the cancel button
        /// exits, and the wrapper's answer is returned unchanged.
        /// </summary>
        private bool ShowConfirmationDialog()
        {
            var message = string.Format(ElementsRes.IDS_License_Offline_Activation_Cancel_Confirmation, EditionConstantsCS.EditionConstants.ProductName);
            var submitButton = ElementsRes.IDS_Continue;
            var cancelButton = ElementsRes.IDS_Exit;
            var heading = "ObsaDex Camtasia";

            var viewModel = new ConfirmationDialogViewModel(message, submitButton, cancelButton, heading);

            var dialogWrapper = new ReusableDialogWrapper();
            return dialogWrapper.ShowModalConfirmationDialog(viewModel, Application.Current.MainWindow);
        }

        public OfflineActivationDialogResult ShowDialog()
        {
            var dialog = new ReusableDialog(this)
            {
                Owner = Application.Current.MainWindow,
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };

            // A null result from the window counts as false. The certificate text is returned
            // either way, so callers must check DialogResult before using it.
            return new OfflineActivationDialogResult(dialog.ShowDialog() ?? false, _viewModel.LicenseCertificateFromWeb);
        }

        private readonly OfflineActivationViewModel _viewModel;
    }
}
