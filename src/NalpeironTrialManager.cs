using System;
using Identity.Product.UI.Interfaces;
using InteropDependencies.Registration;
using WPFCommonFiles.DataTypes;
using WPFCommonFiles.Interfaces;
using WPFElementsRes.Properties;

namespace IdentityIntegration
{
    /// <summary>
    /// Trial manager that IdentityObjectFactory hands out. The registration gate decides whether
    /// the trial has expired; the user profile is refreshed so the identity screens show its state.
    /// </summary>
    public class NalpeironTrialManager : ITrialManager
    {
        public NalpeironTrialManager(IIdentityService identityService, IRegistrationGate registrationGate, IReusableDialogWrapper reusableDialogWrapper)
        {
            _identityService = identityService ?? throw new ArgumentNullException(nameof(identityService));
            _registrationGate = registrationGate ?? throw new ArgumentNullException(nameof(registrationGate));
            _reusableDialogWrapper = reusableDialogWrapper ?? throw new ArgumentNullException(nameof(reusableDialogWrapper));
        }

        /// <summary>
        /// The trial goes on only while the registration gate says that it has not expired.
        /// </summary>
        /// <returns>True while the trial is unexpired</returns>
        public bool ExtendTrial()
        {
            _identityService.RefreshUserProfile();
            return !_registrationGate.IsExpired();
        }

        /// <summary>
        /// Perform trial reset; a failure is shown to the user.
        /// </summary>
        /// <returns>True on success</returns>
        public bool TrialReset()
        {
            if (_registrationGate.ResetTrial())
            {
                _identityService.RefreshUserProfile();
                return true;
            }
            _reusableDialogWrapper.ShowModal(Resources.IDS_Reg_Unable_Reset_Trial, MessageBoxContentImage.Exclamation);
            return false;
        }

        /// <summary>
        /// Refreshes the user profile, so the identity screens show the trial's state.
        /// </summary>
        public void OnTrialWelcomeComplete()
        {
            _identityService.RefreshUserProfile();
        }

        private readonly IIdentityService _identityService;
        private readonly IRegistrationGate _registrationGate;
        private readonly IReusableDialogWrapper _reusableDialogWrapper;
    }
}
