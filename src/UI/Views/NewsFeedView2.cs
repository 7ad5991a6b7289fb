using System;
using System.Web;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Melretro.Newsfeed.Shared.DataModel;
using Melretro.Newsfeed.Shared.Interface;
using Melretro.Newsfeed.Plugins;
using Melretro.Newsfeed.Plugins.Helpers;
using Melretro.Newsfeed.Plugins.Objects;
using Melretro.Newsfeed.Plugins.Objects.Directory;
using Melretro.Newsfeed.Plugins.UI.Controls.GettingStarted;
using Melretro.Newsfeed.Plugins.UI.Dialogs;
using Melretro.Newsfeed.Shared;
using Melretro.Newsfeed.Shared.Database;

namespace Melretro.Newsfeed.Plugins.UI.Views
{
    /// <summary>
    /// A View Control that displays the news feed
    /// </summary>
    internal class NewsFeedView2 : PulseBaseView
    {
        // Constants used both in this file and in Javascript
        private const int httpPortDefault = 8090; // Default Profiler port
        // WARNING: If you change any of the following values you must also
        // change the corresponding value in NewsFeedPulse.js. They keep track
        // of optimal values for the application.
        private const int defaultNumStories = 20;
        private const int defaultNumStoryCursors = 200;
        private const int defaultMaxStoryComments = 3;
        /// <summary>
        /// This is the literal address written into the HTML and scripts. ListenerCallback replaces
        /// it with BASEURL whenever the bound port is not the default.
        /// </summary>
        private const string BASEURLDEFAULT = "http://localhost:8090/";
        // Script blocks to help in merging the script tags
        private const string JSINITBLOCK = "//{INITBLOCK}";
        private const string JQUERYBLOCK = "<script type=\"text/javascript\" src=\"./jquery.js\"></script>";
        private const string JQUERYPLUGINSBLOCK = "<script type='text/javascript' src='./NewsFeedJqueryPlugins.js'></script>";
        private const string JSPULSEBLOCK = "<script type='text/javascript' src='./NewsFeedPulse.js'></script>";
        private const string CSSBLOCK = "<style type='text/css' src='./NewsFeedStyle.css'></style>";
        private const string JSNEWSFEEDSTORYCODEBLOCK = "//NewsFeedStoryCode.js";
        private const string JSNEWSFEEDDISPLAYTIMECODE = "//NewsFeedDisplayTimeCode.js";
        private const string JSNEWSFEEDISENSECODE = "//NewsFeedIntellisenseCode.js";
        private const string JSNEWSFEEDSTORYACTIONSCODE = "//NewsFeedStoryActionsCode.js";
        private const string JSNEWSFEEDTIMELINECODE = "//NewsFeedActivityTimelineCode.js";
        private const string JSNEWSFEEDTERTIARYNAVCODE = "//NewsFeedTertiaryNavCode.js";
        private const string JSNEWSFEEDPROFILECODE = "//NewsFeedProfileCode.js";
        private const string JSNEWSFEEDDIALOGCODE = "//NewsFeedDialogCode.js";
        private static readonly TracerX.Logger Log = TracerX.Logger.GetLogger(typeof(NewsFeedView2));
        /// <summary>
        /// This is shared by all instances and only grows. It holds the last port probed or bound.
        /// </summary>
        private static int httpPort = httpPortDefault;
        /// <summary>
        /// This is zero until the first successful Start, then non-zero. It is read and written
        /// only through Interlocked.
        /// </summary>
        private static long isPortSet = 0;
        // Declare Member Variables
        private string BASEURL = string.Format("http://localhost:{0}/", httpPort);
        private UTF8Encoding encoding;   // For UTF8 encoding of send data
        private HttpListener httplistener;    // Listener for HTTP request on port portnum
        private PulseModel model;             // The data model 
        private PulseController controller;   // The application controller
        private PulseInterface pulse;         // Another data interface
        private string newsfeedSortState = "All"; // Most recent or top news
        // the state for the navbar
        private string newsfeedNavState = "loadnewsfeed";
        private string profileNavState = "loadwall";
        private string searchNavState = "all";

        // Since each story is sent over as a separate JSON message, keep a cache of existing post/message Ids
        // for a particular user. Start a list of cursors, start a cursor index, and remember the time
        // that the data was cached in storyCursors, storyCursorFetchTime and storyCursorIndex.
        private int[] storyCursors;
        /// <summary>
        /// MinValue means no fetch time is held. It is set by the feed calls and passed to
        /// getmorenews and getcomments.
        /// </summary>
        private DateTime storyCursorFetchTime = DateTime.MinValue;
        /// <summary>
        /// This is the count of cursors already sent. It must never exceed storyCursors.Length.
        /// </summary>
        private int storyCursorIndex = 0;

        // To keep track of last state for the BackButton
        private string lastQueryString = "";
        private string lastSearchTerm = "";

        // for HandleChoose image. Often the file dialog screws up, or chooses the incorrect image, so send the correct image data to the web service back here and return the response from the upload api call
        private Image imageToUpload = null;
        /// <summary>
        /// These flags are 0 or 1 and are read with Interlocked, which needs a long. Each is set to
        /// 1 before a dialog opens and cleared on the UI thread when it closes.
        /// </summary>
        private long browsingForImage = 0;

        // for when we are just showing message and waiting for the user to confirm it. This is used to block shutdown
        private long showingMessage = 0;
        // for when we pop up a yes/no style dialog
        private long promptingUser = 0;

        // for news feed loading
        private bool hasShownWelcome = false;
        /// <summary>
        /// This is true once the loading page has been served for the current sign-in.
        /// </summary>
        private bool hasHandledLoading = false;
        /// <summary>
        /// This is true once the top-news cache has been served. After that, top news always goes
        /// to the service.
        /// </summary>
        private bool hasPoppedCache = false;
        /// <summary>
        /// These hold the top news preloaded by loadingpageloaddata, with its cursors and the time
        /// it was taken.
        /// </summary>
        private List<Story> topNewsCache;
        private int[] topNewsCacheCursors;
        private DateTime topNewsCacheTimestamp;

        private string helpTopic = "Start Help.htm";
        private static User currentUser;

        // to avoid mixing user data between scripting requests
        private readonly object locker = new object();
        /// <summary>
        /// This serializes image choices, so imageToUpload and imageUploadDialogResult belong to
        /// one request at a time.
        /// </summary>
        private readonly object imageuploadlock = new object();
        private readonly object userpromptlock = new object();
        /// <summary>
        /// This is static because currentUser is shared by every instance.
        /// </summary>
        private static readonly object userLock = new object();
        private DialogResult imageUploadDialogResult = DialogResult.OK;
        private DialogResult userPromptDialogResult = DialogResult.OK;
        /// <summary>
        /// This is false only on the OS version rejected by CheckOs. Entry points return
        /// immediately when it is false.
        /// </summary>
        private bool isOsSupported = true;

        // For event unsubscribing
        private EventHandler<AuthenticationChangedEventArgs> AuthenticationChangedEventHandler;
        /// <summary>
        /// These keep the exact delegates so Dispose can remove them from the controller and model.
        /// </summary>
        private EventHandler<NavChanged> NavFeedToRequestEventHandler;
        private EventHandler CurrentUserPropertiesChangedEventHandler;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.WebBrowser webBrowser1;

        /// <summary>
        /// The user currently shown in the feed
        /// </summary>
        internal static User CurrentUser
        {
            get
            {
                lock(userLock)
                {
                    return currentUser;
                }
            }
            set
            {
                lock(userLock)
                {
                    currentUser = value;
                }
            }
        }

        /// <summary>
        /// Creates a new instance of the NewsFeedView2 class
        /// </summary>
        public NewsFeedView2()
        {
            InitializeComponent();
            // Script errors raised by the hosted pages are not shown as browser dialogs.
            webBrowser1.ScriptErrorsSuppressed = true;

            // On an unsupported OS the constructor returns before the model, listener and event
            // hooks exist. For that reason the public entry points check isOsSupported first.
            CheckOs();
            if(!isOsSupported)
            {
                return;
            }
            // Initialize member variables
            encoding = new UTF8Encoding();
            model = PulseModel.Default;
            controller = PulseController.Default;
            pulse = new PulseInterface(model.GetPulseService(), this);
            topNewsCache = new List<Story>();
            topNewsCacheTimestamp = DateTime.MinValue;

            // Check to make sure we can start because of port binding issues
            bool done = false;
            // The loop probes ports upward from the static httpPort until one binds. Example: with
            // 8090 and 8091 taken, the listener ends up on 8092 and BASEURL follows it. Because
            // httpPort is static, a later instance starts probing from the port the previous one
            // reached. Only listener and socket errors advance the port; any other exception
            // leaves the constructor.
            while(!done)
            {
                try
                {
                    httplistener = new HttpListener();
                    httplistener.Prefixes.Add(BASEURL);
                    httplistener.Start();
                    httplistener.BeginGetContext(ListenerCallback, httplistener);
                    done = true;
                    // This marks that some instance has bound a port. The HttpPort getter waits
                    // for this flag before it reports httpPort.
                    Interlocked.Increment(ref isPortSet);

                    Log.Info("HTTP listener is listening on port " + httpPort);
                }
                catch(Exception ex) when (ex is HttpListenerException || ex is System.Net.Sockets.SocketException) // Mono reports a taken port as a SocketException
                {
                    // The port and the base address move together, so the next Prefixes.Add uses
                    // the new port.
                    ++httpPort;
                    BASEURL = string.Format("http://localhost:{0}/", httpPort);
                }
            }


            // The user is set only after the listener runs. Requests that arrive with no user get
            // an empty response and listening continues.
            CurrentUser = model.CurrentUser;

            // Start the page navigation.
            webBrowser1.Navigate(BASEURL + "?action=loadnewsfeed");

            // Listen for when the user is authenticated
            AuthenticationChangedEventHandler = new EventHandler<AuthenticationChangedEventArgs>(Controller_AuthenticationChanged);
            controller.AuthenticationChanged += AuthenticationChangedEventHandler;
            // Handle any requests to change the current feed
            NavFeedToRequestEventHandler = new EventHandler<NavChanged>(Controller_NavFeedToRequest);
            controller.NavFeedToRequest += NavFeedToRequestEventHandler;
            // handle any changes to the current user object, which normally relate to name or other item needed for the nav pane
            CurrentUserPropertiesChangedEventHandler = new EventHandler(Model_CurrentUserPropertiesChanged);
            model.CurrentUserPropertiesChanged += CurrentUserPropertiesChangedEventHandler;
        }

        private void CheckOs()
        {
            Version osVersion = Environment.OSVersion.Version;
            // 5.0 = Windows 2000
            // 5.1 = Windows XP
            // 5.2 = Windows XP 64 bit or Windows Server 2003
            // 6.0 = Windows Vista or Windows Server 2008 (Longhorn Server)
            // 6.1 = Windows 7 or Windows Server 2008 R2
            // 6.2 = Windows 8 or Windows Server 2012

            // Reference: http://msdn.microsoft.com/en-us/library/windows/desktop/ms724833.aspx

            // Blue Screen of Death (BSOD) corruption
            // caused by WPF with .NET < 4.0.2 and Windows XP SP3
            if(osVersion.Major == 5 && osVersion.Minor == 0)
            {
                isOsSupported = false;
            }
        }

        internal static int HttpPort
        {
            get 
            {
                // The getter polls every 100 ms until a listener has bound, so httpPort is never
                // read while the constructor is still probing. Callers must only read it once an
                // instance has bound; otherwise the loop keeps waiting.
                while(Interlocked.Read(ref isPortSet) == 0)
                {
                    Thread.Sleep(100);
                }
                return httpPort;
            }
        }
        

        /// <summary>
        /// This will let us know that we need to change the Nav shown for this window based on a user
        /// activity
        /// </summary>
        /// <param name="sender">the sender object of this event</param>
        /// <param name="e">the event args object containing eh requested nav state</param>
        private void Controller_NavFeedToRequest(object sender, NavChanged e)
        {
            if(!isOsSupported)
            {
                return;
            }
            string qs = string.Format("action={0}", e.Action);
            // A negative ObjectId means the action carries no data parameter.
            if(e.ObjectId >= 0)
            {
                qs = string.Format("{0}&data={1}", qs, e.ObjectId);
            }
            NavigateTo(qs);
        }

        /// <summary>
        /// This handles the form closing so that we can stop the background thread.
        /// </summary>
        /// <param name="sender">the sender of this event</param>
        /// <param name="e">parameters associated with this event</param>
        private void Controller_AuthenticationChanged(object sender, AuthenticationChangedEventArgs e)
        {
            if(!isOsSupported)
            {
                return;
            }
            // On sign-in the welcome and loading flags and the filters are reset, so the new user
            // gets the first-run flow and the default feed.
            if(e.User != null)
            {
                CurrentUser = e.User;
                hasShownWelcome = false;
                hasHandledLoading = false;
                newsfeedSortState = "All";
                searchNavState = "all";
                LoadView();
            }
            else
            {
                // After sign-out, requests are answered empty until a user is set again.
                CurrentUser = null;
            }
        }

        private void Model_CurrentUserPropertiesChanged(object sender, EventArgs e)
        {
            CurrentUser = model.CurrentUser; // this should invoke setting of the browser's user object and navigation.
        }

        private void ResetStoryCursor()
        {
            // MinValue marks "no fetch yet". GetMoreNews and GetComments both treat it as having
            // no fetch time.
            storyCursorIndex = 0;
            storyCursors = null;
            storyCursorFetchTime = DateTime.MinValue;
        }

        /// <summary>
        /// Navigates the embedded HTML control to the view/command requested. 
        /// </summary>
        /// <param name="querystring">The URL and parameters to the local server</param>
        private void NavigateTo(string querystring)
        {
            // Requests arrive on listener threads and the browser must be driven from the UI
            // thread. Invoke is synchronous, so the caller waits until navigation has been
            // started.
            if(this.InvokeRequired)
            {
                this.Invoke(new NavDelegate(NavigateTo), new object[] { querystring});
                return;
            }

            // This is stored before navigating so RefreshView can repeat the last navigation.
            lastQueryString = querystring;
            
            // Append a timestamp to the webbrowser navigate command.  This will allow us to bypass the cache
            webBrowser1.Navigate(string.Format("{0}?{1}&cb={2}", BASEURL, querystring, DateTime.Now.TimeOfDay.Milliseconds)); 
        }


        private void ShowQuestion(string question)
        {
        }

        /// <summary>
        /// This will display an informational message to the user.
        /// </summary>
        /// <param name="message">the message to display to the user</param>
        private void ShowMessageAndWait(string message)
        {
            // The flag is set before the message is marshalled. ShowMessage clears it only after
            // the box is closed, so the loop below ends only once the user dismisses it.
            showingMessage = 1;
            ShowMessage(message);
            // need to block here so the OnFSClosing doesn't return before the message is shown to the user....
            while(System.Threading.Interlocked.Read(ref showingMessage) == 1)
            {
                // Polling every 100 ms keeps this thread, and the request or shutdown it serves,
                // from returning early.
                System.Threading.Thread.Sleep(100);
            }
        }

        /// <summary>
        /// This will display an informational message to the user without blocking because it
        /// knows that the user does not care about dismissing it.
        /// </summary>
        /// <param name="message">the message to display to the user</param>
        private void ShowMessage(string message)
        {
            if(this.InvokeRequired)
            {
                this.Invoke(new MessageDelegate(ShowMessage), new object[]{ message });
                return;
            }
            ApplicationMessageBox.ShowMessage(this.ParentForm, message);
            // This is reached only after the modal box returns, so clearing here releases the wait
            // loop.
            System.Threading.Interlocked.Exchange(ref showingMessage, 0); // the user closed the message for sure
        }

        /// <summary>
        /// This will display an informational message to the user.
        /// </summary>
        /// <param name="message">the message to display to the user</param>
        /// <param name="ex">the exception encountered</param>
        private void ShowErrorMessageAndWait(string message, Exception ex)
        {
            showingMessage = 1;
            ShowErrorMessage(message, ex);
            // need to block here so the OnFSClosing doesn't return before the message is shown to the user....
            while(System.Threading.Interlocked.Read(ref showingMessage) == 1)
            {
                System.Threading.Thread.Sleep(100);
            }
        }

        /// <summary>
        /// This will display an informational message to the user along with a copy
        /// detailed message in a copyable dialog
        /// </summary>
        private void ShowErrorMessage(string message, Exception ex)
        {
            if(this.InvokeRequired)
            {
                this.Invoke(new ErrorMessageDelegate(ShowErrorMessage), new object[]{ message, ex });
                return;
            }
            ApplicationMessageBox.ShowError(this.ParentForm, message, ex);
            // This is cleared after ShowError returns, which releases ShowErrorMessageAndWait.
            System.Threading.Interlocked.Exchange(ref showingMessage, 0); // the user closed the message for sure
        }

        /// <summary>
        /// Refreshes the view listed
        /// </summary>
        /// <param name="isBackgroundRefresh">should the refresh be refreshing data?</param>
        public override void RefreshView(bool isBackgroundRefresh)
        {
            if(!isOsSupported)
            {
                return;
            }
            if(!isBackgroundRefresh)
            {
                // A non-background refresh repeats the last navigation. Only before any navigation
                // does it reload the page from scratch.
                if(string.IsNullOrEmpty(lastQueryString))
                {
                    webBrowser1.Refresh(WebBrowserRefreshOption.Completely);
                }
                else
                {
                    NavigateTo(lastQueryString);
                }
            }
        }

        /// <summary>
        /// Show the appropriate view
        /// </summary>
        /// <param name="view">The view to show</param>
        public override void ShowView(PulseSubViews view)
        {
            ShowView(view, null);
        }

        /// <summary>
        /// Show the appropriate view
        /// </summary>
        /// <param name="view">The view to show</param>
        /// <param name="data">The data associated with the view (e.g. post id, fromid,etc.)</param>
        public void ShowView(PulseSubViews view, object data)
        {
            if(!isOsSupported)
            {
                return;
            }
            string button = "";
            switch (view)
            {
                case PulseSubViews.NF_NewsFeed:
                    button = "loadnewsfeed";
                    break;
                case PulseSubViews.NF_Users_Followed:
                    button = "loadpeopledirectory";
                    break;
                case PulseSubViews.NF_Search:
                    button = "loadnewsfeedsearch";
                    break;
                case PulseSubViews.PF_Wall:
                    button = "loadwall";
                    break;
                case PulseSubViews.NF_Story:
                    button = "loadstory";
                    break;
                default:
                    break;
            }
            if (data != null)
            {
                // The data is URL-encoded so ids or terms containing '&' or '=' stay one
                // parameter.
                button = string.Format("{0}&data={1}", button, HttpUtility.UrlEncode(data.ToString()));
            }
            NavigateTo(string.Format("action={0}", button));
        }

        public override void ShowHelp()
        {
            Shared.ApplicationHelper.ShowHelpTopic(helpTopic);
        }

        /// <summary>
        /// Loads the current user's news feed from the server
        /// </summary>
        private void LoadView()
        {
            string view = "newsfeed";
            // For now, bring them to the Newsfeed most recent area
            string sortby = "topnews";
            string byfilter = "all";

            // changes to navigateto
            string qs = string.Format("action=loadnewsfeed&view={0}&sortby={1}&filter={2}", view, sortby, byfilter);
            NavigateTo(qs);
        }

