// Stand-in for the identity SDK's interfaces that this library implements and a host calls, with
// the content types that they use.
using System;
using System.Windows;
using System.Windows.Media;

namespace Identity.Product.UI.Interfaces
{
    public enum ContentType
    {
        TrialWelcome,
        TrialContinue,
        EnterKey,
        Registration,
        TrialExpiring,
        TrialExpired
    }

    public enum AssistanceType
    {
    }

    public enum UnlockContext
    {
        Activation,
        Startup
    }

    /// <summary>
    /// The texts and image of one identity screen.
    /// </summary>
    public interface IContent
    {
        string BodyText { get; }
        string Headline { get; }
        ImageSource Image { get; }
        bool ImageAboveHeadline { get; }
    }

    public interface IContentProvider
    {
        IContent GetContent(ContentType contentType);

        Uri GetHelpLink(AssistanceType linkType);

        Uri GetSignInLink();

        Uri GetSignOutLink();

        Uri GetUpgradeCenterLink();

        Uri GetPreviousVersionDownloadLink();

        Uri GetRedirectLink();

        Uri GetSignOutRedirectLink();
    }

    public interface IProductUnlocker
    {
        bool UnlockThreadSafe(string key, UnlockContext unlockContext);
    }

    public interface IUnlocker
    {
        bool Unlock(string key, Window owner);

        bool UnlockThreadSafe(string key, UnlockContext unlockContext);
    }

    public interface ITrialManager
    {
        bool ExtendTrial();

        bool TrialReset();

        void OnTrialWelcomeComplete();
    }

    public interface IUserAction
    {
        void Purchase();

        void ShowMyAccount();

        void Subscribe();

        void ContactUs();

        void LostKey();

        void GiveFeedback();
    }

    public interface IProductAction : IUnlocker, ITrialManager, IUserAction
    {
    }
}
