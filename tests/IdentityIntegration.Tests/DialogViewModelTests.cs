using System.Collections.Generic;
using System.Windows.Input;
using IdentityIntegration.ViewModels;
using WPFCommonViewModel.Command;
using Xunit;

namespace IdentityIntegration.Tests
{
    public class DialogViewModelTests
    {
        private static readonly ICommand SaveAsCommand = new RelayCommand(() => { });

        [Fact]
        public void RegisterIsEnabledOnlyOnceCertificateTextIsEntered()
        {
            var viewModel = new OfflineActivationViewModel(SaveAsCommand, () => true);
            Assert.False(viewModel.PrimaryButtonCommand.CanExecute(null));

            viewModel.LicenseCertificateFromWeb = "license certificate";

            Assert.True(viewModel.PrimaryButtonCommand.CanExecute(null));
        }

        [Theory]
        [InlineData(true, null)]
        [InlineData(false, false)]
        public void ExitClosesOnlyWhenTheConfirmationAnswersExit(bool continueAnswered, bool? dialogResult)
        {
            var viewModel = new OfflineActivationViewModel(SaveAsCommand, () => continueAnswered);

            viewModel.SecondaryButtonCommand.Execute(null);

            Assert.Equal(dialogResult, viewModel.DialogResult);
        }

        [Fact]
        public void DeactivationCertificateIsGeneratedOnlyAfterConfirmation()
        {
            var confirmed = false;
            var viewModel = new OfflineDeactivationViewModel(SaveAsCommand, () => "deactivation request", () => confirmed);
            var changed = new List<string>();
            viewModel.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            viewModel.GenerateDeactivationCertificateCommand.Execute(null);
            Assert.False(viewModel.HasGeneratedCertificate);

            confirmed = true;
            viewModel.GenerateDeactivationCertificateCommand.Execute(null);

            Assert.Equal("deactivation request", viewModel.DeactivationCertificateRequest);
            Assert.True(viewModel.HasGeneratedCertificate);
            Assert.Contains("HasGeneratedCertificate", changed);
        }
    }
}
