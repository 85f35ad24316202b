/*
 * Hosts the offline license deactivation view and wires its view model to the file system and to
 * modal dialogs. The constructor builds a save-as command from a file dialog wrapper,
 * File.WriteAllText and a message callback. It also gives the view model the certificate provider
 * and a confirmation callback. The public ShowDialog wraps this content in a ReusableDialog
 * centered on the application's main window and blocks until the user closes it. It then reports
 * whether a certificate was generated.
 */
using IdentityIntegration.ViewModels;
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using WPFCommonFiles.CustomControls;
using WPFCommonFiles.Extensibility.Dialogs;
using WPFSharedFiles.Dialogs;
using ElementsRes = WPFElementsRes.Properties.Resources;

namespace IdentityIntegration.UI
{
    public partial class OfflineDeactivationDialogContent : ReusableDialogContent
    {
        private readonly OfflineDeactivationViewModel _viewModel;

        public OfflineDeactivationDialogContent(Func<string> deactivationCertificateProvider)
        {
            InitializeComponent();
            // File.WriteAllText fits WriteAllTextFunction and the private ShowDialog overload fits
            // ShowDialogFunction, so both can be passed as method groups.
            var saveAsCommand = new SaveAsCommand(new SaveFileDialogWrapper(), File.WriteAllText, ShowDialog);
            _viewModel = new OfflineDeactivationViewModel(saveAsCommand, deactivationCertificateProvider, ShowConfirmationDialog);

            DataContext = _viewModel;
        }

        /// <summary>
        /// Shows the message with an empty title and only the given image.
        /// </summary>
        private void ShowDialog(string message, WPFCommonFiles.DataTypes.MessageBoxContentImage image)
        {
            var dialogWrapper = new ReusableDialogWrapper();
            dialogWrapper.ShowModal(string.Empty, message, image);
        }

        private bool ShowConfirmationDialog()
        {
            // The product name fills the placeholder in both the confirmation message and the
            // header resources.
            var message = string.Format(ElementsRes.IDS_License_Deactivation_Confirmation, "ObsaDex Camtasia");
            var dialogHeader = string.Format(ElementsRes.IDS_License_Deactivate_Header, "ObsaDex Camtasia");
            var viewModel =
                new ConfirmationDialogViewModel(message, ElementsRes.IDS_License_Deactivate, ElementsRes.IDS_Cancel, dialogHeader);
            var dialogWrapper = new ReusableDialogWrapper();
            return dialogWrapper.ShowModalConfirmationDialog(viewModel, Application.Current.MainWindow);
        }

        public bool ShowDialog()
        {
            Window window = new ReusableDialog(this);
            window.Owner = Application.Current.MainWindow;
            window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            window.ShowDialog();
            // Read only after ShowDialog returns, so the value reflects what happened while the
            // window was open.
            return _viewModel.HasGeneratedCertificate;
        }
    }
}