        /// <summary>
        /// This function resume listening to calls after having past the last one
        /// </summary>
        private void ResumeListening()
        {
            try
            {
                httplistener.BeginGetContext(ListenerCallback, httplistener);
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// This function listens for messages from the internal HTML file displayed by the browser control and responds as needed
        /// </summary>
        /// <param name="result">The HTTP response being listened to</param>
        public void ListenerCallback(IAsyncResult result)
        {
            // Requests are handled one at a time. The next BeginGetContext is issued only after
            // this request has been answered, and both locks are held for the whole request. Any
            // code that needs both locks must take locker before userLock, as here, or the two
            // orders can deadlock. The CurrentUser property re-enters userLock on this same
            // thread, which Monitor allows.
            lock(locker)
            {
                lock(userLock)
                {
                    // Check to see if the pulse view is on display.
                    if (this.IsDisposed || httplistener == null || !httplistener.IsListening)
                    {
                        // Returning here without ResumeListening ends the accept loop for this
                        // listener. No later request on it will reach this callback.
                        return;
                    }

                    String querystring = String.Empty;  // For debugging
                    HttpListenerResponse res = null;
                    try
                    {

                        HttpListener httpListener = (HttpListener)result.AsyncState;
                        HttpListenerContext context = httpListener.EndGetContext(result);
                        HttpListenerRequest req = context.Request;
                        res = context.Response;
                        // No signed-in user means no page can be built. The response is closed
                        // empty and listening resumes.
                        if(currentUser == null)
                        {
                            res.Close();
                            ResumeListening();
                            return;
                        }
                        querystring = req.RawUrl; // For debugging
                        // A request without a query string has no action, so it is answered empty.
                        if(req.QueryString.Count == 0)
                        {
                            res.Close();
                            ResumeListening();
                            return;
                        }

                        byte[] buffer = null;

                        // Request is a GET ?action=loadnewsfeed&data=objectid
                        String action = req.QueryString["action"];

                        switch (action)
                        {
                            case "navigate":
                                HandleNavTo(req, res, ref buffer);
                                break;
                            case "loadwall":
                                HandleLoadWall(req, res, ref buffer);
                                break;
                            case "loadinfo":
                                HandleLoadInfo(req, res, ref buffer);
                                break;
                            case "getwallfeed": // Used on Wall view for most recent and sorted by post/comment/update
                                HandleGetWallFeed(req, res, ref buffer);
                                break;
                            case "loadnewsfeed":
                                HandleLoadNewsFeed(req, res, ref buffer);
                                break;
                            case "loadnewsfeedwelcome":
                                HandleLoadNewsFeedWelcome(req, res, ref buffer);
                                break;
                            case "loadingpageloaddata":
                                HandleLoadingPageLoadData(req, res, ref buffer);
                                break;
                            case "loadnavpane":
                                HandleLoadNavPane(req, res, ref buffer);
                                break;
                            case "loadnavpanewall":
                                HandleLoadNavPaneWall(req, res, ref buffer);
                                break;
                            case "loadnotifications":
                                HandleLoadNotifications(req, res, ref buffer);
                                break;
                            case "loadpeopledirectory":
                                HandleLoadPeopleDirectory(req, res, ref buffer);
                                break;
                            case "loadappsdirectory":
                                HandleLoadAppsDirectory(req, res, ref buffer);
                                break;
                            case "loadassetsdirectory":
                                HandleLoadAssetsDirectory(req, res, ref buffer);
                                break;
                            case "loadfavoritesdirectory":
                                HandleLoadFavoritesDirectory(req, res, ref buffer);
                                break;
                            case "loadbookmarksdirectory":
                                HandleLoadBookmarksDirectory(req, res, ref buffer);
                                break;
                            case "editsettings":
                                ShowEditSettingsView();
                                break;
                            case "invitecoworkers":
                                InviteCoworkers();
                                break;
                            case "objectimage":
                                HandleObjectImage(req, res, ref buffer);
                                break;
                            case "resourceimage":
                                HandleResourceImage(req, res, ref buffer);
                                break;
                            case "getmostrecentnews":
                                HandleGetmostRecentNews(req, res, ref buffer);
                                break;
                            case "gettopnews":
                                HandleGetTopNews(req, res, ref buffer);
                                break;
                            case "getmorenews":
                                HandleGetMoreNews(req, res, ref buffer);
                                break;
                            case "getbookmarks":
                                HandleGetBookmarks(req, res, ref buffer);
                                break;
                            case "getcomments":
                                HandleGetComments(req, res, ref buffer);
                                break;
                            case "addpost":
                                HandleAddPost(req, res, ref buffer);
                                break;
                            case "like":
                                HandleAddLike(req, res, ref buffer);
                                break;
                            case "removestory":
                                HandleRemoveStory(req, res, ref buffer);
                                break;
                            case "commentonstory":
                                HandleCommentOnStory(req, res, ref buffer);
                                break;
                            case "hasmore":
                                HandleHasMore(req, res, ref buffer);
                                break;
                            case "addbookmark":
                                HandleAddBookmark(req, res, ref buffer);
                                break;
                            case "loadpeoplelist":
                                HandleLoadPeopleList(req, res, ref buffer);
                                break;
                            case "loadapplicationlist":
                                HandleLoadApplicationList(req, res, ref buffer);
                                break;
                            case "loadassetlist":
                                HandleLoadAssetList(req, res, ref buffer);
                                break;
                            case "loadfavoriteslist":
                                HandleLoadFavoritesList(req, res, ref buffer);
                                break;
                            case "loadfavoritesforuser":
                                HandleLoadFavoritesForUser(req, res, ref buffer);
                                break;
                            case "addfollow":
                                HandleFollow(req, res, ref buffer);
                                break;
                            case "addfavorite":
                                HandleAddFavorite(req, res, ref buffer);
                                break;
                            case "getfollowers":
                                HandleGetFollowers(req, res, ref buffer);
                                break;
                            case "getfollowings":
                                HandleGetFollowings(req, res, ref buffer);
                                break;
                            case "loadnotificationslist":
                                HandleLoadNotificationsList(req, res, ref buffer);
                                break;
                            case "configureappnotifications":
                                ShowAppNotificationSettings();
                                break;
                            case "editnotificationsettings":
                                ShowEditNotificationSettingsView();
                                break;
                            case "visittrialcenter":
                                HandleVisitTrialCenter();
                                break;
                            case "getpulsemobile":
                                HandleGetPulseMobile();
                                break;
                            case "gettimeline":
                                HandleGetTimeline(req, res, ref buffer);
                                break;
                            case "getstory":
                                HandleGetStory(req, res, ref buffer);
                                break;
                            case "getstories":
                                HandleGetStories(req, res, ref buffer);
                                break;
                            case "loadstory":
                                HandleLoadStory(req, res, ref buffer);
                                break;
                            case "saveinfo":
                                HandleSaveInfo(req, res, ref buffer);
                                break;
                            case "getusers":
                                HandleGetUsers(req, res, ref buffer);
                                break;
                            case "chooseimage":
                                HandleChooseImage(req, res, ref buffer);
                                break;
                            case "gettimelinenews":
                                HandleGetTimelineNews(req, res, ref buffer);
                                break;
                            case "gettimelinewallfeed":
                                HandleGetTimelineWallFeed(req, res, ref buffer);
                                break;
                            case "doappaction":
                                HandleDoAppAction(req, res, ref buffer);
                                break;
                            case "loadnavpanesearch":
                                HandleLoadNavPaneSearch(req, res, ref buffer);
                                break;
                            case "loadnewsfeedsearch":
                                HandleLoadSearch(req, res, ref buffer);
                                break;
                            case "loadnewsfeedsearchbytype":
                                HandleLoadSearchType(req, res, ref buffer);
                                break;
                            case "loadisenselist":
                                HandleLoadISenseList(req, res, ref buffer);
                                break;
                            case "navviewtowall":
                                HandleNavViewToWall(req, res, ref buffer);
                                break;
                            case "navviewtostorydetails":
                                HandleNavViewToStoryDetails(req, res, ref buffer);
                                break;
                            case "loadnewsfeedtoday":
                                HandleLoadNewsFeedToday(req, res, ref buffer);
                                break;
                            case "followstory":
                                HandleFollowStory(req, res, ref buffer);
                                break;
                            case "promptuser":
                                HandlePromptUser(req, res, ref buffer);
                                break;
                            case "showmessage":
                                HandleShowMessage(req, res, ref buffer);
                                break;
                            case "invokescript":
                                HandleInvokeScript(req, res, ref buffer);
                                break;
                            case "clearfeedhasbeenshown":
                                hasShownWelcome = true;
                                break;
                            case "getnavcounts":
                                HandleGetNavCounts(req, res, ref buffer);
                                break;
                            case "help":
                                HandleShowHelp(req, res, ref buffer);
                                break;

                        }
                        if (buffer != null)
                        {
                            if (httpPort != httpPortDefault && action != "objectimage" && action != "resourceimage") // Be sure to not do anything to images returned
                            {
                                // The body is decoded as UTF-8, changed, and encoded again, so
                                // ContentLength64 below must be taken from the new buffer, not the
                                // old one.
                                string str = new string(encoding.GetChars(buffer));
                                // replace http://localhost:8090/... with current base url
                                str = str.Replace(BASEURLDEFAULT, BASEURL);
                                buffer = encoding.GetBytes(str);
                            }

                            res.ContentLength64 = buffer.Length;
                            System.IO.Stream stream = res.OutputStream;
                            stream.Write(buffer, 0, buffer.Length);
                            stream.Close();
                        }
                        else
                        {
                            // Actions that produce no body, including unknown actions and actions
                            // that only open dialogs, still get a complete zero-length response.
                            // Without it the browser would wait on the request.
                            res.ContentLength64 = 0;
                            System.IO.Stream stream = res.OutputStream;
                            stream.Close();
                        }
                    }
                    catch (HttpListenerException htex)
                    {
                        // This tries to finish the response with an empty body. Any failure here
                        // is ignored so the error can still be logged.
                        try{
                            Log.Error("Exception: QueryString: " + querystring);
                            res.ContentLength64 = 0;
                            System.IO.Stream stream = res.OutputStream;
                            stream.Close();
                        
                        }catch{}
                        // Listener errors are only logged; no dialog is shown for them.
                        Log.Error(htex);
                    }
                    catch (Exception ex)
                    {
                        try{
                            Log.Error("Exception: QueryString: " + querystring);
                            res.ContentLength64 = 0;
                            System.IO.Stream stream = res.OutputStream;
                            stream.Close();
                        
                        }catch{}
                        // The error box blocks this request while both locks are held. No other
                        // request is served until it is closed.
                        ShowErrorMessageAndWait("ListenerCallback error", ex);
                    }

                    // This re-arms the listener for the next request after every answered, empty
                    // or failed request. It is the only re-arm on the normal path, so any early
                    // return above must call ResumeListening itself.
                    ResumeListening();
                }
            }
        }

        private void HandleDoAppAction(HttpListenerRequest request, HttpListenerResponse response, ref byte[] buffer)
        {
            try
            {
                int appId = Int32.Parse(request.QueryString["app"]);
                int serverId = Int32.Parse(request.QueryString["server"]);
                string appAction = request.QueryString["appaction"];
                string actionData = request.QueryString["data"];
                // A missing or non-numeric app or server id is logged and the action is skipped.
                DoAppAction(appId, serverId, appAction, actionData);
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        private void DoAppAction(int app, int server, string action, string data)
        {
            if(this.InvokeRequired)
            {
                this.Invoke(new AppActionDelegate(DoAppAction), new object[]{app, server, action, data});
                return;
            }
            PulseController.Default.SignalApplicationActionRequested(app, server, action, data);
        }

        private void HandleShowHelp(HttpListenerRequest request, HttpListenerResponse response, ref byte[] buffer)
        {
            string view = request.QueryString["view"];
           
            string topic;
            switch(view)
            {
                case "newsfeed":
                    if(newsfeedNavState == "loadnewsfeedwelcome")
                    {
                        topic = "Start Help.htm";
                    }
                    else
                    {
                        topic = "News Feed.htm";
                    }
                    break;
                case "wall":
                    // Wall, info and editinfo help requires numeric id and type parameters. A
                    // missing or non-numeric id throws and is reported by ListenerCallback.
                    int id = Int32.Parse(request.QueryString["id"]);
                    string type = request.QueryString["type"];
                    switch(type)
                    {
                        case "user":
                            if(id == CurrentUser.Id)
                            {
                                topic = "My Wall.htm";
                            }
                            else
                            {
                                topic = "Colleague Walls.htm";
                            }
                            break;
                        case "asset":
                            topic = "Server Walls.htm";
                            break;
                        case "app":
                            topic = "Application Walls.htm";
                            break;
                        default:
                            topic = "Start Help.htm";
                            break;
                    }
                    break;
                case "info":
                    // In C#, variables declared in one switch section are in scope for the whole
                    // switch block. So id and type, declared under "wall", are reused here without
                    // a new declaration.
                    id = Int32.Parse(request.QueryString["id"]);
                    type = request.QueryString["type"];
                    switch(type)
                    {
                        case "user":
                            if(id == CurrentUser.Id)
                            {
                                topic = "My Profile.htm";
                            }
                            else
                            {
                                topic = "Colleague Profiles.htm";
                            }
                            break;
                        case "asset":
                            topic = "Server Profiles.htm";
                            break;
                        case "app":
                            topic = "Application Profile.htm";
                            break;
                        default:
                            topic = "Start Help.htm";
                            break;
                    }
                    break;
                case "editinfo":
                    id = Int32.Parse(request.QueryString["id"]);
                    type = request.QueryString["type"];
                    switch(type)
                    {
                        case "user":
                            if(id == CurrentUser.Id)
                            {
                                topic = "Manage Profile.htm";
                            }
                            else
                            {
                                topic = "Change Thing's Profile.htm";
                            }
                            break;
                        case "asset":
                            topic = "Change Thing's Profile.htm";
                            break;
                        case "app":
                            topic = "Change Thing's Profile.htm";
                            break;
                        default:
                            topic = "Start Help.htm";
                            break;
                    }
                    break;
                case "people":
                    topic = "Colleague.htm";
                    break;
                case "assets":
                    topic = "Servers.htm";
                    break;
                case "applications":
                    topic = "Application.htm";
                    break;
                case "searchview":
                    topic = "Search Stories.htm";
                    break;
                case "favorites":
                    topic = "Favorites.htm";
                    break;
                case "bookmarks":
                    topic = "Bookmark.htm";
                    break;
                case "story":
                    topic = "Story.htm";
                    break;
                case "notifications":
                    topic = "Notifications.htm";
                    break;
                case "follow":
                    topic = "Follow.htm";
                    break;
                default:
                    topic = "Start Help.htm";
                    break;
            }
            Shared.ApplicationHelper.ShowHelpTopic(topic);
        }

        private void HandleInvokeScript(HttpListenerRequest request, HttpListenerResponse response, ref byte[] buffer)
        {
            string function = request.QueryString["function"];
            string data = request.QueryString["data"];
            InvokeScript(function, data);
        }

        private void InvokeScript(string function, string data)
        {
            if(this.InvokeRequired)
            {
                this.Invoke(new InvokeScriptDelegate(InvokeScript), new object[]{function, data});
                return;
            }
            try
            {
                // The script function receives exactly one argument, the data string. Script
                // errors are logged rather than sent back to the page.
                webBrowser1.Document.InvokeScript(function, new object[]{data});
            }
            catch (Exception ex)
            {
                Log.Error("InvokeScript Error.", ex);
            }
        }
      

        /// <summary>
        /// Navigates to the tertiary nav action requested.
        /// </summary>
        /// <param name="request">The HTTP request includes the objectId of the wall to view + the parameter "data"</param>
        private void HandleNavViewToWall(HttpListenerRequest request, HttpListenerResponse response, ref byte[] buffer)
        {
            int objectId = Int32.Parse(request.QueryString["data"]);
            // The profile view is set up before the tab changes, so the tab opens on this object's
            // wall.
            controller.ShowProfileView(PulseSubViews.PF_Wall, objectId); // Show the profile view
            controller.OnActivityFeedLinkClicked(); // Change the tab and show the newsfeed view with nav for this user.
        }

        private void HandleNavViewToStoryDetails(HttpListenerRequest request, HttpListenerResponse response, ref byte[] buffer)
        {
            int objectId = Int32.Parse(request.QueryString["data"]);
            controller.ShowStoryDetailsView(PulseSubViews.NF_Story, objectId);
            controller.OnActivityFeedLinkClicked(); // Change the tab and show the newsfeed view with nav for this user.
        }

        /// <summary>
        /// When someone clicks on the words start or manage your trial key this site is launched.
        /// </summary>
        private void HandleVisitTrialCenter()
        {
            try
            {
                Process.Start("http://www.vendor.example/Trial-Center/SQL-diagnostic-manager/");
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        private void HandleGetPulseMobile()
        {
            if(this.InvokeRequired)
            {
                // Dialogs must be owned by the UI thread. Invoke keeps the request waiting until
                // the dialog closes.
                this.Invoke((MethodInvoker)HandleGetPulseMobile);
                return;
            }
            using(PulseGettingStartedDialog dialog = new PulseGettingStartedDialog(null, GettingStartedPage.Mobile))
            {
                dialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// Navigates to the action requested.
        /// </summary>
        /// <param name="request">The HTTP request</param>
        private void HandleNavTo(HttpListenerRequest request, HttpListenerResponse response, ref byte[] buffer)
        {
            string navto = request.QueryString["navto"];
            string qs = string.Format("action={0}", navto);
            // The data value is forwarded only when the query carries more than three keys in
            // total. With fewer, only the navto action is passed on.
            if (request.QueryString.Keys.Count > 3)
            {
                string data = request.QueryString["data"];
                qs = string.Format("{0}&data={1}", qs, data);
            }
            NavigateTo(qs);
        }

        private string GetNewsFeedBaseHtml(string html)
        {
            // Script and style tags that reference files are replaced by the embedded resource
            // text, because the local listener does not serve those files. The tag strings must
            // match the HTML byte for byte, or the reference stays in the page.
            html = html.Replace(JQUERYBLOCK, string.Format("<script>{0}</script>", Properties.Resources.jquery));
            html = html.Replace(JQUERYPLUGINSBLOCK, string.Format("<script>{0}</script>", Properties.Resources.NewsFeedJqueryPlugins));
            html = html.Replace(JSPULSEBLOCK, string.Format("<script>{0}</script>", Properties.Resources.NewsFeedPulse));
            html = html.Replace(CSSBLOCK, string.Format("<style>{0}</style>", Properties.Resources.NewsFeedStyle));
            // These markers are replaced by raw script text with no script tag, so they must sit
            // inside an existing script block in the HTML.
            html = html.Replace(JSNEWSFEEDSTORYCODEBLOCK, Properties.Resources.NewsFeedStoryCode);
            html = html.Replace(JSNEWSFEEDDISPLAYTIMECODE, Properties.Resources.NewsFeedDisplayTimeCode);            
            html = html.Replace(JSNEWSFEEDISENSECODE, Properties.Resources.NewsFeedIntellisenseCode);
            html = html.Replace(JSNEWSFEEDSTORYACTIONSCODE, Properties.Resources.NewsFeedStoryActionsCode);
            html = html.Replace(JSNEWSFEEDTIMELINECODE, Properties.Resources.NewsFeedActivityTimelineCode);
            html = html.Replace(JSNEWSFEEDTERTIARYNAVCODE, Properties.Resources.NewsFeedTertiaryNavCode);
            html = html.Replace(JSNEWSFEEDPROFILECODE, Properties.Resources.NewsFeedProfileCode);
            html = html.Replace(JSNEWSFEEDDIALOGCODE, Properties.Resources.NewsFeedDialogCode);
            return html;
        }



        /// <summary>
        /// Gets the string of HTML for the News Feed.
        /// </summary>
        private void HandleLoadNewsFeed(HttpListenerRequest request, HttpListenerResponse response, ref byte[] buffer)
        {
            if(currentUser == null)
            {
                return;
            }

            // The loading page is shown once per sign-in for a new user on the news feed tab.
            // hasHandledLoading is set by HandleLoadingPage and cleared on authentication.
            if(controller.GetActiveViewType() == PulseViewType.NewsFeed && model.IsNewUser && !hasShownWelcome && !hasHandledLoading)
            {
                HandleLoadingPage(request, response, ref buffer);
                return;
            }

            profileNavState = "loadwall";
            newsfeedNavState = "loadnewsfeed";
            StringBuilder jsinit = new StringBuilder();
            string html = GetNewsFeedBaseHtml(Properties.Resources.NewsFeed);            
            helpTopic = "News Feed.htm";
            // Each handler writes into the page's init block the variables its script reads at
            // load.
            jsinit.Append(string.Format("currentUserId = {0};", currentUser.Id));
            jsinit.Append(string.Format("sortby = \"{0}\";", newsfeedSortState));

            // The init block is filled after the resources are inlined, so markers inside the
            // inlined scripts are filled too.
            html = html.Replace(JSINITBLOCK, jsinit.ToString());

            buffer = encoding.GetBytes(html);
            // A freshly served feed page starts paging from the beginning.
            ResetStoryCursor();
            
            // -1 means no object id, so the nav pane is loaded for the signed-in user.
            controller.SignalNavNeedsChange("loadnavpane", -1);
        }

        private void HandleLoadingPage(HttpListenerRequest request, HttpListenerResponse response, ref byte[] buffer)
        {
            hasHandledLoading = true;
            StringBuilder jsinit = new StringBuilder();
            string html = GetNewsFeedBaseHtml(Properties.Resources.NewsFeedLoading);  
            jsinit.Append(string.Format("currentUserId = {0};", currentUser.Id));
            html = html.Replace(JSINITBLOCK, jsinit.ToString());
            buffer = encoding.GetBytes(html);
        }
    
        /// <summary>
        /// Gets the callback from the main UI call to start the loading sequence
        /// This sequence will call the web service twice to preload the top news
        /// and to preload the comments. The third call loads the story in the UI
        /// where it is much quicker as we are exactly following the async agreements
        /// </summary>
        private void HandleLoadingPageLoadData(HttpListenerRequest request, HttpListenerResponse response, ref byte[] buffer)
        {
            int[] cursors = null;
            // This preloads the top news. A non-empty cursor list fills the cache that
            // HandleGetTopNews may reuse within 60 seconds, and then the page loads the feed.
            // Otherwise the welcome page is shown.
            List<Story> stories = pulse.GetTopNews(currentUser.Id, defaultNumStories, defaultNumStoryCursors, defaultMaxStoryComments, ref cursors);
            if(cursors != null && cursors.Length > 0)
            {
                storyCursors = cursors;
                topNewsCacheTimestamp = DateTime.Now;
                topNewsCache = stories;
                topNewsCacheCursors = cursors;
                this.InvokeScript("LoadNewsFeed", "");
            }
            else
            {
                this.InvokeScript("LoadWelcomePage", "");
            }
        }

        /// <summary>
        /// Gets the string of HTML that makes up the news feed
        /// </summary>
        private void HandleLoadNewsFeedWelcome(HttpListenerRequest request, HttpListenerResponse response, ref byte[] buffer)
        {
            if(currentUser == null)
            {
                return;
            }
            profileNavState = "loadwall";
            newsfeedNavState = "loadnewsfeedwelcome";
            StringBuilder jsinit = new StringBuilder();
            string html = GetNewsFeedBaseHtml(Properties.Resources.NewsFeedWelcome);
            helpTopic = "Start Help.htm";
            jsinit.Append(string.Format("currentUserId = {0};", currentUser.Id));
            jsinit.Append(string.Format("currentUserName = \"{0}\";", StoryUtility.EscapeJson(currentUser.FirstName)));

            html = html.Replace(JSINITBLOCK, jsinit.ToString());

            buffer = encoding.GetBytes(html);
            
            controller.SignalNavNeedsChange("loadnavpane", -1);
        }

        /// <summary>
        /// Gets the string of HTML that makes up the news feed. This is the same as HandleLoadNewsFeed
        /// but is if notifications is defaulted as today.
        /// </summary>
        private void HandleLoadNewsFeedToday(HttpListenerRequest request, HttpListenerResponse response, ref byte[] buffer)
        {
            StringBuilder jsinit = new StringBuilder();
            string html = GetNewsFeedBaseHtml(Properties.Resources.NewsFeedToday);
            jsinit.Append(string.Format("currentUserId = {0};", currentUser.Id));
            jsinit.Append(string.Format("sortby = \"{0}\";", newsfeedSortState));
            html = html.Replace(JSINITBLOCK, jsinit.ToString());
            buffer = encoding.GetBytes(html);
        }

        /// <summary>
        /// Gets the string of HTML that makes up the news feed
        /// </summary>
        private void HandleLoadWall(HttpListenerRequest request, HttpListenerResponse response, ref byte[] buffer)
        {
            profileNavState = "loadwall";
            newsfeedNavState = "loadnewsfeed";
            StringBuilder jsinit = new StringBuilder();
            int objectId = Int32.Parse(request.QueryString["data"]);
            string html = GetNewsFeedBaseHtml(Properties.Resources.NewsFeed);

            bool isView = true;
            bool isModify = true;
            bool isFollow = false;
            bool isFavorite = false;
            IDirectoryObject obj = pulse.GetInfoAboutObject(currentUser.Id, objectId, out isFollow, out isFavorite);
            string objtype = "app";

            helpTopic = "Application Walls.htm";
            if(obj is Asset)
            {
                objtype = "asset";
                // Only assets are checked against the model's authorization. Applications and
                // users keep view and update set to true at this point.
                isView = model.IsUserAuthorizedForAsset(obj.Id);
                isModify = model.IsUserAuthorizedToUpdateAsset(obj.Id);
                helpTopic = "Server Walls.htm";
            }
            else if(obj is User)
            {
                objtype = "user";
                if(objectId == CurrentUser.Id)
                {
                    isModify = false;
                    helpTopic = "My Wall.htm";
                }
                else
                {
                    helpTopic = "Colleague Walls.htm";
                }
            }

            jsinit.Append(string.Format("currentUserId = {0};", currentUser.Id));
            jsinit.Append(string.Format("objectId = {0};", objectId));
            jsinit.Append(string.Format("imageId = {0};", obj.ImageId));
            jsinit.Append(string.Format("objecttype = \"{0}\";", objtype));
            // bool.ToString gives "True" or "False", so the value is lower-cased to form a
            // JavaScript literal.
            jsinit.Append(string.Format("canviewobject = {0};", isView.ToString().ToLower()));
            jsinit.Append(string.Format("canupdateobject = {0};", isModify.ToString().ToLower()));
            jsinit.Append(string.Format("isfollowing = {0};", isFollow.ToString().ToLower()));
            jsinit.Append(string.Format("isfavorite = {0};", isFavorite.ToString().ToLower()));
            jsinit.Append("view = 'wall';");

            html = html.Replace(JSINITBLOCK, jsinit.ToString());

            buffer = encoding.GetBytes(html);
            ResetStoryCursor();

            controller.SignalNavNeedsChange("loadnavpanewall", objectId);
        }

        /// <summary>
        /// Gets the string of HTML that makes up the news feed
        /// </summary>
        private void HandleLoadStory(HttpListenerRequest request, HttpListenerResponse response, ref byte[] buffer)
        {
            StringBuilder jsinit = new StringBuilder();
            int postId = Int32.Parse(request.QueryString["data"]);
            string html = GetNewsFeedBaseHtml(Properties.Resources.NewsFeed);
            helpTopic = "Story.htm";
            jsinit.Append(string.Format("currentUserId = {0};", currentUser.Id));
            jsinit.Append(string.Format("objectId = {0};", postId));
            jsinit.Append("view = 'story';");

            html = html.Replace(JSINITBLOCK, jsinit.ToString());

            buffer = encoding.GetBytes(html);

            Story story = pulse.GetStory(currentUser.Id, postId);
            if (story != null)
            {
                // The wall nav pane is loaded for the user the story was posted to, and is left
                // unchanged if the story is missing.
                controller.SignalNavNeedsChange("loadnavpanewall", story.ToUserId);
            }
            else
            {
                Log.WarnFormat("HandleLoadStory: Story {0} was requested for user {1}, but it was not found", postId, currentUser.Id);
            }
        }

        /// <summary>
        /// Gets the string of HTML that makes up the info area
        /// </summary>
        private void HandleLoadInfo(HttpListenerRequest request, HttpListenerResponse response, ref byte[] buffer)
        {
            profileNavState = "loadinfo";
            newsfeedNavState = "loadnewsfeed";
            StringBuilder jsinit = new StringBuilder();
            int objectId = Int32.Parse(request.QueryString["data"]);
            string html = GetNewsFeedBaseHtml(Properties.Resources.NewsFeed);

            bool isView = true;
            bool isModify = true;
            bool isFollow = false;
            bool isFavorite = false;
            IDirectoryObject obj = pulse.GetInfoAboutObject(currentUser.Id, objectId, out isFollow, out isFavorite);
            string objtype = "app";

            helpTopic = "Application Profile.htm";
            if(obj is Asset)
            {
                objtype = "asset";
                isView = model.IsUserAuthorizedForAsset(obj.Id);
                isModify = model.IsUserAuthorizedToUpdateAsset(obj.Id);
                helpTopic = "Server Profiles.htm";
            }
            else if(obj is User)
            {
                objtype = "user";
                if(objectId == CurrentUser.Id)
                {
                    helpTopic = "My Profile.htm";
                }
                else
                {
                    // On the info page a user may edit only their own profile; other users'
                    // profiles are read-only.
                    isModify = false;
                    helpTopic = "Colleague Profiles.htm";
                }
            }
            jsinit.Append(string.Format("currentUserId = {0};", currentUser.Id));
            jsinit.Append(string.Format("objectId = {0};", objectId));
            jsinit.Append(string.Format("imageId = {0};", obj.ImageId));
            jsinit.Append(string.Format("canviewobject = {0};", isView.ToString().ToLower()));
            jsinit.Append(string.Format("canupdateobject = {0};", isModify.ToString().ToLower()));
            jsinit.Append(string.Format("isfollowing = {0};", isFollow.ToString().ToLower()));
            jsinit.Append(string.Format("isfavorite = {0};", isFavorite.ToString().ToLower()));
            jsinit.Append("view = 'info';");
            jsinit.Append(string.Format("objecttype = \"{0}\";", objtype));
            jsinit.Append(string.Format("info_type = \"{0}\";", objtype));
            jsinit.Append(string.Format("info_name = \"{0}\";", StoryUtility.EscapeJson(StoryUtility.ProcessLongWord(obj.Name))));
            jsinit.Append(string.Format("info_shortname = \"{0}\";", StoryUtility.EscapeJson(StoryUtility.ProcessLongWord(obj.ShortName))));
            jsinit.Append(string.Format("info_alias = \"{0}\";", StoryUtility.EscapeJson(obj.Alias)));
            jsinit.Append(string.Format("info_deleted = {0};", StoryUtility.BoolToJson(obj.IsDeleted)));
            jsinit.Append(string.Format("info_disabled = {0};", StoryUtility.BoolToJson(obj.IsDisabled)));

            // Owner details are added only when an owner is set, and the owner is read as a User.
            if(obj.OwnerId != null)
            {
                IDirectoryObject owner = pulse.GetInfoAboutObject(currentUser.Id, (int)obj.OwnerId, out isFollow, out isFavorite);
                User ownerUser = owner as User;
                string ownerfullname = ownerUser.FirstName + " " + ownerUser.LastName;
                jsinit.Append(string.Format("info_ownerid = {0};", owner.Id));
                jsinit.Append(string.Format("info_ownerfullname = \"{0}\";", StoryUtility.EscapeJson(StoryUtility.ProcessLongWord(ownerfullname))));
                // The owner's email value comes from the directory Name, read through the
                // interface.
                jsinit.Append(string.Format("info_owneremail = \"{0}\";", StoryUtility.EscapeJson(((IDirectoryObject)ownerUser).Name)));
                jsinit.Append(string.Format("info_ownerworkphone = \"{0}\";", StoryUtility.EscapeJson(ownerUser.WorkPhone)));
                jsinit.Append(string.Format("info_ownermobilephone = \"{0}\";", StoryUtility.EscapeJson(ownerUser.MobilePhone)));
            }

            if(objtype == "user")
            {
                User user = obj as User;
                jsinit.Append(string.Format("info_firstname = \"{0}\";", StoryUtility.EscapeJson(StoryUtility.ProcessLongWord(user.FirstName))));
                jsinit.Append(string.Format("info_lastname = \"{0}\";", StoryUtility.EscapeJson(StoryUtility.ProcessLongWord(user.LastName))));
                jsinit.Append(string.Format("info_title = \"{0}\";", StoryUtility.EscapeJson(StoryUtility.ProcessLongWord(user.Title))));
                jsinit.Append(string.Format("info_workphone = \"{0}\";", StoryUtility.EscapeJson(user.WorkPhone)));
                jsinit.Append(string.Format("info_mobilephone = \"{0}\";", StoryUtility.EscapeJson(user.MobilePhone)));
            }

            html = html.Replace(JSINITBLOCK, jsinit.ToString());

            buffer = encoding.GetBytes(html);

            controller.SignalNavNeedsChange("loadnavpanewall", objectId);
        }


        /// <summary>
        /// Gets the HTML string for the left NavPane that allows navigating to other sections of the application
        /// </summary>
        private void HandleLoadNavPane(HttpListenerRequest request, HttpListenerResponse response, ref byte[] buffer)
        {
            if(currentUser == null)
            {
                return;
            }
            // The directory is loaded before the followed counts are read.
            model.LoadDirectory();
            IDirectoryObjectEx objex = pulse.GetInfoAboutObjectEx(currentUser.Id);

            StringBuilder jsinit = new StringBuilder();
            string html = GetNewsFeedBaseHtml(Properties.Resources.NewsFeedNavigation);
            jsinit.Append(string.Format("currentUserId = {0};", currentUser.Id));
            jsinit.Append(string.Format("currentImageId = {0};", (currentUser as DirectoryObjectBase).ImageId));
            jsinit.Append(string.Format("isnewuser = {0};", StoryUtility.BoolToJson(model.IsNewUser)));
            jsinit.Append(string.Format("username = \"{0}\";", StoryUtility.EscapeJson(currentUser.FullName)));
            jsinit.Append(string.Format("usertitle = \"{0}\";", StoryUtility.EscapeJson(currentUser.Title)));
            jsinit.Append(string.Format("serverscount = {0};", model.Directory.FollowedServers.Count));
            jsinit.Append(string.Format("friendscount = {0};", model.Directory.FollowedUsers.Count));
            jsinit.Append(string.Format("appscount = {0};", model.Directory.FollowedApplications.Count));
            jsinit.Append(string.Format("favoritescount = {0};", (objex.Favorites != null ? objex.Favorites.Length : 0)));
            jsinit.Append(string.Format("bookmarkscount = {0};", objex.BookmarkCount));
            jsinit.Append(string.Format("notificationscount = {0};", objex.NotificationCount));            
            jsinit.Append(string.Format("state = \"{0}\";", newsfeedNavState));

            html = html.Replace(JQUERYBLOCK, string.Format("<script>{0}</script>", Properties.Resources.jquery));
            html = html.Replace(JSINITBLOCK, jsinit.ToString());

            buffer = encoding.GetBytes(html);
        }

        /// <summary>
        /// Gets the HTML string for the left NavPane that allows navigating to other sections of the application
        /// </summary>
        private void HandleLoadNavPaneWall(HttpListenerRequest request, HttpListenerResponse response, ref byte[] buffer)
        {
            StringBuilder jsinit = new StringBuilder();
            int user = Int32.Parse(request.QueryString["data"]);
            // This pane and the notifications pane inline only jQuery, not the full resource set.
            string html = Properties.Resources.NewsFeedNavigationWall;

            IDirectoryObject obj = model.GetPulseObject(user);
            if(obj == null)
            {
                return;
            }

            jsinit.Append(string.Format("currentUserId = {0};", user));
            jsinit.Append(string.Format("currentImageId = {0};", obj.ImageId));
            jsinit.Append(string.Format("username = \"{0}\";", StoryUtility.EscapeJson(obj.Alias)));
            jsinit.Append(string.Format("usertitle = \"{0}\";", (obj is User ? StoryUtility.EscapeJson(((User)obj).Title) : "")));
            jsinit.Append(string.Format("state = \"{0}\";", profileNavState));

            html = html.Replace(JQUERYBLOCK, string.Format("<script>{0}</script>", Properties.Resources.jquery));
            html = html.Replace(JSINITBLOCK, jsinit.ToString());

            buffer = encoding.GetBytes(html);
        }

        /// <summary>
        /// Gets the string of HTML for the NavPane for search pages
        /// </summary>
        private void HandleLoadNavPaneSearch(HttpListenerRequest request, HttpListenerResponse response, ref byte[] buffer)
        {
            StringBuilder jsinit = new StringBuilder();
            string html = GetNewsFeedBaseHtml(Properties.Resources.NewsFeedSearchNavPane);
            jsinit.Append(string.Format("currentUserId = {0};", currentUser.Id));
            jsinit.Append(string.Format("currentImageId = {0};", (currentUser as DirectoryObjectBase).ImageId));
            jsinit.Append(string.Format("searchterm = \"{0}\";", StoryUtility.EscapeJson(lastSearchTerm)));
            jsinit.Append(string.Format("state = \"{0}\";", StoryUtility.EscapeJson(searchNavState)));
            jsinit.Append(string.Format("type = \"{0}\";", StoryUtility.EscapeJson(searchNavState)));
            html = html.Replace(JQUERYBLOCK, string.Format("<script>{0}</script>", Properties.Resources.jquery));
            html = html.Replace(JSINITBLOCK, jsinit.ToString());
            buffer = encoding.GetBytes(html);
            
        }
        /// <summary>
        /// Gets the HTML string for the right NotificationPane part of the application
        /// </summary>
        private void HandleLoadNotifications(HttpListenerRequest request, HttpListenerResponse response, ref byte[] buffer)
        {
            newsfeedNavState = "loadnotifications";
            StringBuilder jsinit = new StringBuilder();
            string html = Properties.Resources.NewsFeedNotifications;
            helpTopic = "Notifications.htm";
            jsinit.Append(string.Format("currentUserId = {0};", currentUser.Id));

            html = html.Replace(JQUERYBLOCK, string.Format("<script>{0}</script>", Properties.Resources.jquery));
            html = html.Replace(JSINITBLOCK, jsinit.ToString());

            buffer = encoding.GetBytes(html);
        }

        /// <summary>
        /// Gets the HTML string for the Seach hit view
        /// </summary>
        private void HandleLoadSearch(HttpListenerRequest request, HttpListenerResponse response,  ref byte[] buffer)
        {
            profileNavState = "loadwall";
            newsfeedNavState = "loadnewsfeed";
            StringBuilder jsinit = new StringBuilder();
            string term = request.QueryString["data"];
            string html = GetNewsFeedBaseHtml(Properties.Resources.NewsFeedSearch);
            helpTopic = "Search Stories.htm";
            jsinit.Append(string.Format("currentUserId = {0};", currentUser.Id));
            jsinit.Append(string.Format("currentImageId = {0};", (currentUser as DirectoryObjectBase).ImageId));
            jsinit.Append(string.Format("searchtype = \"{0}\";", StoryUtility.EscapeJson(searchNavState)));
            jsinit.Append(string.Format("searchterm = \"{0}\";", StoryUtility.EscapeJson(term)));
            html = html.Replace(JSINITBLOCK, jsinit.ToString());
            buffer = encoding.GetBytes(html);
            // The term is saved for the search nav pane, which is built by a later request
            // signalled just below.
            lastSearchTerm = term;
            controller.SignalNavNeedsChange("loadnavpanesearch", -1);
        }

        private void HandleLoadSearchType(HttpListenerRequest request, HttpListenerResponse response, ref byte[] buffer)
        {
            // The search type is stored before navigating, so the search page and its nav pane
            // both pick it up.
            searchNavState = request.QueryString["searchtype"];
            string data = request.QueryString["data"];
            NavigateTo(string.Format("action=loadnewsfeedsearch&data={0}", data));
        }
        /// <summary>
        /// Gets the HTML string for the Seach hit view
        /// </summary>
        private void HandleLoadPeopleDirectory(HttpListenerRequest request, HttpListenerResponse response, ref byte[] buffer)
        {
            newsfeedNavState = "loadpeopledirectory";
            StringBuilder jsinit = new StringBuilder();
            string html = GetNewsFeedBaseHtml(Properties.Resources.NewsFeedPeople);
            helpTopic = "Colleague.htm";
            jsinit.Append(string.Format("currentUserId = {0};", currentUser.Id));
            html = html.Replace(JSINITBLOCK, jsinit.ToString());
            buffer = encoding.GetBytes(html);
        }

        /// <summary>
        /// Gets the HTML string for the Seach hit view
        /// </summary>
        private void HandleLoadAppsDirectory(HttpListenerRequest request, HttpListenerResponse response, ref byte[] buffer)
        {
            newsfeedNavState = "loadappsdirectory";
            StringBuilder jsinit = new StringBuilder();
            string html = GetNewsFeedBaseHtml(Properties.Resources.NewsFeedApplications);
            helpTopic = "Application.htm";
            jsinit.Append(string.Format("currentUserId = {0};", currentUser.Id));
            html = html.Replace(JSINITBLOCK, jsinit.ToString());
            buffer = encoding.GetBytes(html);
        }

        /// <summary>
        /// Gets the HTML string for the Seach hit view
        /// </summary>
        private void HandleLoadAssetsDirectory(HttpListenerRequest request, HttpListenerResponse response, ref byte[] buffer)
        {
            newsfeedNavState = "loadassetsdirectory";
            StringBuilder jsinit = new StringBuilder();
            string html = GetNewsFeedBaseHtml(Properties.Resources.NewsFeedAssets);
            helpTopic = "Servers.htm";
            jsinit.Append(string.Format("currentUserId = {0};", currentUser.Id));
            html = html.Replace(JSINITBLOCK, jsinit.ToString());
            buffer = encoding.GetBytes(html);
        }

        /// <summary>
        /// Gets the HTML string for the Seach hit view
        /// </summary>
        private void HandleLoadFavoritesDirectory(HttpListenerRequest request, HttpListenerResponse response, ref byte[] buffer)
        {
            newsfeedNavState = "loadfavoritesdirectory";
            StringBuilder jsinit = new StringBuilder();
            string html = GetNewsFeedBaseHtml(Properties.Resources.NewsFeedFavorites);
            helpTopic = "Favorites.htm";
            jsinit.Append(string.Format("currentUserId = {0};", currentUser.Id));
            html = html.Replace(JSINITBLOCK, jsinit.ToString());
            buffer = encoding.GetBytes(html);
        }

        /// <summary>
        /// Gets the HTML string for the bookmarks hit view
        /// </summary>
        private void HandleLoadBookmarksDirectory(HttpListenerRequest request, HttpListenerResponse response, ref byte[] buffer)
        {
            newsfeedNavState = "loadbookmarksdirectory";
            StringBuilder jsinit = new StringBuilder();
            string html = GetNewsFeedBaseHtml(Properties.Resources.NewsFeed);
            helpTopic = "Bookmark.htm";
            jsinit.Append(string.Format("currentUserId = {0};", currentUser.Id));
            jsinit.Append(string.Format("currentImageId = {0};", (currentUser as DirectoryObjectBase).ImageId));
            jsinit.Append("view = 'bookmarks';");
            html = html.Replace(JSINITBLOCK, jsinit.ToString());
            buffer = encoding.GetBytes(html);
            ResetStoryCursor();
        }

        /// <summary>
        /// Called when the webbrowser is loading an image that is described by a call back to us
        /// </summary>
        private void HandleObjectImage(HttpListenerRequest request, HttpListenerResponse response, ref byte[] buffer)
        {
            int objectId = Int32.Parse(request.QueryString["id"]);
            // A missing image leaves the stream empty, so an empty body is sent instead of an
            // error.
            Image img = model.GetImageById(objectId);
            using(MemoryStream ms = new MemoryStream())
            {
                if(img != null)
                {
                    img.Save(ms, ImageFormat.Png);
                }
                buffer = ms.ToArray();
            }
        }

        /// <summary>
        /// Called when the webbrowser is loading an image that is described by a call back to us
        /// </summary>
        private void HandleResourceImage(HttpListenerRequest request, HttpListenerResponse response, ref byte[] buffer)
        {
            string resourceName = request.QueryString["id"];
            Image img = null;
            bool gif = false;
            if(resourceName == "newsfeedicon")
            {
                img = Properties.Resources.NewsFeed16;
            }
            else if(resourceName == "downarrow")
            {
                img = Properties.Resources.OptionsGlyph;
            }
            else if(resourceName == "downarrowwhite")
            {
                img = Properties.Resources.OptionsGlyphWhite;
            }
            else if(resourceName == "feedwaiticon")
            {
                img = Properties.Resources.ajax_loader_big;
                // The loading indicators are saved as GIF so the browser receives a GIF file.
                // Every other image is sent as PNG.
                gif = true;
            }
            else if(resourceName == "feedwaiticonsmall")
            {
                img = Properties.Resources.ajax_loader_small;
                gif = true;
            }
            else if(resourceName == "check")
            {
                img = Properties.Resources.OK;
            }
            else if(resourceName == "delete")
            {
                img = Properties.Resources.Close7;
            }
            else if(resourceName == "servericon")
            {
                img = Properties.Resources.Servers16;
            }
            else if(resourceName == "friendicon")
            {
                img = Properties.Resources.Directory16;
            }
            else if(resourceName == "appicon")
            {
                img = Properties.Resources.Applications16;
            }
            else if(resourceName == "favicon")
            {
                img = Properties.Resources.Favorite16;
            }
            else if(resourceName == "bookmarkicon")
            {
                img = Properties.Resources.Bookmarks16;
            }
            else if(resourceName == "add")
            {
                img = Properties.Resources.AddCircle14;
            }
            else if(resourceName == "graybg")
            {
                img = Properties.Resources.gray_gradient_bg;
            }
            else if(resourceName == "grayseparator")
            {
                img = Properties.Resources.gray_separator;
            }
            else if(resourceName == "arrowrightenabled")
            {
                img = Properties.Resources.arrow_right_enabled;
            }
            else if(resourceName == "arrowrightdisabled")
            {
                img = Properties.Resources.arrow_right_disabled;
            }
            else if(resourceName == "arrowleftenabled")
            {
                img = Properties.Resources.arrow_left_enabled;
            }
            else if(resourceName == "arrowleftdisabled")
            {
                img = Properties.Resources.arrow_left_disabled;
            }
            else if(resourceName == "arrowleftblue")
            {
                img = Properties.Resources.arrow_left_blue;
            }
            else if(resourceName == "searchicon")
            {
                img = Properties.Resources.SearchTextBoxIcon;
            }
            else if(resourceName == "searchicon16")
            {
                img = Properties.Resources.Search16;
            }
            else if(resourceName == "searchicon2_16")
            {
                img = Properties.Resources.Search2_16;
            }
            else if(resourceName == "notificationsicon")
            {
                img = Properties.Resources.Preferences16;
            }
            else if(resourceName == "user16")
            {
                img = Properties.Resources.User16;
            }
            else if(resourceName == "asset16")
            {
                img = Properties.Resources.Server16;
            }
            else if(resourceName == "app16")
            {
                img = Properties.Resources.Application16;
            }
            else if(resourceName == "email16")
            {
                img = Properties.Resources.Email16;
            }
            else if(resourceName == "bigbuttonbg")
            {
                img = Melretro.Newsfeed.Plugins.Properties.Resources.big_button_gradient_green;
            }
            else if(resourceName == "addfavicon")
            {
                img = Melretro.Newsfeed.Plugins.Properties.Resources.AddFavorite16;
            }
            else if(resourceName == "bigorangebg")
            {
                img = Melretro.Newsfeed.Plugins.Properties.Resources.bigoranagebg;
            }
            else if(resourceName == "help2")
            {
                img = Melretro.Newsfeed.Plugins.Properties.Resources.Help16_2;
            }
            else if(resourceName == "notificationicon")
            {
                img = Melretro.Newsfeed.Plugins.Properties.Resources.NotificationSettings16;
            }
            else if(resourceName == "Good")
            {
                img = Melretro.Newsfeed.Plugins.Properties.Resources.StatusOK16;
            }
            else if(resourceName == "Critical")
            {
                img = Melretro.Newsfeed.Plugins.Properties.Resources.StatusCritical16;
            }
            else if(resourceName == "Warning")
            {
                img = Melretro.Newsfeed.Plugins.Properties.Resources.StatusWarning16;
            }
            else if(resourceName == "Info")
            {
                img = Melretro.Newsfeed.Plugins.Properties.Resources.InformationSmall;
            }
            else if(resourceName == "orangebuttonbg")
            {
                img = Melretro.Newsfeed.Plugins.Properties.Resources.orangebutton_bck;
            }
            else if(resourceName == "panelbg")
            {
                img = Melretro.Newsfeed.Plugins.Properties.Resources.panel;
            }
            else if(resourceName == "Notifications16")
            {
                img = Melretro.Newsfeed.Plugins.Properties.Resources.Notifications16;
            }
            else if(resourceName == "InviteAccepted16")
            {
                img = Melretro.Newsfeed.Plugins.Properties.Resources.InviteAccepted16;
            }
            else if(resourceName == "Follower16")
            {
                img = Melretro.Newsfeed.Plugins.Properties.Resources.Follower16;
            }
            else if(resourceName == "Post16")
            {
                img = Melretro.Newsfeed.Plugins.Properties.Resources.Post16;
            }
            else if(resourceName == "Comment16")
            {
                img = Melretro.Newsfeed.Plugins.Properties.Resources.Comment16;
            }
            else if(resourceName == "Like16")
            {
                img = Melretro.Newsfeed.Plugins.Properties.Resources.Like16;
            }
            else if(resourceName == "Mention16")
            {
                img = Melretro.Newsfeed.Plugins.Properties.Resources.Mention16;
            }
            else if(resourceName == "ApplicationUpdate16")
            {
                img = Melretro.Newsfeed.Plugins.Properties.Resources.ApplicationUpdate16;
            }
            else if(resourceName == "Profile16")
            {
                img = Melretro.Newsfeed.Plugins.Properties.Resources.Profile16;
            }
            else if(resourceName == "arrowtinydown")
            {
                img = Melretro.Newsfeed.Plugins.Properties.Resources.arrowdown3x3;
            }
            else if(resourceName == "arrowtinyup")
            {
                img = Melretro.Newsfeed.Plugins.Properties.Resources.arrowup3x3;
            }
            else if(resourceName == "fileuploadimage")
            {
                // This shows the image picked through chooseimage, or a warning icon while none is
                // held.
                if(imageToUpload != null)
                {
                    img = imageToUpload;
                }
                else
                {
                    img = Melretro.Newsfeed.Plugins.Properties.Resources.StatusWarning16;
                }
            }
            else if(resourceName == "error")
            {
                img = Melretro.Newsfeed.Plugins.Properties.Resources.error_48x48_plain;
            }
            else if(resourceName == "pulseicon")
            {
                img = Properties.Resources.Pulse16;
            }
            // An unknown name leaves img null, and the response has an empty body.
            if (img != null)
            {
                using(MemoryStream ms = new MemoryStream())
                {
                    ImageFormat format = gif ? ImageFormat.Gif : ImageFormat.Png;
                    img.Save(ms, format);
                    buffer = ms.ToArray();
                }
            }
        }

        /// <summary>
        /// Called when a request is made for stories 
        /// </summary>
        /// <param name="request">includes the foruserid parameter</param>
        private void HandleGetmostRecentNews(HttpListenerRequest request, HttpListenerResponse response, ref byte[] buffer)
        {
            int fromuserid = Int32.Parse(request.QueryString["id"]);
            string sortby = request.QueryString["sortby"];
            // The chosen filter is remembered and sent back as sortby on later feed pages.
            newsfeedSortState = sortby;
            ResetStoryCursor();
            Stopwatch watch = new Stopwatch();

            watch.Start();
            List<Story> stories = pulse.GetMostRecentNews(fromuserid, sortby, defaultNumStories, defaultNumStoryCursors, defaultMaxStoryComments, ref storyCursors, ref storyCursorFetchTime);
            watch.Stop();
            Log.Debug(string.Format("HandleGetmostRecentNews: pulse.GetMostRecentNews took {0} seconds to return.", watch.Elapsed.TotalSeconds));

            watch.Reset();
            watch.Start();
            // The index counts stories already sent from the cursor array. It must be advanced by
            // the first page here so that getmorenews continues after it.
            storyCursorIndex += stories.Count;
            buffer = encoding.GetBytes(StoryUtility.StoriesToJson(stories));
            watch.Stop();
            Log.Debug(string.Format("HandleGetmostRecentNews: StoryUtility.StoriesToJson took {0} seconds to return.", watch.Elapsed.TotalSeconds));
            response.ContentType = "application/json";
        }

        /// <summary>
        /// Called when a request is made for stories 
        /// </summary>
        /// <param name="request">includes the foruserid parameter</param>
        private void HandleGetTopNews(HttpListenerRequest request, HttpListenerResponse response, ref byte[] buffer)
        {
            ResetStoryCursor();
            // Top news always resets the remembered filter to "All".
            newsfeedSortState = "All";
            List<Story> stories;
            Stopwatch watch = new Stopwatch();

            watch.Start();
            // Check to see if the data can be popped from the cache
            TimeSpan age = DateTime.Now - topNewsCacheTimestamp;
            // The preloaded top news is reused only if it is at most 60 seconds old and has not
            // been used before. Example: filled at 10:00:00, a request at 10:00:45 takes the copy,
            // while one at 10:01:05 calls the service. hasPoppedCache is never cleared in this
            // class, so the copy serves at most one request per instance.
            if(age.TotalSeconds <= 60 && !hasPoppedCache)
            {
                // The stories are copied into a new list so the served list and the cache are
                // separate lists. The cursor array is shared by reference.
                stories = new List<Story>(topNewsCache);
                storyCursors = topNewsCacheCursors;
                hasPoppedCache = true;
            }
            else
            {
                stories = pulse.GetTopNews(currentUser.Id, defaultNumStories, defaultNumStoryCursors, defaultMaxStoryComments, ref storyCursors);
            }

            watch.Stop();
            Log.Debug(string.Format("HandleGetTopNews: pulse.GetTopNews took {0} seconds to return.", watch.Elapsed.TotalSeconds));

            watch.Reset();
            watch.Start();
            storyCursorIndex += stories.Count;
            buffer = encoding.GetBytes(StoryUtility.StoriesToJson(stories));
            watch.Stop();
            Log.Debug(string.Format("HandleGetTopNews: StoryUtility.StoriesToJson took {0} seconds to return.", watch.Elapsed.TotalSeconds));

            response.ContentType = "application/json";
        }

        /// <summary>
        /// Called when a request is made for stories 
        /// </summary>
        /// <param name="request">includes the foruserid parameter</param>
        private void HandleGetTimelineNews(HttpListenerRequest request, HttpListenerResponse response, ref byte[] buffer)
        {
            int objectid = Int32.Parse(request.QueryString["id"]);
            string sortby = request.QueryString["sortby"];
            DateTime[] times = GetStartEndDateTimes(request);
            DateTime start = times[0];
            DateTime end = times[1];
            newsfeedSortState = sortby;
            ResetStoryCursor();

            Stopwatch watch = new Stopwatch();

            watch.Start();
            List<Story> stories = pulse.GetNewsTimeline(objectid, start, end, sortby, defaultNumStories, defaultNumStoryCursors, defaultMaxStoryComments, ref storyCursors, ref storyCursorFetchTime);
            watch.Stop();
            Log.Debug(string.Format("HandleGetTimelineNews: pulse.GetNewsTimeline took {0} seconds to return.", watch.Elapsed.TotalSeconds));

            watch.Reset();
            watch.Start();
            storyCursorIndex += stories.Count;
            buffer = encoding.GetBytes(StoryUtility.StoriesToJson(stories));
            watch.Stop();
            Log.Debug(string.Format("HandleGetTimelineNews: StoryUtility.StoriesToJson took {0} seconds to return.", watch.Elapsed.TotalSeconds));
            response.ContentType = "application/json";
        }

        /// <summary>
        /// This will be called when the user wishes to see the next list of stories for a particular view
        /// </summary>
        private void HandleGetMoreNews(HttpListenerRequest request, HttpListenerResponse response, ref byte[] buffer)
        {
            int fromuserid = Int32.Parse(request.QueryString["foruserid"]);  
            // Pages are taken from the cursor array saved by the last feed call, at most
            // defaultNumStories at a time. Example: with 200 cursors and index 20, cursors 20 to
            // 39 are requested and the index becomes 40. At index 190 only 10 remain, and the
            // index reaches 200.
            int size = storyCursors == null ? 0 : storyCursors.Length - storyCursorIndex;
            if(size > defaultNumStories)
            {
                size = defaultNumStories;
            }
            int[] requestedCursors = new int[size];
            // This copies the slice of cursors for this page, starting at the current index.
            Array.Copy(storyCursors, storyCursorIndex, requestedCursors, 0, size);
            List<Story> stories = pulse.GetMoreNews(fromuserid, requestedCursors, defaultMaxStoryComments, storyCursorFetchTime);
            buffer = encoding.GetBytes(StoryUtility.StoriesToJson(stories));
            response.ContentType = "application/json";
            storyCursorIndex += size;
        }

        /// <summary>
        /// Called when a request is made for wall feed for a user <see cref="PulseInterface.GetStories"/> for more
        /// InComplete.
        /// </summary>
        /// <param name="request">includes the foruserid parameter</param>
        private void HandleGetWallFeed(HttpListenerRequest request, HttpListenerResponse response, ref byte[] buffer)
        {

            int objectid = Int32.Parse(request.QueryString["id"]);
            string sortby = request.QueryString["sortby"];
            List<Story> stories = pulse.GetWallFeed(currentUser.Id, objectid, sortby, defaultNumStories, defaultNumStoryCursors, defaultMaxStoryComments, ref storyCursors, ref storyCursorFetchTime);
            // There is no reset here. Cursor state is cleared when the wall page itself is served
            // by HandleLoadWall, so the first getwallfeed counts from zero.
            storyCursorIndex += stories.Count;
            buffer = encoding.GetBytes(StoryUtility.StoriesToJson(stories));
            response.ContentType = "application/json";
        }

        /// <summary>
        /// Called when a request is made for wall feed for a user <see cref="PulseInterface.GetStories"/> for more
        /// InComplete.
        /// </summary>
        /// <param name="request">includes the foruserid parameter</param>
        private void HandleGetTimelineWallFeed(HttpListenerRequest request, HttpListenerResponse response, ref byte[] buffer)
        {
            int objectid = Int32.Parse(request.QueryString["id"]);
            string sortby = request.QueryString["sortby"];
            DateTime[] times = GetStartEndDateTimes(request);
            DateTime start = times[0];
            DateTime end = times[1];
            // Each timeline request restarts paging from its own result.
            ResetStoryCursor();
            List<Story> stories = pulse.GetWallFeedTimeline(currentUser.Id, start, end, objectid, sortby, defaultNumStories, defaultNumStoryCursors, defaultMaxStoryComments, ref storyCursors, ref storyCursorFetchTime);
            storyCursorIndex += stories.Count;
            buffer = encoding.GetBytes(StoryUtility.StoriesToJson(stories));
            response.ContentType = "application/json";
        }

        /// <summary>
        /// Called when a request is made for bookmarks. 
        /// </summary>
        /// <param name="request">includes the foruserid parameter</param>
        private void HandleGetBookmarks(HttpListenerRequest request, HttpListenerResponse response, ref byte[] buffer)
        {
            int objectid = Int32.Parse(request.QueryString["id"]);
            string sortby = request.QueryString["sortby"];
            // The fetch time is local to this call, so storyCursorFetchTime keeps whatever the
            // previous feed call stored.
            DateTime fetchtime = DateTime.UtcNow;
            List<Story> stories = pulse.GetBookmarks(objectid, sortby, defaultNumStories, defaultNumStoryCursors, defaultMaxStoryComments, ref storyCursors, ref fetchtime);
            // Cursor state is cleared when the bookmarks page is served by
            // HandleLoadBookmarksDirectory, not here.
            storyCursorIndex += stories.Count;
            buffer = encoding.GetBytes(StoryUtility.StoriesToJson(stories));
            response.ContentType = "application/json";
        }


        /// <summary>
        /// Called when a request is made for comments.
        /// </summary>
        /// <param name="request">includes the foruserid/postid parameter</param>
        private void HandleGetComments(HttpListenerRequest request, HttpListenerResponse response, ref byte[] buffer)
        {
            int foruserid = Int32.Parse(request.QueryString["foruserid"]);
            int postid = Int32.Parse(request.QueryString["postid"]);
            int isComment = Int32.Parse(request.QueryString["iscomment"]); //0: both, 1: comment, 2: update
            int isCurrent = Int32.Parse(request.QueryString["iscurrent"]); //if this event is clicked again to open panel/change usericon, comments might have gotten more, so need currenttime
            int total = 0, ncomments = 0, nupdates = 0;
            DateTime fetchtime = (isCurrent == 1) ? DateTime.UtcNow : storyCursorFetchTime; /* always use fetchtime for paging in same container. fetchtime is the time of first feall call (unless scrolled way down) */
            List<StoryComment> comments = pulse.GetComments(foruserid, postid, isComment, fetchtime, out total, out ncomments, out nupdates);
            JsonObject info = new JsonObject();
            if(comments == null)
            {
                info["Valid"] = 0;
            }
            else
            {
                info["Valid"] = 1;
                info["Total"] = total; //total no of updates and comments in this story
                info["NumComments"] = ncomments; //no of comments returned
                info["NumUpdates"] = nupdates; //no of updates returned
                info.AddJsonStringProperty("Comments", StoryUtility.StoryCommentsToJson(comments)); 
            }
            buffer = encoding.GetBytes(info.ToJsonString());
            response.ContentType = "application/json";
        }

        /// <summary>
        /// Called when a request is made to add a post.
        /// </summary>
        /// <param name="request"></param>
        /// <param name="response"></param>
        /// <param name="buffer"></param>
        private void HandleAddPost(HttpListenerRequest request, HttpListenerResponse response, ref byte[] buffer)
        {
            int fromuserid = Int32.Parse(request.QueryString["fromuserid"]);
            int touserid = Int32.Parse(request.QueryString["touserid"]);
            string text = GetQueryStringValue(request, "post");

            Story story = pulse.AddPost(fromuserid, touserid, false, text);
            buffer = encoding.GetBytes(StoryUtility.StorytoJson(story));
            response.ContentType = "application/json";
        }

        /// <summary>
        /// Called when a request is made to add a like.
        /// </summary>
        /// <param name="request"></param>
        /// <param name="response"></param>
        /// <param name="buffer"></param>
        private void HandleAddLike(HttpListenerRequest request, HttpListenerResponse response, ref byte[] buffer)
        {
            int fromuserid = Int32.Parse(request.QueryString["fromuserid"]);
            int commentid = Int32.Parse(request.QueryString["commentid"]);
            int postid = Int32.Parse(request.QueryString["postid"]);
            int islike = Int32.Parse(request.QueryString["islike"]);

            Story story = pulse.Like(fromuserid, commentid, postid, islike);
            StoryActionResult result;
            string sjson;

            // A null story means the post is gone. A story whose PostId is not above zero is
            // treated as a failed call, because PulseInterface.Like returns an empty Story after
            // an outage or a second failure.
            if(story == null)
            {
                result = StoryActionResult.Deleted;
                sjson = StoryUtility.MissingStoryToJson(postid);
            }
            else if(story.PostId > 0)
            {
                // The liked id may be the story's own comment or one of its listed comments. If it
                // is neither, the story is still returned but flagged as CommentDeleted.
                if(story.CommentId == commentid)
                {
                    result = StoryActionResult.Ok;
                    sjson = StoryUtility.StorytoJson(story);
                }
                else
                {
                    bool found = false;
                    if(story.Comments != null)
                    {
                        foreach(StoryComment comment in story.Comments)
                        {
                            if(comment.CommentId == commentid)
                            {
                                found = true;
                                break;
                            }
                        }
                    }
                    if(found)
                    {
                        result = StoryActionResult.Ok;
                        sjson = StoryUtility.StorytoJson(story);
                    }
                    else
                    {
                        result = StoryActionResult.CommentDeleted;
                        sjson = StoryUtility.StorytoJson(story);
                    }
                }
            }
            else
            {
                result = StoryActionResult.Error;
                sjson = StoryUtility.MissingStoryToJson(postid);
            }

            buffer = encoding.GetBytes(GetResultWithStoryAsJson(result, sjson));
            response.ContentType = "application/json";
        }

        /// <summary>
        /// Called when a request is made to delete a comment or update.
        /// </summary>
        /// <param name="request"></param>
        /// <param name="response"></param>
        /// <param name="buffer"></param>
        private void HandleRemoveStory(HttpListenerRequest request, HttpListenerResponse response, ref byte[] buffer)
        {
            int commentid = Int32.Parse(request.QueryString["commentid"]);
            int creatorid = Int32.Parse(request.QueryString["creatorid"]);
            StoryActionResult result;

            // The creator of an item removes it outright and the nav counts are refreshed. Anyone
            // else only stops following; the id passed is the commentid value.
            if(creatorid == currentUser.Id)
            {
                result = pulse.DeleteComment(commentid);
                controller.SignalNavRefreshCounts();
            }
            else
            {
                result = pulse.UnfollowStory(currentUser.Id, commentid);
            }
            buffer = encoding.GetBytes(GetStoryActionResultAsJson(result));
            response.ContentType = "application/json";
        }

        /// <summary>
        /// Called when a request is made to add a comment.
        /// </summary>
        /// <param name="request"></param>
        /// <param name="response"></param>
        /// <param name="buffer"></param>
        private void HandleFollowStory(HttpListenerRequest request, HttpListenerResponse response, ref byte[] buffer)
        {
            int userid = Int32.Parse(request.QueryString["userid"]);
            int postid = Int32.Parse(request.QueryString["postid"]);

            StoryActionResult result = pulse.FollowStory(userid, postid);
            
            buffer = encoding.GetBytes(GetStoryActionResultAsJson(result));
            response.ContentType = "application/json";
        }

        /// <summary>
        /// Called when a request is made to add a comment.
        /// </summary>
        /// <param name="request"></param>
        /// <param name="response"></param>
        /// <param name="buffer"></param>
        private void HandleCommentOnStory(HttpListenerRequest request, HttpListenerResponse response, ref byte[] buffer)
        {
            int storyid = Int32.Parse(request.QueryString["storyid"]);
            int fromuserid = Int32.Parse(request.QueryString["fromuserid"]);
            string text = GetQueryStringValue(request, "text");
            StoryComment comment = pulse.AddComment(storyid, fromuserid, text);
            // Any CommentId not above zero is answered as a missing comment, including the empty
            // StoryComment returned when the service call fails.
            if(comment.CommentId > 0)
            {
                buffer = encoding.GetBytes(StoryUtility.StoryCommentToJson(comment));
            }
            else
            {
                buffer = encoding.GetBytes(StoryUtility.MissingCommentToJson(0));
            }
            response.ContentType = "application/json";
        }

        /// <summary>
        /// Tells the interface that the user is asking whether more news
        /// exists for them to view.  This is called after initial news load
        /// the first call should return 10 as cap count is 10 and there were only
        /// 20 stories
        /// Called when a request is made to add a comment.
        /// </summary>
        /// <param name="request">doesn't matter really</param>
        /// <param name="response"></param>
        /// <param name="buffer"></param>
        private void HandleHasMore(HttpListenerRequest request, HttpListenerResponse response, ref byte[] buffer)
        {
            int cursorcount = storyCursors == null ? 0 : storyCursors.Length;
            // This reports whether unread cursors remain. Example: 200 cursors at index 40 gives
            // true, index 200 gives false, and a null cursor array counts as 0, which gives false.
            // The double braces are format escapes for literal JSON braces.
            buffer = encoding.GetBytes(string.Format("{{ \"HasMore\":{0} }}", (storyCursorIndex < cursorcount).ToString().ToLower())); 
            response.ContentType = "application/json";
        }

        /// <summary>
        /// This will add a bookmark of a story for a user.
        /// </summary>
        /// <param name="request">contains the data point and the true or false value to indicate adding or not</param>
        /// <param name="response">the HTTPResponse object</param>
        /// <param name="buffer">the byte array to send back</param>
        private void HandleAddBookmark(HttpListenerRequest request, HttpListenerResponse response, ref byte[] buffer)
        {
            int postid = Int32.Parse(request.QueryString["postid"]);
            int fromuserid = Int32.Parse(request.QueryString["fromuserid"]);
            int isAddBookmark = Int32.Parse(request.QueryString["isaddbookmark"]);

            StoryActionResult result = pulse.AddBookmark(fromuserid, postid, isAddBookmark);

            buffer = encoding.GetBytes(GetStoryActionResultAsJson(result));
            response.ContentType = "application/json";
            controller.SignalNavRefreshCounts();
        }

        /// <summary>
        /// This will load a shotlist of objects for the iSense list for auto complete matching
        /// </summary>
        /// <param name="request">The request we are handling</param>
        /// <param name="response">The response</param>
        /// <param name="buffer">A buffer for filling with response</param>
        private void HandleLoadISenseList(HttpListenerRequest request, HttpListenerResponse response,  ref byte[] buffer)
        {
            bool hasmore = false;
            int totalpages = 0;
            string filter = string.Empty;
            string filter2 = string.Empty;
            int page = 1;
            int pagesize = 2000;
            int currentuser = -1; // If we have a current user, we pass that user so that the directory service can let us know wheher they are following the users
            // start with users then servers, etc.
            List<IDirectoryObject> objects = new List<IDirectoryObject>();
            // Users, applications and assets are each fetched in one page of up to 2000 entries,
            // with no user and no filter. The hasmore and totalpages sent back are those of the
            // asset query, the last one made.
            objects.AddRange(pulse.GetDirectoryObjects(currentuser, DirectoryType.User, filter, filter2, page, pagesize, out hasmore,out totalpages));
            objects.AddRange(pulse.GetDirectoryObjects(currentuser, DirectoryType.Application, filter, filter2, page, pagesize, out hasmore,out totalpages));
            objects.AddRange(pulse.GetDirectoryObjects(currentuser, DirectoryType.Asset, filter, filter2, page, pagesize, out hasmore,out totalpages));
            buffer = encoding.GetBytes(DirectoryUtility.DirectoriesToJson(objects, null, null, hasmore, totalpages));
            response.ContentType = "application/json";
        }

        /// <summary>
        /// This will load the people following list
        /// </summary>
        /// <param name="request">The request we are handling</param>
        /// <param name="response">The response</param>
        /// <param name="buffer">A buffer for filling with response</param>
        private void HandleLoadPeopleList(HttpListenerRequest request, HttpListenerResponse response,  ref byte[] buffer)
        {
            int foruserid = Int32.Parse(request.QueryString["foruserid"]);
            string filter = request.QueryString["filter"];
            string filter2 = request.QueryString["filter2"];
            int page = Int32.Parse(request.QueryString["page"]);
            int pagesize = Int32.Parse(request.QueryString["pagesize"]);
            bool hasmore = false;
            int totalpages = 0;
            int userin = currentUser.Id;
            // "objects" is treated as "all". For "all" or "any", the query runs without the
            // signed-in user so every person is listed.
            if(filter2 == "objects")
            {
                filter2 = "all";
            }
            if(filter2 == "all" || filter2 == "any") // if we are getting all objects, then don't check for what user they are following
            {
                userin = -1;
            }
            List<Following> followings = pulse.GetFollowings(foruserid); // what objects is this user following
            List<IDirectoryObject> objects = pulse.GetDirectoryObjects(userin, DirectoryType.User, filter, filter2, page, pagesize, out hasmore,out totalpages);
            buffer = encoding.GetBytes(DirectoryUtility.DirectoriesToJson(objects, followings, null, hasmore, totalpages));
            response.ContentType = "application/json";
        }

        /// <summary>
        /// This will load the people following list
        /// </summary>
        /// <param name="request">The request we are handling</param>
        /// <param name="response">The response</param>
        /// <param name="buffer">A buffer for filling with response</param>
        private void HandleLoadApplicationList(HttpListenerRequest request, HttpListenerResponse response,  ref byte[] buffer)
        {
            int foruserid = Int32.Parse(request.QueryString["foruserid"]);
            string filter = request.QueryString["filter"];
            string filter2 = request.QueryString["filter2"]; // not used
            int page = Int32.Parse(request.QueryString["page"]);
            int pagesize = Int32.Parse(request.QueryString["pagesize"]);
            bool hasmore = false;
            int totalpages = 0;
            int userin = foruserid;
            if(filter2 == "objects")
            {
                filter2 = "all";
            }
            // Here the directory query always runs for foruserid, even when filter2 is "all".
            List<Following> followings = pulse.GetFollowings(foruserid); // what objects is this user following
            List<IDirectoryObject> objects = pulse.GetDirectoryObjects(userin, DirectoryType.Application, filter, filter2, page, pagesize, out hasmore,out totalpages);
            buffer = encoding.GetBytes(DirectoryUtility.DirectoriesToJson(objects, followings, null, hasmore, totalpages));
            response.ContentType = "application/json";
        }

        /// <summary>
        /// This will load the people following list
        /// </summary>
        /// <param name="request">The request we are handling</param>
        /// <param name="response">The response</param>
        /// <param name="buffer">A buffer for filling with response</param>
        private void HandleLoadAssetList(HttpListenerRequest request, HttpListenerResponse response, ref byte[] buffer)
        {
            int foruserid = Int32.Parse(request.QueryString["foruserid"]);
            string filter = request.QueryString["filter"];
            string filter2 = request.QueryString["filter2"];
            int page = Int32.Parse(request.QueryString["page"]);
            int pagesize = Int32.Parse(request.QueryString["pagesize"]);
            bool hasmore = false;
            int totalpages = 0;
            int userin = foruserid;
            if(filter2 == "objects")
            {
                filter2 = "all";
            }
            List<Following> followings = pulse.GetFollowings(foruserid); // what objects is this user following
            List<IDirectoryObject> objects = pulse.GetDirectoryObjects(userin, DirectoryType.Asset, filter, filter2, page, pagesize, out hasmore,out totalpages);
            buffer = encoding.GetBytes(DirectoryUtility.DirectoriesToJson(objects, followings, null, hasmore, totalpages));
            response.ContentType = "application/json";
        }



        /// <summary>
        /// This will return a page of favorites by type or name.
        /// </summary>
        private void HandleLoadFavoritesList(HttpListenerRequest request, HttpListenerResponse response,  ref byte[] buffer)
        {
            int foruserid = Int32.Parse(request.QueryString["foruserid"]);
            string filter = request.QueryString["filter"];
            string filter2 = request.QueryString["filter2"];
            int page = Int32.Parse(request.QueryString["page"]);
            int pagesize = Int32.Parse(request.QueryString["pagesize"]);
            bool hasmore = false;
            int totalpages = 0;

            List<Favorite> favorites = pulse.GetFavorites(foruserid); // what objects does this user favor
            // objects will all be favorites first....
            List<IDirectoryObject> objects = pulse.GetDirectoryObjects2(foruserid, null, filter, filter2, page, pagesize, out hasmore, out totalpages);
            buffer = encoding.GetBytes(DirectoryUtility.DirectoriesToJson(objects, null, favorites, hasmore, totalpages));
            response.ContentType = "application/json";
        }

        /// <summary>
        /// This will return a page of favorites by type or name.
        /// </summary>
        private void HandleLoadFavoritesForUser(HttpListenerRequest request, HttpListenerResponse response,  ref byte[] buffer)
        {
            int foruserid = Int32.Parse(request.QueryString["foruserid"]);

            List<Favorite> favorites = pulse.GetFavorites(foruserid); // what objects does this user favor
            buffer = encoding.GetBytes(DirectoryUtility.FavoritesToJson(favorites));
            response.ContentType = "application/json";
        }

        private void HandleAddFavorite(HttpListenerRequest request, HttpListenerResponse response,  ref byte[] buffer)
        {
            int foruserid = Int32.Parse(request.QueryString["foruserid"]);
            int objectid = Int32.Parse(request.QueryString["favoriteid"]);
            int isFavorite = Int32.Parse(request.QueryString["isFavorite"]);
            pulse.AddFavorite(foruserid, objectid, isFavorite);
            controller.SignalNavRefreshCounts();
        }

        private void HandleFollow(HttpListenerRequest request, HttpListenerResponse response,  ref byte[] buffer)
        {
            int foruserid = Int32.Parse(request.QueryString["foruserid"]);
            int followid = Int32.Parse(request.QueryString["followid"]);
            int isFollow = Int32.Parse(request.QueryString["isfollow"]);
            pulse.Follow(foruserid, followid, isFollow);
            controller.SignalNavRefreshCounts();
        }

        /// <summary>
        /// This will get the followers for an object.
        /// </summary>
        private void HandleGetFollowers(HttpListenerRequest request, HttpListenerResponse response,  ref byte[] buffer)
        {
            int foruserid = Int32.Parse(request.QueryString["foruserid"]);
            List<Follower> followers = pulse.GetFollowers(foruserid);
            // Followers are those of the requested object. The followings used to mark follow
            // buttons are always the signed-in user's.
            if(currentUser.Id != foruserid)
            {
                foruserid = currentUser.Id;
            }
            // get all of the objects they are following from that 
            List<Following> followings = pulse.GetFollowings(foruserid);
            buffer = encoding.GetBytes(DirectoryUtility.FollowersToJson(followers, followings));
            response.ContentType = "application/json";
        }

        /// <summary>
        /// This will get the followers for an object.
        /// </summary>
        private void HandleGetFollowings(HttpListenerRequest request, HttpListenerResponse response,  ref byte[] buffer)
        {
            int foruserid = Int32.Parse(request.QueryString["foruserid"]);
            List<Following> followings = pulse.GetFollowings(foruserid);
            string json = string.Empty;
            List<Following> followingsCurrent = pulse.GetFollowings(currentUser.Id);
            // have the Following serialized by the DirectoryObjectFactory
            json = DirectoryUtility.FollowingsToJson(followings, followingsCurrent);
            buffer = encoding.GetBytes(json);
            response.ContentType = "application/json";
        }

        /// <summary>
        /// This will load the people following list
        /// </summary>
        /// <param name="request">The request we are handling</param>
        /// <param name="response">The response</param>
        /// <param name="buffer">A buffer for filling with response</param>
        private void HandleLoadNotificationsList(HttpListenerRequest request, HttpListenerResponse response,  ref byte[] buffer)
        {
            int foruserid = Int32.Parse(request.QueryString["foruserid"]);
            List<NotificationSummaryGroup> groups = pulse.GetNotifications(foruserid);
            buffer = encoding.GetBytes(NotificationUtility.NotificationSummariesToJson(groups));
            response.ContentType = "application/json";
        }

        /// <summary>
        /// This will get the timeline that was requested.
        /// </summary>
        private void HandleGetTimeline(HttpListenerRequest request, HttpListenerResponse response,  ref byte[] buffer)
        {
            int objectid = Int32.Parse(request.QueryString["id"]);  
            string feed = request.QueryString["feed"];
            string filter = request.QueryString["filter"];
            int numslices = Int32.Parse(request.QueryString["numslices"]); // Number of times to break up range
            int maxCount = 0;
            // get start end dates
            DateTime[] times = GetStartEndDateTimes(request);
            DateTime start = times[0];
            DateTime end = times[1];
            int[] results = pulse.GetActivityTimeline(currentUser.Id, objectid, feed, filter, start, end, numslices, out maxCount);
            // make it into 
            string counts = StoryUtility.ArrayToString<int>(results);
            string json = string.Format("{{ \"Max\": {0}, \"Counts\": {1} }}", maxCount, counts);
            buffer = encoding.GetBytes(json);
            response.ContentType = "application/json";
        }

        /// <summary>
        /// Jsonifies the story passed as a parameter.
        /// </summary>
        /// <param name="request"></param>
        /// <param name="response"></param>
        /// <param name="buffer"></param>
        private void HandleGetStory(HttpListenerRequest request, HttpListenerResponse response,  ref byte[] buffer)
        {
            int foruserid = Int32.Parse(request.QueryString["foruserid"]);
            int postid = Int32.Parse(request.QueryString["postid"]);
            Story story = pulse.GetStory(foruserid, postid);
            if (story == null)
            {
                buffer = encoding.GetBytes(StoryUtility.MissingStoryToJson(postid));
            }
            else
            {
                buffer = encoding.GetBytes(StoryUtility.StorytoJson(story));
            }
            response.ContentType = "application/json";
        }

        /// <summary>
        /// Jsonifies the story passed as a parameter.
        /// </summary>
        /// <param name="request"></param>
        /// <param name="response"></param>
        /// <param name="buffer"></param>
        private void HandleGetStories(HttpListenerRequest request, HttpListenerResponse response,  ref byte[] buffer)
        {
            string searchfilter = request.QueryString["searchfilter"];
            string pfilter = request.QueryString["postfilter"];
            int[] cursors = null;
            
            // The cursors are local and sent back to the page inside the JSON. storyCursors and
            // the paging index are left untouched, and only the shared fetch time is updated.
            List<Story> stories = pulse.GetStories(currentUser.Id, searchfilter, pfilter, defaultNumStories, defaultNumStoryCursors, defaultMaxStoryComments, ref cursors, ref storyCursorFetchTime);
            StringBuilder multijson = new StringBuilder();
            multijson.Append("{");
            if (cursors == null)
            {
                multijson.Append(string.Format("\"CursorIds\": {0},", "[]"));
            }
            else
            {
                multijson.Append(string.Format("\"CursorIds\": {0},", StoryUtility.ArrayToString<int>(cursors)));
            }
            multijson.Append(string.Format("\"Stories\": {0}", StoryUtility.StoriesToJson(stories)));
            multijson.Append("}");
            buffer = encoding.GetBytes(multijson.ToString());
            response.ContentType = "application/json";
        }
        /// <summary>
        /// Jsonifies the list of users whose id's are passed in a string comma 
        /// seperated.
        /// </summary>
        /// <param name="request"></param>
        /// <param name="response"></param>
        /// <param name="buffer"></param>
        private void HandleGetUsers(HttpListenerRequest request, HttpListenerResponse response,  ref byte[] buffer)
        {
            string json = "";
            // A query with exactly two keys returns the whole user list. Any other key count
            // expects a comma-separated userids value.
            if(request.QueryString.Count == 2)
            {
                List<IDirectoryObject> directory = pulse.GetUserList();
                json = DirectoryUtility.DirectoriesToJson(directory, new List<Following>(), new List<Favorite>(), false, 0);
            }
            else
            {
                string userids = request.QueryString["userids"];
                // One trailing comma is dropped before splitting. Example: "3,7," gives ids 3 and
                // 7. An empty part or a non-number makes Int32.Parse throw.
                if(userids.EndsWith(","))
                {
                    userids = userids.Remove(userids.Length - 1);
                }
                string[] numeric_strings = userids.Split(',');
                int[] ids = new int[numeric_strings.Length];
                for(int i = 0; i < numeric_strings.Length; ++i)
                {
                    ids[i] = Int32.Parse(numeric_strings[i]);
                }
                List<IDirectoryObject> directory = pulse.GetUsersForIds(ids);
                // Follow state in the JSON is always relative to the signed-in user, whichever ids
                // were asked for.
                List<Following> followers = pulse.GetFollowings(currentUser.Id);
                json = DirectoryUtility.DirectoriesToJson(directory, followers, new List<Favorite>(), false, 0);
            }
            buffer = encoding.GetBytes(json);
            response.ContentType = "application/json";
        }

        /// <summary>
        /// This will show the image upload modal dialog to allow you to upload an
        /// image for the object that is being viewed.  It responds with 
        /// </summary>
        private void HandleChooseImage(HttpListenerRequest request, HttpListenerResponse response,  ref byte[] buffer)
        {
            // Only one image choice runs at a time. imageToUpload is also read by
            // HandleResourceImage for "fileuploadimage" and by HandleSaveInfo when changedimage is
            // true.
            lock(imageuploadlock)
            {
                // The previous choice is released, so its file is no longer locked.
                if(imageToUpload != null)
                {
                    imageToUpload.Dispose();
                }
                imageToUpload = null;
                // Set before the dialog is shown, so the wait loop below cannot see a stale 0.
                browsingForImage = 1;

                // This runs the dialog on the UI thread. ShowImageUploadDialog clears
                // browsingForImage when the dialog closes, whichever button was pressed.
                ShowImageUploadDialog();

                // need to block here so the current call does not return before the message is shown to the user....
                while(System.Threading.Interlocked.Read(ref browsingForImage) == 1)
                {
                    System.Threading.Thread.Sleep(100);
                }
                // The result is the OK or Cancel stored by ShowImageUploadDialog, so it is read
                // only after the wait ends.
                string json = GetDialogResultAsJson(imageUploadDialogResult);

                buffer = encoding.GetBytes(json);
                response.ContentType = "application/json";
            }
        }


        /// <summary>
        /// This will show the dialog to upload a profile picture
        /// </summary>
        private void ShowImageUploadDialog()
        {
            if(this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)ShowImageUploadDialog);
                return;
            }
            using(OpenFileDialog openFileDialog1 = new OpenFileDialog())
            {
                openFileDialog1.Title = "Select a Profile Photo (4MB Max)";
                openFileDialog1.Filter = "Image Files|*.jpg;*.gif;*.bmp;*.png;*.jpeg|All Files|*.*";
                openFileDialog1.FilterIndex = 1;
                openFileDialog1.FileOk += UploadProfilePictureDialog_FileOk;
                if(openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    // The file stays open for the life of the Image. It is released when the next
                    // choice disposes it in HandleChooseImage.
                    imageToUpload = Image.FromFile(openFileDialog1.FileName);
                    imageUploadDialogResult = DialogResult.OK;
                }
                else
                {
                    imageUploadDialogResult = DialogResult.Cancel;
                }
            }
            // This is cleared after the dialog is disposed and after imageToUpload and the result
            // are set, so the waiting request thread never reads them half-written.
            browsingForImage = 0;
        }

        private void UploadProfilePictureDialog_FileOk(object sender, CancelEventArgs e)
        {
            OpenFileDialog dialog = sender as OpenFileDialog;
            if(dialog == null)
            {
                return;
            }
            FileInfo fi = new FileInfo(dialog.FileName);
            // The limit is 4 * 1024 * 1024 = 4,194,304 bytes. A file of exactly that size is
            // accepted.
            if(fi.Length <= 4 * 1024 * 1024)
            {
                return;
            }
            // Cancelling FileOk keeps the dialog open so another file can be picked. ShowDialog
            // then returns OK only for an accepted file.
            e.Cancel = true;
            ApplicationMessageBox.ShowInfo(this, "The specified image file is too large. Please select a file no larger than 4MB.");
        }

        /// <summary>
        /// Handles a user request to show a user prompt.
        /// </summary>
        private void HandleShowMessage(HttpListenerRequest request, HttpListenerResponse response, ref byte[] buffer)
        {
            lock(userpromptlock)
            {
                string message = request.QueryString["message"];
                // Showing and prompting share one lock, so only one such dialog is raised from the
                // page at a time.
                ShowMessageAndWait(message);
                string json = GetDialogResultAsJson(DialogResult.OK);
                buffer = encoding.GetBytes(json);
                response.ContentType = "application/json";
            }
        }

        /// <summary>
        /// Handles a user request to show a user prompt.
        /// </summary>
        private void HandlePromptUser(HttpListenerRequest request, HttpListenerResponse response, ref byte[] buffer)
        {
            lock(userpromptlock)
            {
                string message = request.QueryString["message"];
                promptingUser = 1;

                ShowUserPrompt(message);

                // need to block here so the current call does not return before the user responds....
                while(System.Threading.Interlocked.Read(ref promptingUser) == 1)
                {
                    System.Threading.Thread.Sleep(100);
                }
                string json = GetDialogResultAsJson(userPromptDialogResult);

                buffer = encoding.GetBytes(json);
                response.ContentType = "application/json";
            }
        }

        /// <summary>
        /// Shows a dialog to prompt the user yes/no
        /// </summary>
        /// <param name="question">the question to display</param>
        private void ShowUserPrompt(string question)
        {
            if(this.InvokeRequired)
            {
                this.Invoke(new UserPromptDelegate(ShowUserPrompt), new object[]{question});
                return;
            }
            if(ApplicationMessageBox.ShowQuestion(this.ParentForm, question) == DialogResult.Yes)
            {
                userPromptDialogResult = DialogResult.OK;
            }
            else
            {
                userPromptDialogResult = DialogResult.Cancel;
            }
            // This is cleared after the result is stored, so HandlePromptUser reads the answer the
            // user gave. Only Yes maps to OK; any other answer maps to Cancel.
            promptingUser = 0;
        }

        private string GetResultWithStoryAsJson(StoryActionResult result, string story)
        {
            StringBuilder json = new StringBuilder();
            json.Append("{");
            string baseresult = GetStoryActionResultAsJson(result);
            // This strips the outer braces from the result object so it can be merged with the
            // story. Example: '{ "Result": "ok"}' becomes ' "Result": "ok"', giving '{ "Result":
            // "ok","Story":{...}}'.
            json.AppendFormat("{0},", baseresult.Substring(1, baseresult.Length - 2));
            json.AppendFormat("\"Story\":{0}", story);
            json.Append("}");
            return json.ToString();
        }

        private string GetStoryActionResultAsJson(StoryActionResult result)
        {
            return GetResultAsJson(Helpers.ApplicationHelper.GetEnumDescription(result));
        }

        private string GetDialogResultAsJson(DialogResult result)
        {
            return GetResultAsJson(Helpers.ApplicationHelper.GetEnumDescription(result));
        }

        private string GetResultAsJson(string result)
        {
            // The enum description is lower-cased, so the page compares against values such as
            // "ok" or "deleted". The double braces escape literal braces for string.Format.
            return string.Format("{{ \"Result\": \"{0}\"}}", result.ToLower());
        }

        /// <summary>
        /// This will save the information given to the web service. Corresponds to the Info call for JSON information
        /// </summary>
        private void HandleSaveInfo(HttpListenerRequest request, HttpListenerResponse response, ref byte[] buffer)
        {
            string type = request.QueryString["type"];
            string alias = string.Empty;
            string shortname = string.Empty;
            string name = string.Empty;
            string firstname = string.Empty;
            string lastname = string.Empty;
            string title = string.Empty;
            string email = string.Empty;
            string workphone = string.Empty;
            string mobilephone = string.Empty;
            int ownerid = 0;
            int objectid = 0;
            bool changedImage = false;
            string messageString = string.Empty;

            objectid = Int32.Parse(request.QueryString["objectid"]);
            if(type == "user")
            {
                alias = request.QueryString["alias"];
                shortname = request.QueryString["shortname"].Trim();
                if(string.IsNullOrEmpty(shortname) || shortname.Contains(" "))
                {
                    // Validation messages are collected, one per line. The save runs only when
                    // none were added.
                    messageString += (messageString.Length > 0 ? "\n" : string.Empty) + "Profile Name cannot contain spaces.";
                }
                firstname = request.QueryString["firstname"];
                if(string.IsNullOrEmpty(firstname))
                {
                    messageString += (messageString.Length > 0 ? "\n" : string.Empty) + "First name must contain a value";
                }
                lastname = request.QueryString["lastname"];
                if(string.IsNullOrEmpty(lastname))
                {
                    messageString += (messageString.Length > 0 ? "\n" : string.Empty) + "Last name must contain a value";
                }
                title = request.QueryString["title"];
                email = request.QueryString["email"];
                workphone = GetQueryStringValue(request, "workphone");
                mobilephone = GetQueryStringValue(request, "mobilephone");
                changedImage = bool.Parse(request.QueryString["changedimage"]);
            }
            else
            {
                alias = request.QueryString["alias"];
                if(string.IsNullOrEmpty(alias))
                {
                    messageString += (messageString.Length > 0 ? "\n" : string.Empty) + "Name must contain a value";
                }
                // The short name is trimmed before the checks, so leading or trailing blanks are
                // accepted but inner spaces are rejected. Example: " srv01 " passes as "srv01".
                shortname = request.QueryString["shortname"].Trim();
                if(string.IsNullOrEmpty(shortname) || shortname.Contains(" "))
                {
                    messageString += (messageString.Length > 0 ? "\n" : string.Empty) + "Profile Name cannot contain spaces";
                }
                DirectoryObject targetObj = model.Directory.GetObjectByShortName(shortname);
                // A short name already held by this same object is allowed, so re-saving without a
                // change does not fail.
                if(targetObj != null && targetObj.Id != objectid)
                {
                    messageString += (messageString.Length > 0 ? "\n" : string.Empty) + "The Profile Name entered is already in use";
                }
                name = request.QueryString["name"];
                ownerid = Int32.Parse(request.QueryString["ownerid"]);
                changedImage = bool.Parse(request.QueryString["changedimage"]);
            }
            // Nothing is saved if any check failed. The messages are shown, and the request waits
            // until they are dismissed.
            if(messageString.Length == 0)
            {
                // call the web service
                pulse.SaveInfoAboutObject(type, alias, shortname, name, firstname, lastname, title, email, workphone, mobilephone, ownerid, objectid, (changedImage ? this.imageToUpload : null));
            }
            else
            {
                ShowMessageAndWait(messageString);
            }
        }

        private void HandleGetNavCounts(HttpListenerRequest request, HttpListenerResponse response,  ref byte[] buffer)
        {
            if(currentUser == null)
            {
                return;
            }
            // The directory is loaded before the followed lists are counted.
            model.LoadDirectory();
            IDirectoryObjectEx objex = pulse.GetInfoAboutObjectEx(currentUser.Id);
            JsonObject json = new JsonObject();
            json["ServersCount"] = model.Directory.FollowedServers.Count;
            json["FriendsCount"] = model.Directory.FollowedUsers.Count;
            json["AppsCount"] = model.Directory.FollowedApplications.Count;
            json["FavoritesCount"] = (objex.Favorites != null ? objex.Favorites.Length : 0);
            json["BookmarksCount"] = objex.BookmarkCount;
            json["NotificationsCount"] = GetNotificationsCount();
            buffer = encoding.GetBytes(json.ToJsonString());
            response.ContentType = "application/json";
        }

        private int GetNotificationsCount()
        {
            List<NotificationSummaryGroup> groups = pulse.GetNotifications(currentUser.Id);
            int total = 0;
            // The total is the number of summaries across all groups. Example: groups holding 3
            // and 2 give 5.
            for(int i = 0; i < groups.Count; i++)
            {
                total += groups[i].SummaryList.Count;
            }
            
            return total;
        }

        private void ShowEditSettingsView()
        {
            if(this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)ShowEditSettingsView);
                return;
            }
            controller.ShowAccountSettingsView();
        }

        private void ShowEditNotificationSettingsView()
        {
            if(this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)ShowEditNotificationSettingsView);
                return;
            }
            controller.ShowAccountSettingsView(AccountSettingsViewType.Notifications);
        }

        private void ShowAppNotificationSettings()
        {
            if(this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)ShowAppNotificationSettings);
                return;
            }
            controller.SignalApplicationActionRequested(0, 0, "ConfigurePulseNotifications", null);
        }

