using System;
using System.Threading;
using System.Windows;
using Identity.Product.UI.Interfaces;
using InteropDependencies.ExternalWebAccess;
using InteropDependencies.Registration;
using WPFCommonFiles.Identity;
using WPFCommonFiles.Interfaces;
using WPFElementsRes.Properties;
using WPFCommonFiles.DataTypes;
using NeverTranslateNS;

namespace IdentityIntegration
{
    /// <summary>
    /// Simpler unlocker that keeps no state and shows at most one message, and only for an invalid
    /// key once the trial has expired.
    /// </summary>
    public class ProductAction : IProductAction, IUnlocker, ITrialManager, IUserAction, IProductUnlocker
    {
        #region Construction
        public ProductAction(IIdentityService identityService, IRegistrationGate registrationGate, IReusableDialogWrapper resuableDialogWrapper, IUrlLauncherGate urlLauncherGate)
        {
            _identity = identityService ?? throw new ArgumentNullException(nameof(identityService));
            _registrationGate = registrationGate ?? throw new ArgumentNullException(nameof(registrationGate));
            _reusableDialogWrapper = resuableDialogWrapper ?? throw new ArgumentNullException(nameof(resuableDialogWrapper));
            _urlLauncherGate = urlLauncherGate ?? throw new ArgumentNullException(nameof(urlLauncherGate));
        }
        #endregion

        #region IUnlocker Implementation
        /// <summary>
        /// Attempt to register the product with the given key and validate succesful registration.
        /// </summary>
        /// <param name="key">Product key</param>
        /// <param name="owner">Owning window for showing any messages</param>
        /// <returns>True if registration is successful</returns>
        public bool Unlock(string key, Window owner)
        {
            // The owner is ignored; the dialog wrapper picks its own parent.
            return UnlockThreadSafe(key, UnlockContext.Activation);
        }

        /// <summary>
        /// Attempt to register the product with the given key and validate succesful registration
        /// </summary>
        /// <param name="key"></param>
        /// <param name="unlockContext"></param>
        /// <returns></returns>
        public bool UnlockThreadSafe(string key, UnlockContext unlockContext)
        {
            var errorCode = _registrationGate.Unlock(key);
            var ret = true;

            // Refreshes before the result is interpreted, so the profile is updated even when
            // unlock fails.
            _identity.RefreshUserProfile();
            switch (errorCode)
            {
                case ActivationErrorCode.Reg_InvalidKey:
                    // An invalid key counts as failure only after the trial has expired. While the
                    // trial is active the user can keep using the product, so no error is shown.
                    if (_registrationGate.IsExpired())
                    {
                        _reusableDialogWrapper.ShowModal(Resources.IDS_Reg_Invalid_Key, MessageBoxContentImage.Exclamation);
                        ret = false;
                    }
                    else
                    {
                        ret = true;     // true even though registration failed
                    }
                    break;
                default:
                    // Any other non-negative code, including partial unlocks, counts as success,
                    // and no message is shown for it.
                    if ((int)errorCode < 0)
                    {
                        ret = false;
                    }
                    break;
            }

            return ret;
        }
        #endregion

        #region ITrialManager Implementation
        /// <summary>
        /// Perform trial extension
        /// </summary>
        /// <returns>True on success</returns>
        public bool ExtendTrial()
        {
            // Always reports success without doing anything.
            return true;
        }

        /// <summary>
        /// Perform trial reset
        /// </summary>
        /// <returns>True on success</returns>
        public bool TrialReset()
        {
            if (_registrationGate.ResetTrial())
            {
                _identity.RefreshUserProfile();
                return true;
            }
            else
            {
                _reusableDialogWrapper.ShowModal(Resources.IDS_Reg_Unable_Reset_Trial, MessageBoxContentImage.Exclamation);
                return false;
            }
        }

        public void OnTrialWelcomeComplete()
        {
        }
        #endregion

        #region IUserAction Implementation
        /// <summary>
        /// Launch the web purchase url
        /// </summary>
        public void Purchase()
        {
            _registrationGate.Purchase();
        }

        /// <summary>
        /// Launch the product's MyAccount page, using whatever appropriate authentication tokens are available.
        /// </summary>
        public void ShowMyAccount()
        {
            _urlLauncherGate.LaunchMyAccount(_identity.GetSignInToken());
        }

        /// <summary>
        /// Subscribe or sign in to the site to receive product email communication
        /// </summary>
        public void Subscribe()
        {
            _urlLauncherGate.LaunchNewsletter();
        }

        /// <summary>
        /// Launch the product contact us page
        /// </summary>
        public void ContactUs()
        {
            _urlLauncherGate.LaunchContactCustomerService();
        }

        /// <summary>
        /// Launch the lost key help page
        /// </summary>
        public void LostKey()
        {
            _urlLauncherGate.LaunchKeyLookup();
        }

        /// <summary>
        /// Launch the feedback page
        /// </summary>
        public void GiveFeedback()
        {
            // Japanese UI cultures launch feedback without the sign-in token; all others pass it.
            // The comparison uses the three-letter Windows language name and ignores case.
            if (string.Compare(Thread.CurrentThread.CurrentUICulture.ThreeLetterWindowsLanguageName, NeverTranslateClass.NeverTranslate("JPN"), StringComparison.OrdinalIgnoreCase) != 0)
            {
                _urlLauncherGate.LaunchFeedback(_identity.GetSignInToken());
            }
            else
            {
                _urlLauncherGate.LaunchFeedback();
            }
        }
        #endregion

        #region Implementation
        readonly IIdentityService _identity;
        readonly IRegistrationGate _registrationGate;
        readonly IReusableDialogWrapper _reusableDialogWrapper;
        readonly IUrlLauncherGate _urlLauncherGate;
        #endregion
    }
}
