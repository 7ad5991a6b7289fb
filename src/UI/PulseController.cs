/*
 * Runs the plugin's user interface from one controller, reached through a shared static instance.
 * It relays PulseModel.Default events to its own subscribers and holds the containers the host
 * supplies through SetNavigationContainer, Initialize and IntializeActivityFeed. It decides which
 * view fills each container. ShowView(PulseViewType, object) is the routing point: it falls back
 * to LearnMore when no connection info exists and to SignIn when no user is set, then hands off to
 * the private ShowView(UserControl), which docks the view, brings it to the front and records it
 * as active. Views are created on first use and reused, and a story request made while signed out
 * is saved and replayed by LogIn. Static helpers set up TracerX logging and wrap clipboard
 * listening, logging any exception and returning false.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

using Melretro.Newsfeed.Plugins.Helpers;
using Melretro.Newsfeed.Plugins.Objects;
using Melretro.Newsfeed.Plugins.UI.Controls;
using Melretro.Newsfeed.Plugins.UI.Dialogs;
using Melretro.Newsfeed.Plugins.UI.Navigation;
using Melretro.Newsfeed.Plugins.UI.Views;
using ApplicationHelper = Melretro.Newsfeed.Shared.ApplicationHelper;
using Melretro.Newsfeed.Shared.DataModel;

using TracerX;

namespace Melretro.Newsfeed.Plugins.UI
{
    public sealed class PulseController
    {
        /// <summary>
        /// Class logger; the clipboard helpers and SignalApplicationActionRequested write caught
        /// exceptions to it.
        /// </summary>
        private static readonly Logger Log = Logger.GetLogger(typeof (PulseController));
        /// <summary>
        /// Instance returned by Default; built when the type initializes, so its constructor has
        /// already subscribed to the model's events before first use.
        /// </summary>
        private static readonly PulseController _default = new PulseController();

        /// <summary>
        /// Account name passed to the sign-in and action-required views; set by Initialize,
        /// IntializeActivityFeed and OnLoggedIn.
        /// </summary>
        private string _lastLoginAccount;
        /// <summary>
        /// Exposed through KeepUserLoggedIn; LogIn sets it from its argument and LogOut clears it.
        /// </summary>
        private bool _keepUserLoggedIn;

        /// <summary>
        /// The last view placed in _viewContainer by the private ShowView(UserControl); it stays
        /// null until one is shown and is read by GetActiveViewType, ShowHelp and
        /// RefreshActiveView.
        /// </summary>
        private UserControl _activeView;
        /// <summary>
        /// Containers supplied by the host; while _viewContainer or _activityFeedContainer is null,
        /// the matching show methods return without doing anything.
        /// </summary>
        private Control _navigationContainer;
        private Control _viewContainer;
        private Control _activityFeedContainer;

        /// <summary>
        /// Activity feed views, recreated when missing or disposed and kept as children of
        /// _activityFeedContainer.
        /// </summary>
        private ActivityFeedActionRequiredView _activityFeedActionRequiredView;
        private NewsFeedViewToday _activityFeedView;
        private PulseNavigationPaneContainer _pulseNavigationPaneContainer;

        /// <summary>
        /// Main-area views, each created on first use and reused afterwards.
        /// </summary>
        private SignInView _signInView;
        private PulseUnavailableView _pulseUnavailableView;
        private LearnMoreView _learnMoreView;
        private PulseSharedView _pulseSharedView;

        /// <summary>
        /// Request deferred while signed out: ShowStoryDetailsView stores the type and argument
        /// here, LogIn replays them after a successful login, and OnLoggedIn clears them.
        /// </summary>
        private PulseViewType? _savedType = null;
        private object _savedArgument;
        /// <summary>
        /// Makes CheckSavedView show its prompt only once for each saved request.
        /// </summary>
        private bool _savedMessageShown;

        /// <summary>
        /// Set when the unavailable view is shown; ShowView clears it whenever it routes to any
        /// other type.
        /// </summary>
        private bool _pulseUnavailableVisible;

        internal event EventHandler ActiveViewChanged;
        public event EventHandler ActivityFeedLinkClicked;
        /// <summary>
        /// AuthenticationChanged, PulseConnectionChanged and AssetChanged re-raise the model events
        /// of the same name, with the model's original sender.
        /// </summary>
        public event EventHandler<AuthenticationChangedEventArgs> AuthenticationChanged;
        public event EventHandler<PulseConnectionChangedEventArgs> PulseConnectionChanged;
        public event EventHandler<AssetChangedEventArgs> AssetChanged;
        public event EventHandler<LoggedInEventArgs> LoggedIn;
        public event EventHandler LoggedOut;
        public event HandledEventHandler MoreInfoRequested;
        public event EventHandler<ApplicationActionRequestedEventArgs> ApplicationActionRequested;
        internal event EventHandler<NavChanged> NavNeedsChange;
        /// <summary>
        /// Raised by NavigateNewsFeedTo; NavNeedsChange is raised by SignalNavNeedsChange and
        /// NavRefreshCountsRequest by SignalNavRefreshCounts, each only when it has subscribers.
        /// </summary>
        internal event EventHandler<NavChanged> NavFeedToRequest;
        internal event EventHandler<EventArgs> NavRefreshCountsRequest;
        
        public PulseController()
        {
            // Hooks the model singleton so that its events reach this controller's own subscribers
            // through the relay handlers below.
            PulseModel.Default.AuthenticationChanged += PulseModel_AuthenticationChanged;
            PulseModel.Default.PulseConnectionChanged += PulseModel_ConnectionChanged;
            PulseModel.Default.AssetChanged += PulseModel_AssetChanged;

            // Names the ini file for ApplicationHelper in the constructor, so it is set before any
            // view is shown.
            ApplicationHelper.SetIniFileName("NewsFeedWebHelp.ini");
        }

        private void PulseModel_AuthenticationChanged(
            object sender, AuthenticationChangedEventArgs e)
        {
            // The null check makes the relay a no-op when nothing is subscribed.
            if (AuthenticationChanged != null)
                AuthenticationChanged(sender, e);
        }

        private void PulseModel_ConnectionChanged(
            object sender, PulseConnectionChangedEventArgs e)
        {
            if (PulseConnectionChanged != null)
                PulseConnectionChanged(sender, e);
        }

        private void PulseModel_AssetChanged(
            object sender, AssetChangedEventArgs e)
        {
            if (AssetChanged != null)
                AssetChanged(sender, e);
        }

        /// <summary>
        /// Static TracerX setup: loads the XML config kept beside this assembly, points file
        /// logging at a directory, names the calling thread and opens the log. It always returns
        /// true; an exception from Configure or Open reaches the caller.
        /// </summary>
        public static bool InitializeLogging(string directory)
        {
            string configFile = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location),
                                             "Melretro.Newsfeed.Plugins.TracerX.xml");

            Logger.Xml.Configure(configFile);

            // A null or empty directory falls back to the default path, with the environment
            // variable text given as it stands.
            Logger.FileLogging.Directory = (string.IsNullOrEmpty(directory)) ? @"%LOCALAPPDATA%\Melretro\Newsfeed\Logs" : directory;
            Logger.FileLogging.Name = "NewsFeedPlugins.tx1";

            // Only an unnamed thread is named, because a thread's Name can be set once; naming it
            // before Open lets entries carry a thread name.
            if (Thread.CurrentThread.Name == null)
                Thread.CurrentThread.Name = "MainThread";

            Logger.FileLogging.Open();

            // The first entry records the assembly version, the same value that GetVersion
            // returns.
            Log.Info("Melretro Newsfeed Plugins Version = " + Assembly.GetExecutingAssembly().GetName().Version);

            return true;
        }

        public static PulseController Default
        {
            // Marked so the debugger steps over this getter.
            [DebuggerStepThrough]
            get { return _default; }
        }

        public Version GetVersion()
        {
            return Assembly.GetExecutingAssembly().GetName().Version;
        }

        /// <summary>
        /// Creates the shared view if needed and activates it without placing it in a container;
        /// ShowSharedView later reuses this same instance.
        /// </summary>
        public void Activate()
        {
            if (_pulseSharedView == null)
                _pulseSharedView = new PulseSharedView();

            _pulseSharedView.Activate();
        }

        public bool KeepUserLoggedIn
        {
            get { return _keepUserLoggedIn; }
        }

        /// <summary>
        /// Adds a new pane to the given container on each call. RefreshActiveView calls this pane
        /// when refreshing the shared view, so this must run before that happens.
        /// </summary>
        public void SetNavigationContainer(Control navigationContainer)
        {
            _navigationContainer = navigationContainer;
            
            _pulseNavigationPaneContainer = new PulseNavigationPaneContainer();
            _pulseNavigationPaneContainer.Dock = DockStyle.Fill;
            _navigationContainer.Controls.Add(_pulseNavigationPaneContainer);
        }

        /// <summary>
        /// Stores the main container and sign-in defaults, then asks for SignIn; the routing in
        /// ShowView turns this into LearnMore when no connection info exists.
        /// </summary>
        public void Initialize(Control viewContainer, string lastLoginAccount, bool keepUserLoggedIn)
        {
            _viewContainer = viewContainer;
            _lastLoginAccount = lastLoginAccount;
            _keepUserLoggedIn = keepUserLoggedIn;
            ShowView(PulseViewType.SignIn);
        }

        /// <summary>
        /// The activity feed's counterpart of Initialize: ShowActivityFeed picks the
        /// action-required view or the feed, depending on whether a user is set.
        /// </summary>
        public void IntializeActivityFeed(Control container, string lastLoginAccount, bool keepUserLoggedIn)
        {
            _activityFeedContainer = container;
            _lastLoginAccount = lastLoginAccount;
            _keepUserLoggedIn = keepUserLoggedIn;
            ShowActivityFeed();
        }

        /// <summary>
        /// Each overload replaces PulseModel.Default.ApplicationSetupInfo as a whole, so the last
        /// call made wins.
        /// </summary>
        public void SetAppConfigurationInfo(string applicationName)
        {
            PulseModel.Default.ApplicationSetupInfo = new ApplicationSetupInfo(applicationName);
        }

        public void SetAppConfigurationInfo(
          string applicationName, string configurationText, bool userIsAppAdmin)
        {
            PulseModel.Default.ApplicationSetupInfo = new ApplicationSetupInfo(applicationName, configurationText, userIsAppAdmin);
        }

        public void SetAppConfigurationInfo(
          string applicationName, string configurationText, bool userIsAppAdmin,
          EventHandler<ConfigurePulseEventArgs> configurePulseHandler)
        {
            PulseModel.Default.ApplicationSetupInfo = new ApplicationSetupInfo(applicationName, configurationText, userIsAppAdmin, configurePulseHandler);
        }

        public void SetAppConfigurationInfo(
          string applicationName, bool userIsAppAdmin, PulseConfigurationControlBase configurationControl)
        {
            PulseModel.Default.ApplicationSetupInfo = new ApplicationSetupInfo(applicationName, userIsAppAdmin, configurationControl);
        }

        public void SetAppConfigurationInfo(string applicationName, bool userIsAppAdmin, PulseConfigurationControlBase configurationControl, PulseConfigurationControlBase notificationControl)
        {
            PulseModel.Default.ApplicationSetupInfo = new ApplicationSetupInfo(applicationName, userIsAppAdmin, configurationControl, notificationControl);
        }

        /// <summary>
        /// Passes server and port to the model unchanged.
        /// </summary>
        public void ConfigurePulsePlatformConnection(string server, int port)
        {
            PulseModel.Default.SetPulsePlatformConnectionInfo(server, port);
        }

        public void SetApplicationInfo(int applicationId,
            string applicationUsername, bool isAppSecurityEnabled, bool isUserSQLdmAdmin, bool isUserSQLdmSysAdmin)
        {
            PulseModel.Default.SetApplicationInfo(applicationId,
               applicationUsername, isAppSecurityEnabled, isUserSQLdmAdmin, isUserSQLdmSysAdmin);
        }

        /// <summary>
        /// Clears the model's platform configuration and then asks for LearnMore; ShowView would
        /// route there anyway once no connection info exists.
        /// </summary>
        public void ResetPulsePlatformConfiguration()
        {
            PulseModel.Default.ResetPulsePlatformConfiguration();
            ShowView(PulseViewType.LearnMore);
        }

        /// <summary>
        /// Records the current user's name as the last account and raises LoggedIn when there are
        /// subscribers; the saved request is cleared in every case.
        /// </summary>
        internal void OnLoggedIn()
        {
            if (LoggedIn != null)
            {
                _lastLoginAccount = PulseModel.Default.CurrentUser.Name;
                LoggedIn(this, new LoggedInEventArgs(PulseModel.Default.CurrentUser));
            }

            _savedType = null;
            _savedArgument = null;
            _savedMessageShown = false;
        }

        /// <summary>
        /// A user already set is logged out first, which raises LoggedOut. If the account resolves
        /// to no user, SignIn is shown and the method returns false. Otherwise the user is set, the
        /// saved request or the news feed is shown, the keep flag is stored and OnLoggedIn runs.
        /// The activity feed is refreshed on both paths.
        /// </summary>
        public bool LogIn(string pulseAccountName, bool keepUserLoggedIn)
        {
            bool loggedIn = false;

            if (PulseModel.Default.CurrentUser != null)
                LogOut();

            var user = PulseModel.Default.GetApplicationUser(pulseAccountName);

            if (user != null)
            {
                PulseModel.Default.SetCurrentUser(user);

                // For example, ShowStoryDetailsView(view, 42) while signed out saved StoryDetails
                // with 42, so after login story 42 opens instead of the news feed.
                if (_savedType != null)
                {
                    ShowSharedView(_savedType.Value, _savedArgument);
                    _savedType = null;
                    _savedArgument = null;
                    _savedMessageShown = false;
                }
                else
                {
                    ShowView(PulseViewType.NewsFeed);
                }

                _keepUserLoggedIn = keepUserLoggedIn;
                OnLoggedIn();

                loggedIn = true;
            }
            else
            {
                ShowView(PulseViewType.SignIn);
            }

            ShowActivityFeed();

            return loggedIn;
        }

        private void OnLoggedOut(EventArgs e)
        {
            if (LoggedOut != null)
                LoggedOut(this, e);
        }

        /// <summary>
        /// The user is cleared before the views change, so ShowActivityFeed picks the
        /// action-required view; passing true tells SignInView.Initialize to initialize.
        /// </summary>
        public void LogOut()
        {
            PulseModel.Default.SetCurrentUser(null);
            
            _keepUserLoggedIn = false;

            ShowSignInView(true);
            ShowActivityFeed();

            OnLoggedOut(EventArgs.Empty);
        }

        internal void OnActivityFeedLinkClicked()
        {
            if (ActivityFeedLinkClicked != null)
                ActivityFeedLinkClicked(this, EventArgs.Empty);
        }

        /// <summary>
        /// Only displays the action text in a message box; it does not raise
        /// ApplicationActionRequested.
        /// </summary>
        public void DoApplicationAction(string actionData)
        {
            MessageBox.Show(String.Format("Application Action: {0}", actionData));
        }
        
        internal void SignalMoreInfoRequested()
        {
            // Raised with Handled set to false; this method does not read the result.
            if (MoreInfoRequested != null)
                MoreInfoRequested(this, new HandledEventArgs(false));
        }

        internal void SignalNavNeedsChange(string action, int objectid)
        {
            if (NavNeedsChange != null)
            {
                NavNeedsChange(this, new NavChanged(action, objectid));
            }
        }

        #region View management
        
        internal bool PulseUnavailableVisible
        {
            get { return _pulseUnavailableVisible; }
        }

        public Control ActiveView
        {
            get { return _activeView; }
        }

        private void OnActiveViewChanged()
        {
            if (ActiveViewChanged != null)
                ActiveViewChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Maps the active view's class to a type and asks the shared view for its own page. It
        /// returns None when nothing is shown; activity feed views never become ActiveView.
        /// </summary>
        public PulseViewType GetActiveViewType()
        {
            if (ActiveView is LearnMoreView)
                return PulseViewType.LearnMore;
            if (ActiveView is SignInView)
                return PulseViewType.SignIn;
            if (ActiveView is PulseUnavailableView)
                return PulseViewType.PulseUnavailable;
            if (ActiveView is PulseSharedView)
                return ((PulseSharedView) ActiveView).GetActiveViewType();
            return PulseViewType.None;
        }

        public AccountSettingsViewType GetActiveAccountSettingsView()
        {
            // General is returned until the shared view exists.
            if (_pulseSharedView != null)
                return _pulseSharedView.GetActiveAccountSettingsView();
            return AccountSettingsViewType.General;
        }

        internal void ShowActivityFeed()
        {
            // Does nothing until IntializeActivityFeed has supplied a container.
            if (_activityFeedContainer == null)
                return;

            if (PulseModel.Default.CurrentUser == null)
                ShowActivityFeedActionRequiredView();
            else
                ShowActivityFeedView();
        }

        private void ShowActivityFeedActionRequiredView()
        {
            // A disposed instance cannot be shown again, so a new one replaces it.
            if (_activityFeedActionRequiredView == null || _activityFeedActionRequiredView.IsDisposed)
            {
                _activityFeedActionRequiredView = new ActivityFeedActionRequiredView();
            }

            // This view should always have the latest account name
            _activityFeedActionRequiredView.Initialize(_lastLoginAccount);

            ShowActivityFeedView(_activityFeedActionRequiredView);
        }

        private void ShowActivityFeedView()
        {
            if (_activityFeedView == null || _activityFeedView.IsDisposed)
            {
                _activityFeedView = new NewsFeedViewToday();
            }

            // Each time the feed is shown it is refreshed as a foreground refresh.
            _activityFeedView.RefreshView(false);

            ShowActivityFeedView(_activityFeedView);
        }

        /// <summary>
        /// Adds a view the first time only; later calls just bring it to the front, so both feed
        /// views remain children and z-order decides which is visible. Suspend and Resume batch the
        /// layout work.
        /// </summary>
        private void ShowActivityFeedView(UserControl view)
        {
            if (_activityFeedContainer == null || view == null)
                return;
            
            _activityFeedContainer.SuspendLayout();

            if (!_activityFeedContainer.Controls.Contains(view))
            {
                view.Size = _activityFeedContainer.Size;
                view.Dock = DockStyle.Fill;
                _activityFeedContainer.Controls.Add(view);
            }

            view.BringToFront();
            _activityFeedContainer.ResumeLayout();
        }

        public void ShowView(PulseViewType viewType)
        {
            ShowView(viewType, null);
        }

        /// <summary>
        /// Checks run in this order: with no connection info every request becomes LearnMore;
        /// otherwise an unavailable request shows that view; otherwise with no user the request
        /// becomes SignIn. For example, ShowView(Profile, 7) while signed out shows SignIn, and
        /// when signed in it shows the shared view's Profile page with 7. Types not listed in the
        /// switch show nothing.
        /// </summary>
        public void ShowView(PulseViewType viewType, object argument)
        {
            if (!PulseModel.Default.PulsePlatformConnectionInfoExists)
            {
                viewType = PulseViewType.LearnMore;
            }
            else if (viewType == PulseViewType.PulseUnavailable)
            {
                // For an unavailable request the argument is the view the user wanted; null maps
                // to None, and a non-null value must be a PulseViewType for the cast to succeed.
                ShowPulseServiceUnavailableView((argument == null)
                    ? PulseViewType.None : (PulseViewType) argument);
            }
            else if (PulseModel.Default.CurrentUser == null)
            {
                viewType = PulseViewType.SignIn;
            }


            switch (viewType)
            {
                case PulseViewType.PulseUnavailable:
                    ShowPulseServiceUnavailableView((argument == null)
                        ? PulseViewType.None : (PulseViewType) argument);
                    break;
                case PulseViewType.LearnMore:
                    ShowLearnMoreView();
                    break;
                case PulseViewType.SignIn:
                    ShowSignInView();
                    break;
                case PulseViewType.NewsFeed:
                    ShowNewsFeedView();
                    break;
                case PulseViewType.Search:
                case PulseViewType.Profile:
                case PulseViewType.EditFollowing:
                case PulseViewType.StoryDetails:
                case PulseViewType.AccountSettings:
                    ShowSharedView(viewType, argument);
                    break;
            }

            // Any routed type other than PulseUnavailable clears the unavailable flag.
            if (viewType != PulseViewType.PulseUnavailable)
            {
                _pulseUnavailableVisible = false;
            }
        }

        /// <summary>
        /// Works like the feed version, but also records the view as active and raises
        /// ActiveViewChanged; with no container yet it returns and the active view stays as it was.
        /// </summary>
        private void ShowView(UserControl view)
        {
            if (_viewContainer == null || view == null)
                return;

            _viewContainer.SuspendLayout();

            if (!_viewContainer.Controls.Contains(view))
            {
                view.Size = _viewContainer.Size;
                view.Dock = DockStyle.Fill;
                _viewContainer.Controls.Add(view);
            }

            view.BringToFront();

           _viewContainer.ResumeLayout();

            _activeView = view;
            OnActiveViewChanged();
        }

        /// <summary>
        /// Passes the wanted view to the unavailable view, and sets the flag only after the view is
        /// placed.
        /// </summary>
        private void ShowPulseServiceUnavailableView(
          PulseViewType requestedViewType)
        {
            if (_pulseUnavailableView == null)
                _pulseUnavailableView = new PulseUnavailableView();

            _pulseUnavailableView.SetRequestedView(requestedViewType);

            ShowView(_pulseUnavailableView);
            _pulseUnavailableVisible = true;
        }

        /// <summary>
        /// SignInView.Initialize runs after the view is placed, with the last account name.
        /// </summary>
        private void ShowSignInView(bool initialize = false)
        {
            if (_signInView == null)
                _signInView = new SignInView();

            ShowView(_signInView);

            _signInView.Initialize(this._lastLoginAccount, initialize);

        }

        private void ShowLearnMoreView()
        {
            if (_learnMoreView == null)
                _learnMoreView = new LearnMoreView();

            ShowView(_learnMoreView);
        }

        /// <summary>
        /// The shared view switches its page first, is then placed and made active, and is then
        /// refreshed. That refresh may test the connection and replace it with the unavailable
        /// view.
        /// </summary>
        private void ShowSharedView(PulseViewType viewType, object argument = null)
        {
            if (_pulseSharedView == null)
                _pulseSharedView = new PulseSharedView();

            _pulseSharedView.ShowView(viewType, argument);
            ShowView(_pulseSharedView);

            RefreshActiveView();
        }

        public void ShowNewsFeedView()
        {
            ShowSharedView(PulseViewType.NewsFeed);
        }

        public void ShowNewsFeedSearchView(
            String searchterm)
        {
            ShowSharedView(PulseViewType.Search, searchterm);
        }

        public void ShowEditFollowingView()
        {
            ShowSharedView(PulseViewType.EditFollowing);
        }

        public void ShowNewsFeedView(PulseSubViews view)
        {
            ShowSharedView(PulseViewType.NewsFeed);
        }

        /// <summary>
        /// The object id becomes the argument of the shared view's Profile page.
        /// </summary>
        public void ShowProfileView(PulseSubViews view, int objectId)
        {
            ShowSharedView(PulseViewType.Profile, objectId);
        }

        /// <summary>
        /// When signed in, the story is shown. Otherwise the request is saved, SignIn is shown, and
        /// the prompt is left to CheckSavedView.
        /// </summary>
        public void ShowStoryDetailsView(PulseSubViews view, int data)
        {
            if (Default.IsLoggedIn)
            {
                ShowSharedView(PulseViewType.StoryDetails, data);
            }
            else
            {
                _savedType = PulseViewType.StoryDetails;
                _savedArgument = data;
                _savedMessageShown = false;
                ShowView(PulseViewType.SignIn);
            }
        }

        /// <summary>
        /// Sends help to whichever known view is active; when none is active or the view is not
        /// recognized, the start topic opens.
        /// </summary>
        public void ShowHelp()
        {
            if (_activeView == null)
                ApplicationHelper.ShowHelpTopic("Start Help.htm");
            else if (_activeView == _pulseSharedView)
                _pulseSharedView.ShowHelp();
            else if (_activeView == _signInView)
                _signInView.ShowHelp();
            else if (_activeView == _learnMoreView)
                _learnMoreView.ShowHelp();
            else if (_activeView == _pulseUnavailableView)
                _pulseUnavailableView.ShowHelp();
            else
                ApplicationHelper.ShowHelpTopic("Start Help.htm");

        }
    
        /// <summary>
        /// Shows a login prompt once for each saved request, with wording for story details and for
        /// any other action.
        /// </summary>
        public void CheckSavedView()
        {
            if (_savedType != null && !_savedMessageShown)
            {
                string message;
                if (_savedType == PulseViewType.StoryDetails)
                {
                    message = "To view this story, log in to Newsfeed.\n\nTo skip this step in the future, check 'Keep me logged in'.";
                }
                else
                {
                    message = "To perform this action, log in to Newsfeed.\n\nTo skip this step in the future, check 'Keep me logged in'.";
                }

                ApplicationMessageBox.ShowInfo(_pulseSharedView, message);
                _savedMessageShown = true;
            }
        }

        /// <summary>
        /// Opens account settings on the General page.
        /// </summary>
        public void ShowAccountSettingsView()
        {
            ShowAccountSettingsView(AccountSettingsViewType.General);
        }

        public void ShowAccountSettingsView(AccountSettingsViewType type)
        {
            ShowSharedView(PulseViewType.AccountSettings, type);
        }
        #endregion

        #region Refresh methods

        public void RefreshActivityFeed()
        {
            RefreshActivityFeed(false);
        }

        /// <summary>
        /// Refreshes only when a user is set and the feed view already exists; it never creates the
        /// view.
        /// </summary>
        public void RefreshActivityFeed(bool isBackgroundRefresh)
        {            
            if (PulseModel.Default.CurrentUser != null && _activityFeedView != null)
                _activityFeedView.RefreshView(isBackgroundRefresh);
        }

        public void RefreshActiveView()
        {
            RefreshActiveView(false);
        }

        /// <summary>
        /// The unavailable view is refreshed when active. For the shared view, a foreground refresh
        /// first tests the connection and on failure shows the unavailable view with the current
        /// type as the view to return to. Background refreshes skip that test. The navigation pane
        /// is refreshed after the shared view.
        /// </summary>
        public void RefreshActiveView(bool isBackgroundRefresh)
        {
            if (_pulseUnavailableView != null && ActiveView == _pulseUnavailableView)
                _pulseUnavailableView.RefreshView();

            if (ActiveView != null && ActiveView is PulseSharedView)
            {
               if (!isBackgroundRefresh && !IsPulsePlatformAvailable())
               {
                   ShowView(PulseViewType.PulseUnavailable, GetActiveViewType());
                   return;
               }

                ((PulseSharedView)ActiveView).RefreshView(isBackgroundRefresh);
                _pulseNavigationPaneContainer.RefreshNavigationPane(isBackgroundRefresh);
            }
        }

        private static bool IsPulsePlatformAvailable()
        {
            string message;
            // The test's message output is discarded; only the boolean result is used.
            return PulseModel.Default.TestPulsePlatformConnection(out message);
        }

        public void NavigateNewsFeedTo(string view, int data)
        {
            if (NavFeedToRequest != null)
            {
                NavFeedToRequest(this, new NavChanged(view, data));
            }
        }

        public void SignalNavRefreshCounts()
        {
            if (NavRefreshCountsRequest != null)
            {
                NavRefreshCountsRequest(this, EventArgs.Empty);
            }
        }

        #endregion

        public bool IsLoggedIn
        {
            get { return PulseModel.Default.Authenticated; }
        }

        /// <summary>
        /// Looks up a server by name; on a miss it sets id to -1 and returns false.
        /// </summary>
        public bool GetPulseServerId(String name, out int id)
        {
            var server = PulseModel.Default.Directory.GetServerByName(name);
            if (server != null)
            {
                id = server.Id;
                return true;
            }

            id = -1;
            return false;
        }

        public bool GetFollowing(int objectId)
        {
            // Followings are reloaded before the lookup so the flag reflects the model's latest
            // data; an unknown object gives false.
            PulseModel.Default.Directory.RefreshFollowings();
            var obj = PulseModel.Default.Directory.GetObject(objectId);
            return obj != null && obj.Followed;
        }

        public void SetFollowing(int objectId, bool follow)
        {
            // The model's follow calls take an array, so the single id is wrapped in one.
            int[] objects = {objectId};

            if (follow)
                PulseModel.Default.FollowObjects(objects);
            else
                PulseModel.Default.UnfollowObjects(objects);

            var obj = PulseModel.Default.Directory.GetObject(objectId);

            // Only server objects raise AssetChanged, which comes back to this controller's
            // subscribers through PulseModel_AssetChanged.
            if (obj != null && (obj.ObjectType == Plugins.Objects.Directory.Directory.ObjectType.Server))
            {
                PulseModel.Default.OnAssetChanged(new AssetChangedEventArgs(objectId, obj.Name,
                                                                            AssetType.Server));
            }
        }

        public void ShowPostDialog(IWin32Window owner, int objectId)
        {
            // The dialog is modal to owner and disposed once it closes.
            using (var dialog = new PostStatusDialog(objectId))
                dialog.ShowDialog(owner);
        }

        internal void SignalApplicationActionRequested(int applicationId, int server, string action, object actionData )
        {
            if (ApplicationActionRequested != null)
            {
                // Exceptions from handlers are logged and not rethrown, so a failing subscriber
                // does not reach the caller.
                try
                {
                    ApplicationActionRequested(this, new ApplicationActionRequestedEventArgs(applicationId,server,action,actionData));
                }
                catch (Exception ex)
                {
                    Log.Error("Error requesting Application Action",ex);
                }
            }
        }

        #region Clipboard Listener

        public static bool StartClipboardListener(Form form)
        {
            using (Log.DebugCall("StartClipboardListener"))
            {
                try
                {
                    // Reading form.Handle creates the window handle if needed; success returns
                    // true, and an exception is logged and gives false.
                    ClipboardHelper.StartListener(form.Handle);
                    return true;
                }
                catch (Exception ex)
                {
                    Log.Error(ex);
                }
                return false;
            }
        }

        public static void StopClipboardListener(Form form)
        {
            using (Log.DebugCall("StopClipboardListener"))
            {
                try
                {
                    // Failures are logged and not rethrown.
                    ClipboardHelper.StopListener(form.Handle);
                }
                catch (Exception ex)
                {
                    Log.Error(ex);
                }
            }
        }

        public static bool SendClipboardMessage(string message)
        {
            using (Log.DebugCall("SendClipboardMessage"))
            {
                try
                {
                    // Returns the helper's result, or false after logging an exception.
                    return ClipboardHelper.SetClipboardData(message);
                }
                catch (Exception ex)
                {
                    Log.Error(ex);
                }
            }
            return false;
        }

        public static bool HandleClipboardMessage(Message msg)
        {
            using (Log.DebugCall("HandleClipboardMessage"))
            {
                try
                {
                    // Meant for a window procedure: it returns the helper's result for msg, or
                    // false after logging an exception.
                    return ClipboardHelper.ProcessClipboardMessage(msg);
                }
                catch (Exception ex)
                {
                    Log.Error(ex);
                }
            }
            return false;
        }

        #endregion
    }
}
