/*
 * Hosts a WebBrowser that shows the today news-feed page from the local HTTP server on
 * NewsFeedView2.HttpPort. The page reloads when a user signs in or when the view is refreshed in
 * the foreground. The constructor subscribes to PulseController's AuthenticationChanged and then
 * sets the initialized flag; Reload waits on that flag, and Dispose removes the subscription.
 */
using System;
using System.Windows.Forms;
using Melretro.Newsfeed.Plugins.Objects;

namespace Melretro.Newsfeed.Plugins.UI.Views
{
   internal partial class NewsFeedViewToday : PulseBaseView
    {
       /// <summary>
       /// Set to 1 only as the constructor's last step. It is read through Interlocked so that
       /// Reload, which may run on another thread, sees the change.
       /// </summary>
       private long initialized = 0;
       private string currentAction = "loadnewsfeedtoday";
       private int currentData = -1;
       private string baseurl = "";

       public NewsFeedViewToday()
        {
            InitializeComponent();
            webBrowser1.ScriptErrorsSuppressed = true;

            PulseController.Default.Activate();
            PulseController.Default.AuthenticationChanged += new EventHandler<AuthenticationChangedEventArgs>(Controller_AuthenticationChanged);
            baseurl = string.Format("http://localhost:{0}/", NewsFeedView2.HttpPort);
            System.Threading.Interlocked.Increment(ref this.initialized);
        }

        void Controller_AuthenticationChanged(object sender, AuthenticationChangedEventArgs e)
        {
            // Only a sign-in, where User is non-null, triggers a reload; an event with no user
            // leaves the page as it is.
            if (e.User != null)
            {
                Reload();
            }
        }

        public override void RefreshView(bool isBackgroundRefresh)
        {
            if(isBackgroundRefresh)
            {
                return;
            }

            Reload();
        }

        private void Reload()
        {
            // Polls every 100 ms until construction has finished, so the browser and baseurl are
            // set before they are used.
            while (System.Threading.Interlocked.Read(ref this.initialized) == 0)
            {
                System.Threading.Thread.Sleep(100);
            }
            // A sign-in may be raised off the UI thread; the browser is then navigated on its own
            // thread, without holding up the thread that raised it.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(Reload));
                return;
            }
            // For example, the URL ends in ?action=loadnewsfeedtoday&data=-1&cb=357. cb is the
            // millisecond part of the current time (0-999), so successive URLs usually differ.
            webBrowser1.Navigate(string.Format("{0}?action={1}&data={2}&cb={3}", baseurl, currentAction, currentData, DateTime.Now.TimeOfDay.Milliseconds));
        }

        protected override void Dispose(bool disposing)
        {
            // Unsubscribing stops the controller from calling Reload on this disposed view.
            PulseController.Default.AuthenticationChanged -= Controller_AuthenticationChanged;
            if ( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
    }
}
