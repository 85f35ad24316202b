/*
 * Backs the offline deactivation dialog, which shows only an OK button. After the user confirms,
 * it asks a provider for a deactivation certificate request and exposes it with the deactivation
 * URL and a save command. HasGeneratedCertificate tells the view whether a request exists yet.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;
using EditionConstantsCS;
using WPFCommonViewModel.Command;
using WPFElementsRes.Properties;
using WPFSharedFiles.Dialogs;

namespace IdentityIntegration.ViewModels
{
    public class OfflineDeactivationViewModel : ReusableDialogViewModel
    {
        public string DeactivationCertificateRequest
        {
            get => _deactivationCertificateRequest;
            set
            {
                SetProperty(ref _deactivationCertificateRequest, value);
                // HasGeneratedCertificate is computed from this value, so its change is raised
                // here by name. Renaming that property without updating this string would leave
                // bindings showing an old value.
                OnPropertyChanged("HasGeneratedCertificate");
            }
        }

        public string DeactivationUrl { get; }

        public bool HasGeneratedCertificate => !string.IsNullOrEmpty(DeactivationCertificateRequest);

        public ICommand GenerateDeactivationCertificateCommand { get; }
        public ICommand SaveAsCommand { get; }

        public OfflineDeactivationViewModel(ICommand saveAsCommand, Func<string> deactivationCertificateProvider, Func<bool> confirmDeactivation)
        {
            SaveAsCommand = saveAsCommand ?? throw new ArgumentNullException(nameof(saveAsCommand));
            _deactivationCertificateProvider = deactivationCertificateProvider ?? throw new ArgumentNullException(nameof(deactivationCertificateProvider));
            _confirmDeactivation = confirmDeactivation ?? throw new ArgumentNullException(nameof(confirmDeactivation));

            DeactivationUrl = Resources.ResourceManager.GetString(EditionConstants.DeactivationUrlResourceKey);

            ShowCheckbox = false;
            ShowSecondaryActionButton = false;
            ShowThirdActionButton = false;
            PrimaryButtonText = Resources.IDS_OK;

            GenerateDeactivationCertificateCommand = new RelayCommand(OnDeactivationCertificateRequest);
        }

        /// <summary>
        /// Nothing is generated unless the confirmation returns true. A provider that returns null
        /// or empty text keeps HasGeneratedCertificate false.
        /// </summary>
        private void OnDeactivationCertificateRequest()
        {
            if (_confirmDeactivation())
            {
                DeactivationCertificateRequest = _deactivationCertificateProvider();
            }
        }

        private Func<string> _deactivationCertificateProvider;
        private Func<bool> _confirmDeactivation;
        private string _deactivationCertificateRequest;
    }
}