        private DateTime[] GetStartEndDateTimes(HttpListenerRequest request)
        {
            int start_year = Int32.Parse(request.QueryString["start_year"]);
            int start_month = Int32.Parse(request.QueryString["start_month"]);
            int start_day = Int32.Parse(request.QueryString["start_day"]);
            int start_hour = Int32.Parse(request.QueryString["start_hour"]);
            int start_minute = Int32.Parse(request.QueryString["start_minute"]);
            int end_year = Int32.Parse(request.QueryString["end_year"]);
            int end_month = Int32.Parse(request.QueryString["end_month"]);
            int end_day = Int32.Parse(request.QueryString["end_day"]);
            int end_hour = Int32.Parse(request.QueryString["end_hour"]);
            int end_minute = Int32.Parse(request.QueryString["end_minute"]);
            // The month arrives zero-based, so valid incoming values are 0 to 11. Adding 1 gives
            // the 1 to 12 range DateTime requires. Example: start_month=11 gives December. Seconds
            // are always 0. An out-of-range part throws, which ListenerCallback reports as an
            // error.
            DateTime start = new DateTime(start_year, start_month + 1, start_day, start_hour, start_minute, 0);
            DateTime end = new DateTime(end_year, end_month + 1, end_day, end_hour, end_minute, 0);
            return new DateTime[]{start, end};
        }

