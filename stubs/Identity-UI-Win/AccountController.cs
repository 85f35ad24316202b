// Stand-in for the identity SDK's sign-in side: the account controller, which keeps what it is
// given, the sign-in control and the services that the controller takes, and the product and user
// data that it works on.
using System;
using System.Collections.Generic;
using System.Windows.Media;
using Identity.Product.Services.Interfaces;
using Identity.Product.Services.Model;
using Identity.Product.UI.Controls;
using Identity.Product.UI.Interfaces;
using WPFCommonFiles.Identity;

namespace Identity.Product.Services
{
    public class AccountController : IAccountController
    {
        public enum ServerEnum
        {
        }

        public AccountController(ProductData productData, UserProfile userProfile, ITrialManager trialManager, IUserAction userAction,
            IUnlocker unlocker, IAccountListener accountListener, IContentProvider contentProvider, SignInControl signInControl,
            IWindowFactory windowFactory, Func<IntPtr> windowHandleFunc, IServerAccess serverAccess, ServerEnum server,
            IKeyConveyor keyConveyor, IBrowser browser)
        {
            ProductData = productData;
            UserProfile = userProfile;
            TrialManager = trialManager;
            UserAction = userAction;
            Unlocker = unlocker;
            AccountListener = accountListener;
            ContentProvider = contentProvider;
            SignInControl = signInControl;
            WindowFactory = windowFactory;
            WindowHandleFunc = windowHandleFunc;
            ServerAccess = serverAccess;
            Server = server;
            KeyConveyor = keyConveyor;
            Browser = browser;
        }

        public ProductData ProductData { get; }
        public UserProfile UserProfile { get; }
        public ITrialManager TrialManager { get; }
        public IUserAction UserAction { get; }
        public IUnlocker Unlocker { get; }
        public IAccountListener AccountListener { get; }
        public IContentProvider ContentProvider { get; }
        public SignInControl SignInControl { get; }
        public IWindowFactory WindowFactory { get; }
        public Func<IntPtr> WindowHandleFunc { get; }
        public IServerAccess ServerAccess { get; }
        public ServerEnum Server { get; }
        public IKeyConveyor KeyConveyor { get; }
        public IBrowser Browser { get; }
    }
}

namespace Identity.Product.Services.Interfaces
{
    public interface IAccountController
    {
    }

    public interface IWindowFactory
    {
    }

    public interface IServerAccess
    {
    }

    public interface IKeyConveyor
    {
    }

    public interface IBrowser
    {
    }
}

namespace Identity.Product.UI.Controls
{
    public class SignInControl
    {
    }
}

namespace Identity.Product.Services.Model
{
    public class ProductData
    {
        public OAuth2Credentials Credentials { get; set; }

        public Colors ProductColors { get; set; }

        public class Colors
        {
        }
    }

    public class OAuth2Credentials
    {
        public List<string> Scopes { get; } = new List<string>();
    }

    public class UserProfile
    {
    }

    public class ContentData : IContent
    {
        public string BodyText { get; set; }
        public string Headline { get; set; }
        public ImageSource Image { get; set; }
        public bool ImageAboveHeadline { get; set; }
    }
}