        private void InviteCoworkers()
        {
            if(this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)InviteCoworkers);
                return;
            }
            using(PulseInviteDialog dialog = new PulseInviteDialog())
            {                
                dialog.ShowDialog(this);
            }
        }

        private string GetQueryStringValue(HttpListenerRequest request, string key)
        {
            //
            // Yuk!! This is a terrible fix but it allows us to post + characters in phone numbers!
            // This is being made terrible by the fact that we do not establish why the plus sign is 
            // removed in the first place. 
            //
            string url = request.Url.Query.Replace("+", "%2B");
            // With '+' pre-encoded, ParseQueryString keeps a literal plus instead of turning it
            // into a space. Example: "?workphone=+4420" yields "+4420", not " 4420". A '+' sent to
            // mean a space also stays a '+'.
            NameValueCollection dictionary = HttpUtility.ParseQueryString(url);
            try
            {
                return dictionary[key];
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The listener is stopped first, so a callback that fires afterwards sees IsListening
            // false and returns without re-arming. The handlers are removed so the Default
            // controller and model stop calling into this disposed control.
            httplistener.Stop();
            webBrowser1.Dispose();
            controller.AuthenticationChanged -= AuthenticationChangedEventHandler;
            controller.NavFeedToRequest -= NavFeedToRequestEventHandler;
            model.CurrentUserPropertiesChanged -= CurrentUserPropertiesChangedEventHandler;

            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // webBrowser1
            // 
            this.webBrowser1.AllowWebBrowserDrop = false;
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser1.Location = new System.Drawing.Point(0, 0);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(731, 452);
            this.webBrowser1.TabIndex = 0;
            // 
            // NewsFeedView2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.webBrowser1);
            this.Name = "NewsFeedView2";
            this.Size = new System.Drawing.Size(731, 452);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// This wraps the remoting service. Apart from SaveInfoAboutObject, every call catches its
        /// errors, reports an outage, logs, and returns an empty value instead of throwing.
        /// </summary>
        private class PulseInterface
        {
            private IPulseRemotingService service;
            private NewsFeedView2 parentControl;

            private readonly object outageLock = new object();

            public PulseInterface(IPulseRemotingService service, NewsFeedView2 parent)
            {
                this.service = service;
                this.parentControl = parent;
            }

            /// <summary>
            /// Only a SocketException raises the outage message, and only while the unavailable
            /// banner is not already visible. The lock keeps simultaneous failures from each
            /// opening a message. True means a message was shown.
            /// </summary>
            private bool CheckForPulseOutage(Exception e)
            {
                lock(outageLock)
                {
                    // Check for pulse outage and message user accordingly
                    if(e is System.Net.Sockets.SocketException && !PulseController.Default.PulseUnavailableVisible)
                    {
                        this.NotifyUserOfPulseOutage(e);
                        return true;
                    }
                    return false;
                }
            }

            /// <summary>
            /// The message box may fail if its owner goes away before it shows, so any error here
            /// is dropped.
            /// </summary>
            private void NotifyUserOfPulseOutage(Exception e)
            {
                try
                {                    
                    // Show notification to user that an outage occurred
                    ApplicationMessageBox.ShowError(
                        this.parentControl,
                        "An error has been encountered while attempting to communicate with the Newsfeed.  Actions taken at this time may not get saved.",
                        e);
                }
                // catch any exception, if the user clicks away before the messagebox shows we get an errord
                catch(Exception) {}
            }

            /// <summary>
            /// Gets the most recent news for a given user see also <see cref="GetStories"/>.
            /// </summary>
            /// <param name="userId"></param>
            /// <param name="sortby"></param>
            /// <param name="numstories"></param>
            /// <param name="maxcomments"></param>
            /// <returns></returns>
            public List<Story> GetMostRecentNews(int userId, string filterby, int numstories, int numcursors, int maxcomments, ref int[] storyCursorIds, ref DateTime fetchTime)
            {
                try
                {
                    MostRecentFilter mrf = MostRecentFilter.All;
                    // Values other than "People", "Applications" and "Assets" mean all sources.
                    if(filterby == "People")
                    {
                        mrf = MostRecentFilter.People;
                    }
                    else if(filterby == "Applications")
                    {
                        mrf = MostRecentFilter.Applications;
                    }
                    else if(filterby == "Assets")
                    {
                        mrf = MostRecentFilter.Assets;
                    }
                    // the service accepts sortby == 0 for most recent sort. there may be
                    // other values for sortby in the future... e.g. top news
                    return service.GetMostRecentNews(userId, numstories, numcursors, maxcomments, mrf, ref storyCursorIds, ref fetchTime);
                }
                catch(Exception ex)
                {
                    CheckForPulseOutage(ex);
                    Log.Error(ex);
                    return new List<Story>();
                }
            }

            /// <summary>
            /// Gets a list of comments that have changed since the last fetchTime. Only
            /// comments will be returned for the given story. This is called by polling
            /// when the comment box opens.  
            /// </summary>
            /// <param name="foruserid">the user id</param>
            /// <param name="postid">the post id</param>
            /// <param name="fetchTime">the time of the last fetch or none if it is to be the current time</param>
            /// <returns>a list of story comments or an empty list in all cases an error occurs</returns>
            public List<StoryComment> GetComments(int foruserid, int postid, int isComment, DateTime? fetchTime, out int total, out int ncomments, out int nupdates)
            {
                // for the story list that gets returned.
                total = 0;
                ncomments = 0;
                nupdates = 0;
                try
                {
                    // Passing DateTime.MinValue as the fetch time means no time limit, so null is
                    // sent to the service. Any other time limits the summaries to that fetch time.
                    // Only the single requested post id is asked for.
                    List<Story> stories = service.GetStorySummaries(foruserid, null, 0, new int[]{ postid }, (fetchTime.Equals(DateTime.MinValue) ? null : fetchTime));
                    if(stories.Count == 0)
                    {
                        Log.ErrorFormat("Get {0} on post {1} did not return a story. The story may be deleted.", (isComment == 1 ? "Comments" : (isComment == 0 ? "All" : "Updates")), postid);
                        // Null here means the story was not found, which the page receives as
                        // Valid = 0. An exception instead returns an empty list, which is reported
                        // as Valid = 1 with no comments.
                        return null;
                    }
                    Story item = stories[0];
                    List<StoryComment> selectedComments = new List<StoryComment>();
                    
                    // iscomment 1 selects comments only. Any other non-zero value selects updates.
                    ActivityType at = (isComment == 1) ? ActivityType.Comment : ActivityType.Update;
                    ncomments = item.NumberComments;
                    nupdates = item.NumberUpdates;
                    total = ncomments + nupdates;
                    // iscomment 0 returns every comment and update unfiltered. The counts are
                    // always the story's own totals, not the size of the list returned.
                    if(isComment == 0) // get all
                    {
                        // send every comment and update
                        return new List<StoryComment>(item.Comments);
                    }
                    else // do a filter on activity Type
                    {
                        foreach(StoryComment comment in item.Comments)
                        {
                            if(at == ActivityType.Comment)
                            {
                                if(comment.Activity == at)
                                    selectedComments.Add(comment);
                            }
                            else if(at == ActivityType.Update)
                            {
                                // Mentions are listed with updates so they can be found in the
                                // updates panel.
                                if(comment.Activity == at || comment.Activity == ActivityType.Mention) // to be able to find mention in updates
                                    selectedComments.Add(comment);
                            }
                        }
                        return selectedComments;
                    }
                }
                catch(Exception ex)
                {
                    CheckForPulseOutage(ex);
                    Log.Error(ex);
                    return new List<StoryComment>();
                }
            }

            /// <summary>
            /// This function gets any new stories based on the last id's we fetched.
            /// </summary>
            /// <param name="fromuserid">user id</param>
            /// <param name="storyids">a set of IDs from the feed last fetached</param>
            /// <param name="maxcomments">the number of comments to populate in the story objects returned</param>
            /// <param name="fetchTime">parameter for the last fetch</param>
            /// <returns>a list of stories</returns>
            public List<Story> GetMoreNews(int fromuserid, int[] storyids, int maxcomments, DateTime fetchTime)
            {
                try
                {
                    // when returning story objects we should always give the current time as the fetch time.
                    if(fetchTime == DateTime.MinValue)
                    {
                        // MinValue means no fetch time has been recorded, so the current UTC time
                        // is used.
                        fetchTime = DateTime.UtcNow;
                    }
                    return service.GetStorySummaries(fromuserid, storyids, maxcomments, null, fetchTime);
                }
                catch(Exception ex)
                {
                    CheckForPulseOutage(ex);
                    Log.Error(ex);
                    return new List<Story>();
                }
            }

            /// <summary>
            /// Gets a top ranked feed of stories. This feed differs from a personalized feed
            /// in that the most stories are shared to other users rather than followers surfacing
            /// as they might in a personalized feed.
            /// </summary>
            /// <returns>a top ranked list of stories</returns>
            public List<Story> GetTopNews(int userid, int numstories, int numcursors, int maxcomments, ref int[] storyCursorIds)
            {
                try
                {
                    // The cursor array is filled by the service and reused for paging. It stays as
                    // passed if the call throws.
                    return service.GetTopNews(userid, numstories, numcursors, maxcomments, ref storyCursorIds);
                }
                catch(Exception ex)
                {
                    CheckForPulseOutage(ex);
                    Log.Error(ex);
                    return new List<Story>();
                }
            }

            /// <summary>
            /// Gets the wall feed for a user or an object defined by :id/:sortby. see also <see cref="PulseInterface.GetStories"/>.
            /// </summary>
            public List<Story> GetWallFeed(int userId, int objectid, string sortby, int numstories, int numcursors, int maxcomments, ref int[] storyCursorIds, ref DateTime fetchTime)
            {
                try
                {
                    // sortby == 0 for most recent sort. there may be other values for sortby in the future
                    return service.GetWall(userId, objectid, numstories, numcursors, maxcomments, StoryOrder.ByNewest, WallFilter.All, ref storyCursorIds, ref fetchTime);
                } 
                catch(Exception ex)
                {
                    CheckForPulseOutage(ex);
                    Log.Error(ex);
                    return new List<Story>();
                }
            }

            public List<Story> GetBookmarks(int userId, string sortby, int numstories, int numcursors, int maxcomments, ref int[] storyCursorIds, ref DateTime fetchTime)
            {
                try
                {
                    StoryOrder by = StoryOrder.ByNewest;
                    // ToLower throws on a null sortby, and the catch below returns an empty list.
                    // "post", "comment" and "update" choose an order; anything else means newest
                    // first.
                    sortby = sortby.ToLower();
                    if(sortby == "post")
                    {
                        by = StoryOrder.ByPost;
                    }
                    else if(sortby == "comment")
                    {
                        by = StoryOrder.ByComment;
                    }
                    else if(sortby == "update")
                    {
                        by = StoryOrder.ByUpdate;
                    }
                    return service.GetBookmarkedStories(userId,  numstories, numcursors, maxcomments, by, ref storyCursorIds, ref fetchTime);
                }
                catch(Exception ex)
                {
                    CheckForPulseOutage(ex);
                    Log.Error(ex);
                    return new List<Story>();
                }
            }

            public Story AddPost(int fromUserId, int toUserId, bool isPrivate, string text)
            {
                try
                {
                    // The post is created with an empty final field and sent as-is. On failure an
                    // empty Story is serialized for the page.
                    Post item = Post.CreateNew<Post>(fromUserId, toUserId, isPrivate, text, string.Empty);
                    return service.AddPost(item);
                }
                catch(Exception ex)
                {
                    CheckForPulseOutage(ex);
                    Log.Error(ex);
                    return new Story();
                }
            }

            public Story Like(int fromUserId, int commentId, int postId, int isLike)
            {
                try
                {
                    if(isLike == 1)
                    {
                        service.LikeComment(fromUserId, commentId);
                    }
                    else
                    {
                        service.UnLikeComment(fromUserId, commentId);
                    }
                    Story story = service.GetStory(fromUserId, postId);
                    if(story == null)
                    {
                        Log.ErrorFormat("{0} on story with post id {1} and comment id {2} did not return a story. The story may be deleted.", (isLike == 1 ? "Like" : "Unlike"), postId, commentId);
                    }
                    return story;
                }
                catch(Exception ex)
                {
                    // On an outage an empty Story is returned and shown as an error. Otherwise the
                    // story is fetched again so the page can show the real current state even
                    // though the like call failed.
                    if(CheckForPulseOutage(ex))
                    {
                        Log.Error(ex);
                        return new Story();
                    }
                    try
                    {
                        Story story = service.GetStory(fromUserId, postId);
                        if(story == null)
                        {
                            Log.ErrorFormat("{0} on comment with post id {1} and comment id {2} did not return a story. The story may be deleted.", (isLike == 1 ? "Like" : "Unlike"), postId, commentId);
                        }
                        return story;
                    }
                    catch(Exception)
                    {
                        return new Story();
                    }
                }
            }

            public StoryActionResult AddBookmark(int fromUserId, int postId, int isAddBookmark)
            {
                bool dummy;
                try
                {
                    if(isAddBookmark == 1)
                    {
                        service.AddBookmark(fromUserId, postId);
                    }
                    else
                    {
                        service.DeleteBookmark(fromUserId, postId);
                    }
                    Story story = service.GetStory(fromUserId, postId, 0, ActivityFilter.All, out dummy);
                    if(story == null)
                    {
                        Log.ErrorFormat("{0} on post {1} did not return a story. The story may be deleted.", (isAddBookmark == 1 ? "Bookmark" : "Remove bookmark"), postId);
                        return StoryActionResult.Deleted;
                    }
                    // The service call is checked by reading the story back. A bookmark flag that
                    // does not match the request is reported as Failed even though no exception
                    // was raised.
                    if((isAddBookmark == 1 && !story.IsBookmarked) || (isAddBookmark != 1 && story.IsBookmarked))
                    {
                        Log.ErrorFormat("{0} action on post {1} did not return an error, but still failed.", (isAddBookmark == 1 ? "Bookmark" : "Remove bookmark"), postId);
                        return StoryActionResult.Failed;
                    }
                    return StoryActionResult.Ok;
                }
                catch(Exception ex)
                {
                    CheckForPulseOutage(ex);
                    Log.Error(ex);
                    if(ex is DatabaseException)
                    {
                        DatabaseException dbex = (ex as DatabaseException);
                        // A DatabaseException with Number 547 is reported as Deleted. Every other
                        // error becomes Error.
                        if(dbex.Number == 547)
                        {
                            return StoryActionResult.Deleted;
                        }
                    }
                    return StoryActionResult.Error;
                }
            }

            /// <summary>
            /// Get the image data for an object and create create an image object.
            /// </summary>
            /// <param name="objectId">the object id of an asset app or user for which to get the image</param>
            /// <returns>an image</returns>
            public Image GetObjectImage(int objectId)
            {
                try
                {
                    // Note: Need to make a local copy of the data returned from the service.  
                    // If we try to return the image returned by GetImage, then if we mess with
                    // the = resultant image object it messes up the service's memory cache used
                    bool donotSave = true;
                    ImageData data = service.GetImage(objectId, ref donotSave);

                    if(data != null)
                    {
                        // The image reads from its stream for as long as it lives, so the stream
                        // starts at the data's beginning and is not disposed.
                        MemoryStream mem = new MemoryStream(data.Data);
                        // An empty data block counts as no image, and the default server picture
                        // is used.
                        if(mem.Length > 0)
                        {
                            return Image.FromStream(mem);
                        }
                    }
                    // no images found, return blank image 
                    return Melretro.Newsfeed.Plugins.Properties.Resources.Server48;
                }
                catch(Exception ex)
                {
                    CheckForPulseOutage(ex);
                    Log.Error(ex);
                    return null;
                }
            }


            public StoryActionResult DeleteComment(int commentId)
            {
                try
                {
                    service.DeleteComment(commentId);
                    return StoryActionResult.Ok;
                }
                catch(Exception ex)
                {
                    CheckForPulseOutage(ex);
                    Log.Error(ex);
                    return StoryActionResult.Error;
                }
            }

            public StoryComment AddComment(int storyid, int fromuserid, string text)
            {
                try
                {
                    Comment comment = new Comment();
                    comment.PostId = storyid;
                    comment.FromUserId = fromuserid;
                    comment.Text = text;
                    
                    return service.AddComment(comment);
                }
                catch(Exception ex)
                {
                    CheckForPulseOutage(ex);
                    Log.Error(ex);
                    return new StoryComment();
                }
            }

            /// <summary>
            /// Return a list of IDirectoryObject objects that are users, hosts or applications and match the criteria.
            /// </summary>
            /// <param name="type">The type of objects to return or null for all types</param>
            /// <param name="filter">A filter to narrow the result.  i.e. a name based filter</param>
            /// <param name="subfilter"></param>
            /// <param name="page">the page we are requesting for paged snapshots</param>
            /// <param name="pageSize">the number of entries in each page</param>
            /// <param name="hasMore">tells us whether there are more results on subsequent queries</param>
            /// <param name="totalPages">the total number of pages in the resultant set</param>
            /// <returns>A list of IDirectoryObject objects or an empty list.</returns>
            public List<IDirectoryObject> GetDirectoryObjects(int currentUserId, DirectoryType? type, string filter, string filter2, int page, int pageSize, out bool hasMore, out int totalPages)
            {
                hasMore = false;
                totalPages = 0;
                try
                {
                    FollowFilter ff = FollowFilter.None;
                    // filter2 values other than "following" and "notfollowing" mean no follow
                    // filter.
                    if(filter2 == "following")
                    {
                        ff = FollowFilter.Following;
                    }
                    else if(filter2 == "notfollowing")
                    {
                        ff = FollowFilter.Unfollowed;
                    }
                    // A negative current user id is sent as null, so the service returns the
                    // directory without per-user follow state.
                    if(currentUserId >= 0)
                    {
                        return service.GetDirectory<DefaultDirectoryObjectFactory>(currentUserId, type, ff, filter, page, pageSize, out hasMore, out totalPages);
                    }
                    else
                    {
                        return service.GetDirectory<DefaultDirectoryObjectFactory>(null, type, ff, filter, page, pageSize, out hasMore, out totalPages);
                    }

                }
                catch(Exception ex)
                {
                    CheckForPulseOutage(ex);
                    hasMore = false;
                    totalPages = 0;
                    Log.Error(ex);
                    return new List<IDirectoryObject>();
                }
            }

            /// <summary>
            /// Return a list of IDirectoryObject objects that are users, hosts or applications and match the criteria.
            /// </summary>
            /// <param name="type">The type of objects to return or null for all types</param>
            /// <param name="filter">A filter to narrow the result.  i.e. a name based filter</param>
            /// <param name="subfilter"></param>
            /// <param name="page">the page we are requesting for paged snapshots</param>
            /// <param name="pageSize">the number of entries in each page</param>
            /// <param name="hasMore">tells us whether there are more results on subsequent queries</param>
            /// <param name="totalPages">the total number of pages in the resultant set</param>
            /// <returns>A list of IDirectoryObject objects or an empty list.</returns>
            public List<IDirectoryObject> GetDirectoryObjects2(int currentUserId, DirectoryType? type, string filter, string filter2, int page, int pageSize, out bool hasMore, out int totalPages)
            {
                hasMore = false;
                totalPages = 0;
                try
                {
                    FavoriteFilter ff = FavoriteFilter.None;
                    // filter2 values other than "favorited" and "notfavorited" mean no favorite
                    // filter.
                    if(filter2 == "favorited")
                    {
                        ff = FavoriteFilter.Favorite;
                    }
                    else if(filter2 == "notfavorited")
                    {
                        ff = FavoriteFilter.Unfavorited;
                    }
                    if(currentUserId >= 0)
                    {
                        return service.GetDirectory<DefaultDirectoryObjectFactory>(currentUserId, type, ff, filter, page, pageSize, ref hasMore, ref totalPages);
                    }
                    else
                    {
                        return service.GetDirectory<DefaultDirectoryObjectFactory>(null, type, ff, filter, page, pageSize, ref hasMore, ref totalPages);
                    }

                }
                catch(Exception ex)
                {
                    CheckForPulseOutage(ex);
                    hasMore = false;
                    totalPages = 0;
                    Log.Error(ex);
                    return new List<IDirectoryObject>();
                }
            }

            /// <summary>
            /// Returns a list of all users hosts on the server sorted alphabetically.
            /// </summary>
            /// <returns>A list of IDirectoryObject objects or an empty list.</returns>
            public List<IDirectoryObject> GetUserList()
            {
                try
                {
                    bool hasMore = false;
                    return service.GetDirectory<DefaultDirectoryObjectFactory>(null, DirectoryType.User, string.Empty, null, null, out hasMore);
                }
                catch(Exception ex)
                {
                    CheckForPulseOutage(ex);
                    Log.Error(ex);
                    return new List<IDirectoryObject>();
                }
            }

            /// <summary>
            /// Returns a list of all directory objects from the server for the user ids passed in.
            /// </summary>
            /// <param name="userids">an array of user id's</param>
            /// <returns>a list ofdirectory objects sorted alphabetically</returns>
            public List<IDirectoryObject> GetUsersForIds(int[] userids)
            {
                try
                {
                    IDirectoryObject[] users = service.GetDirectoryObject(userids, false);
                    List<IDirectoryObject> list = new List<IDirectoryObject>(users);
                    list.Sort(delegate(IDirectoryObject a, IDirectoryObject b)
                    {
                            // The list is sorted by Alias. An exception during the sort is handled
                            // by the catch and gives an empty list.
                            return a.Alias.CompareTo(b.Alias);
                    });

                    return list;
                }
                catch(Exception ex)
                {
                    CheckForPulseOutage(ex);
                    Log.Error(ex);
                    return new List<IDirectoryObject>();
                }
            }

            public Story GetStory(int userid, int postid)
            {
                try
                {
                    return service.GetStory(userid, postid);
                }
                catch(Exception ex)
                {
                    CheckForPulseOutage(ex);
                    Log.Error(ex);
                    return null;
                }
            }

            public Story GetPost(int userid, int postid)
            {
                try
                {
                    bool donotused;
                    return service.GetStory(userid, postid, 0, ActivityFilter.All, out donotused); // get all comments
                }
                catch(Exception ex)
                {
                    CheckForPulseOutage(ex);
                    Log.Error(ex);
                    return null;
                }
            }

            public List<Story> GetStories(int userid, string searchfilter, string pfilter, int numstories, int numcursors, int maxcomments, ref int[] storyCursorIds, ref DateTime fetchTime)
            {
                try
                {
                    PostSearchFilter poster = PostSearchFilter.Contained;
                    FollowSearchFilter follower = FollowSearchFilter.Comment;

                    // Only "posts" searches posts; any other value searches comments. Stories are
                    // always matched by contained text.
                    if(pfilter == "posts")
                        follower = FollowSearchFilter.Post;
                    return service.SearchStories(userid, searchfilter, poster, follower, numstories, numcursors, maxcomments, ref storyCursorIds, ref fetchTime);
                }
                catch(Exception ex)
                {
                    CheckForPulseOutage(ex);
                    Log.Error(ex);
                    return new List<Story>();
                }
            }

            /// <summary>
            /// This will return a list of favorites for a user id.  Calls the new service
            /// method on the pulse service.
            /// </summary>
            /// <param name="foruserid">the user we want the list for</param>
            /// <returns>a collection of favorites</returns>
            public List<Favorite> GetFavorites(int foruserid)
            {
                try
                {
                    return service.GetFavorites<Favorite>(foruserid);
                }
                catch(Exception ex)
                {
                    CheckForPulseOutage(ex);
                    Log.Error(ex);
                    return new List<Favorite>();
                }
            }

            public List<Following> GetFollowings(int foruserid)
            {
                try
                {
                    // A negative id means no user. An empty list is returned without calling the
                    // service, which is how the all-objects directory queries get no follow state.
                    if(foruserid < 0)
                    {
                        return new List<Following>();
                    }
                    return service.GetFollowings<Following>(foruserid);
                }
                catch(Exception ex)
                {
                    CheckForPulseOutage(ex);
                    Log.Error(ex);
                    return new List<Following>();
                }
            }

            public List<Follower> GetFollowers(int foruserid)
            {
                try
                {
                    return service.GetFollowers<Follower>(foruserid);
                }
                catch(Exception ex)
                {
                    CheckForPulseOutage(ex);
                    Log.Error(ex);
                    return new List<Follower>();
                }
            }

            public void Follow(int userid, int objectid, int isFollow)
            {
                try
                {
                    if(isFollow == 1)
                    {
                        service.AddFollowing<Follower>(userid, objectid);
                    }
                    else
                    {
                        service.DeleteFollowing<Follower>(userid, objectid);
                    }
                    DirectoryObject obj = PulseModel.Default.Directory.GetObject(objectid);
                    // Following or unfollowing a server also raises OnAssetChanged so views
                    // listing servers can update.
                    if(obj != null && obj.ObjectType == Plugins.Objects.Directory.Directory.ObjectType.Server)
                    {
                        PulseModel.Default.OnAssetChanged(new AssetChangedEventArgs(objectid, obj.Name, AssetType.Servers));
                    }
                }
                catch(Exception ex)
                {
                    CheckForPulseOutage(ex);
                    Log.Error(ex);
                    return;
                }
            }

            /// <summary>
            /// This will cause the currently active user to follow a story
            /// </summary>
            /// <param name="userId">the user id to follow the story</param>
            /// <param name="postId">the post id to follow the story</param>
            /// <returns>a story action result that lets the client know the state of the action</returns>
            public StoryActionResult FollowStory(int userId, int postId)
            {
                try
                {
                    bool dummy;
                    service.FollowStory(userId, postId);
                    Story story = service.GetStory(userId, postId, 0, ActivityFilter.All, out dummy);
                    if(story == null)
                    {
                        Log.ErrorFormat("Follow Story on post {0} did not return a story. The story may be deleted.", postId);
                        return StoryActionResult.Deleted;
                    }
                    bool found = false;
                    if(story.Follows != null)
                    {
                        foreach(int user in story.Follows)
                        {
                            if(user == userId)
                            {
                                found = true;
                                break;
                            }
                        }
                    }
                    // Success is judged by the requesting user's id appearing in the story's
                    // follower list after the call, not by the call returning.
                    if(!found)
                    {
                        Log.ErrorFormat("Follow Story action on post {0} did not return an error, but still failed.", postId);
                        return StoryActionResult.Failed;
                    }
                    return StoryActionResult.Ok;
                }
                catch(Exception ex)
                {
                    CheckForPulseOutage(ex);
                    Log.Error(ex);
                    if(ex is DatabaseException)
                    {
                        DatabaseException dbex = (ex as DatabaseException);
                        if(dbex.Number == 547)
                        {
                            return StoryActionResult.Deleted;
                        }
                    }
                    return StoryActionResult.Error;
                }
            }

            /// <summary>
            /// This will cause the currently active user to unfollow a story
            /// </summary>
            /// <param name="userId">the user id to unfollow the story</param>
            /// <param name="postId">the post id to follow the story</param>
            /// <returns>a story action result that lets the client know the state of the action</returns>
            public StoryActionResult UnfollowStory(int userId, int postId)
            {
                try
                {
                    bool dummy;
                    service.UnfollowStory(userId, postId);
                    Story story = service.GetStory(userId, postId, 0, ActivityFilter.All, out dummy);
                    if(story == null)
                    {
                        Log.ErrorFormat("Unfollow Story on post {0} did not return a story. The story may be deleted.", postId);
                        return StoryActionResult.Deleted;
                    }
                    bool found = false;
                    if(story.Follows != null)
                    {
                        foreach(int user in story.Follows)
                        {
                            if(user == userId)
                            {
                                found = true;
                                break;
                            }
                        }
                    }
                    // For an unfollow, the user still appearing in the follower list is treated as
                    // failure.
                    if(found)
                    {
                        Log.ErrorFormat("Unfollow Story action on post {0} did not return an error, but still failed.", postId);
                        return StoryActionResult.Failed;
                    }
                    return StoryActionResult.Ok;
                }
                catch(Exception ex)
                {
                    CheckForPulseOutage(ex);
                    Log.Error(ex);
                    if(ex is DatabaseException)
                    {
                        DatabaseException dbex = (ex as DatabaseException);
                        if(dbex.Number == 547)
                        {
                            return StoryActionResult.Deleted;
                        }
                    }
                    return StoryActionResult.Error;
                }
            }

            public void AddFavorite(int foruserid, int objectid, int isFavorite)
            {
                try
                {
                    if(isFavorite == 1)
                    {
                        service.AddFavorite<Favorite>(foruserid, objectid);
                    }
                    else
                    {
                        service.DeleteFavorite(foruserid, objectid);
                    }
                }
                catch(Exception ex)
                {
                    CheckForPulseOutage(ex);
                    Log.Error(ex);
                    return;
                }
            }

            public IDirectoryObject GetInfoAboutObject(int foruserid, int objectid, out bool isFollow, out bool isFavorite)
            {
                isFollow = false;
                isFavorite = false;

                try
                {
                    List<Following> follows = GetFollowings(foruserid);
                    List<Favorite> favorites = GetFavorites(foruserid);
                    isFollow = follows.Exists(a => a.ObjectId == objectid);
                    isFavorite = favorites.Exists(a => a.ObjectId == objectid);
                    return service.GetDirectoryObject(objectid, false);
                }

                catch(Exception ex)
                {
                    CheckForPulseOutage(ex);
                    Log.Error(ex);
                    // On failure an empty User is returned instead of null. The wall and info
                    // pages then treat the object as a user.
                    return new User();
                }
            }

            public IDirectoryObjectEx GetInfoAboutObjectEx(int userid)
            {
                try
                {
                    return service.GetDirectoryObjectEx(userid, false);
                }

                catch(Exception ex)
                {
                    CheckForPulseOutage(ex);
                    Log.Error(ex);
                    // On failure an empty UserEx is returned, so the nav pane and nav counts read
                    // its defaults instead of throwing.
                    return new UserEx();
                }
            }

            /// <summary>
            /// This will save the information given to the web service. Corresponds to the Info call for JSON information
            /// </summary>
            public void SaveInfoAboutObject(string type, string alias, string shortname, string name, string firstname, string lastname, string title, string email, string workphone, string mobilephone, int ownerid, int objectid, Image image)
            {
                try
                {
                    ImageData imagePNG = null;
                    ImageData imagePNGSmall = null;
                    if(null != image)
                    {
                        imagePNG = new ImageData();
                        imagePNG.Data = PulseModel.GetBytesFromImage(image, ImageFormat.Png);
                        imagePNG.ImageType = ImageType.Png;

                        // Two PNGs are sent: the full image and a 50 x 50 copy. The resized bitmap
                        // is disposed once its bytes are taken.
                        using(Bitmap smallImage = PulseModel.ResizeImage(image, 50, 50))
                        {
                            imagePNGSmall = new ImageData();
                            imagePNGSmall.Data = PulseModel.GetBytesFromImage(smallImage, ImageFormat.Png);
                            imagePNGSmall.ImageType = ImageType.Png;
                        }
                    }
                    // Only "user", "app" and "asset" are handled; any other type saves nothing.
                    // Users may change only title, phones and image here.
                    if(type == "user")
                    {
                        PulseUser user = PulseModel.Default.Directory.GetUser(objectid, true);
                        if(user == null)
                        {
                            throw new System.Exception("User not found for Profile update");
                        }
                        user.UpdateProfileInfo(title, workphone, mobilephone, imagePNG, imagePNGSmall); // service already checks for any changes and SQL sets UpdateDate
                    }
                    else if(type == "app")
                    {

                        PulseApplication app = PulseModel.Default.Directory.GetApplication(objectid, true);
                        if(app == null)
                        {
                            throw new Exception("Application not found for Profile update");
                        }
                        // A negative owner id clears the owner by sending null.
                        app.UpdateProfileInfo(alias, shortname, ownerid < 0 ? (int?)null : ownerid, imagePNG, imagePNGSmall); // service already checks for any changes and SQL sets UpdateDate
                    }
                    else if(type == "asset")
                    {
                        PulseServer server = PulseModel.Default.Directory.GetServer(objectid, true);
                        if(server == null)
                        {
                            throw new Exception("Server not found for Profile update");
                        }
                        server.UpdateProfileInfo(alias, shortname, ownerid < 0 ? (int?)null : ownerid, imagePNG, imagePNGSmall); // service already checks for any changes and SQL sets UpdateDate
                        // A server change is announced through OnAssetChanged with
                        // AssetType.Servers after the save.
                        PulseModel.Default.OnAssetChanged(new AssetChangedEventArgs(objectid, server.Name, AssetType.Servers));
                    }
                }
                catch(Exception ex)
                {
                    CheckForPulseOutage(ex);
                    Log.Error(ex);
                    // Unlike the other wrappers, save failures are passed back to the caller after
                    // logging.
                    throw ex;
                }
            }

            public List<NotificationSummaryGroup> GetNotifications(int foruserid)
            {
                // The window ends at the next UTC midnight and spans the seven days before it.
                // Example: on UTC day D the range is D-6 00:00 to D+1 00:00, with the local offset
                // passed for grouping.
                List<NotificationSummaryGroup> groups;
                try
                {
                    // All times should be converted from UTC to server's local in the service. It keeps it
                    // in UTC then compares to a local start/end and returns a list of dates.
                    // Those dates are then formated based on the client's timezone by the JSON formatter.
                    // If you are going to loop through each date to re-convert in Pulse
                    // you will add unqiue strings for each date!!!!
                    groups = service.GetNotifications(foruserid, TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now), DateTime.UtcNow.Date.AddDays(1), new TimeSpan(7, 0, 0, 0));
                }
                catch(Exception ex)
                {
                    CheckForPulseOutage(ex);
                    Log.Error(ex);
                    groups = new List<NotificationSummaryGroup>();
                }
                return groups;
            }

            public int[] GetActivityTimeline(int userid, int objectid, string feed, string filterby, DateTime start, DateTime end, int numslices, out int maxCount)
            {
                maxCount = 0;
                try
                {
                    MostRecentFilter mrf = MostRecentFilter.All;
                    if(filterby == "People")
                    {
                        mrf = MostRecentFilter.People;
                    }
                    else if(filterby == "Applications")
                    {
                        mrf = MostRecentFilter.Applications;
                    }
                    else if(filterby == "Assets")
                    {
                        mrf = MostRecentFilter.Assets;
                    }

                    if(feed == "wall")
                    {
                        // The timeline range is built in local time by GetStartEndDateTimes and
                        // converted to UTC here. feed "wall" ignores the People, Applications or
                        // Assets filter.
                        return service.GetWallTimelineCounts(userid, objectid, WallFilter.All, start.ToUniversalTime(), end.ToUniversalTime(), numslices, ref maxCount);
                    }
                    else
                    {
                        return service.GetNewsTimelineCounts(userid, objectid, mrf, start.ToUniversalTime(), end.ToUniversalTime(), numslices, ref maxCount);
                    }

                }
                catch(Exception ex)
                {
                    CheckForPulseOutage(ex);
                    Log.Error(ex);
                    // On failure the page still gets numslices zero counts and a Max of 0, so the
                    // timeline draws empty slices.
                    return new int[numslices];
                }
            }

            /// <summary>
            /// Returns a list of the most recent stories for the given
            /// user.
            /// </summary>
            public List<Story> GetNewsTimeline(int userId, DateTime start, DateTime end, string filterby, int numstories, int numcursors, int maxcomments, ref int[] storyCursorIds, ref DateTime fetchTime)
            {
                try
                {
                    MostRecentFilter mrf = MostRecentFilter.All;
                    if(filterby == "People")
                    {
                        mrf = MostRecentFilter.People;
                    }
                    else if(filterby == "Applications")
                    {
                        mrf = MostRecentFilter.Applications;
                    }
                    else if(filterby == "Assets")
                    {
                        mrf = MostRecentFilter.Assets;
                    }
                    // the service accepts sortby == 0 for most recent sort. there may be
                    // other values for sortby in the future... e.g. top news
                    return service.GetNewsTimeline(userId, start.ToUniversalTime(), end.ToUniversalTime(), numstories, numcursors, maxcomments, mrf, ref storyCursorIds, ref fetchTime);
                }
                catch(Exception ex)
                {
                    CheckForPulseOutage(ex);
                    Log.Error(ex);
                    return new List<Story>();
                }
            }

            /// <summary>
            /// Gets the wall feed for a user or an object defined by :id/:sortby. see also <see cref="PulseInterface.GetStories"/>.
            /// </summary>
            public List<Story> GetWallFeedTimeline(int userId, DateTime start, DateTime end, int objectid, string filterby, int numstories, int numcursors, int maxcomments, ref int[] storyCursorIds, ref DateTime fetchTime)
            {
                try
                {
                    // sortby == 0 for most recent sort. there may be other values for sortby in the future
                    return service.GetWallTimeline(userId, objectid, start.ToUniversalTime(), end.ToUniversalTime(), numstories, numcursors, maxcomments, StoryOrder.ByNewest, WallFilter.All, ref storyCursorIds, ref fetchTime);
                }
                catch(Exception ex)
                {
                    CheckForPulseOutage(ex);
                    Log.Error(ex);
                    return new List<Story>();
                }
            }
        }

        /// <summary>
        /// These delegates carry calls from listener threads to the UI thread through Invoke.
        /// </summary>
        private delegate void AppActionDelegate(int app, int server, string action, string data);
        private delegate void ErrorMessageDelegate(string message, Exception ex);
        private delegate void InvokeScriptDelegate(string function, string data);
        private delegate void MessageDelegate(string message);
        private delegate void NavDelegate(string querystring);
        private delegate void UserPromptDelegate(string question);
    }
}
