/*
 * Shows a page served on localhost in an embedded browser and keeps it in step with controller
 * events. A navigation change stores an action and object id, then reloads the page with them as
 * query values. Sign-in and foreground refreshes reload with the stored values, while count
 * refreshes call a script function in the loaded page. Handlers are kept in fields so Dispose can
 * detach the same delegates from the controller.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Melretro.Newsfeed.Plugins.Objects;
using Melretro.Newsfeed.Plugins.UI.Views;

namespace Melretro.Newsfeed.Plugins.UI.Navigation
{
    internal class NewsFeedNavigationPane2 : BaseNavigationPane
    {
        private EventHandler<AuthenticationChangedEventArgs> AuthenticationChangedEventHandler;
        private EventHandler<NavChanged> NavNeedsChangeEventHandler;
        private EventHandler<EventArgs> NavRefreshCountsRequestEventHandler;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.WebBrowser webBrowser1;

        /// <summary>
        /// These values feed every Reload URL; they start as loadnavpane and -1, matching the page
        /// the constructor first loads.
        /// </summary>
        private  string currentAction="loadnavpane";
        private  int currentData=-1;
        private string baseurl = "";

        #region Constructors
        public NewsFeedNavigationPane2()
        {
            InitializeComponent();
            webBrowser1.ScriptErrorsSuppressed = true;
            baseurl = string.Format("http://localhost:{0}/", NewsFeedView2.HttpPort);
            webBrowser1.Navigate(string.Format("{0}?action=loadnavpane", baseurl));
            AuthenticationChangedEventHandler = new EventHandler<AuthenticationChangedEventArgs>(Default_AuthenticationChanged);
            PulseController.Default.AuthenticationChanged += AuthenticationChangedEventHandler;
            NavNeedsChangeEventHandler = new EventHandler<NavChanged>(Default_NavNeedsChange);
            PulseController.Default.NavNeedsChange += NavNeedsChangeEventHandler;
            NavRefreshCountsRequestEventHandler = new EventHandler<EventArgs>(Default_NavRefreshCountsRequest);
            PulseController.Default.NavRefreshCountsRequest += NavRefreshCountsRequestEventHandler;

        }

        private void Default_NavRefreshCountsRequest(object sender, EventArgs e)
        {
            InvokeScript("RefreshCounts", "");
        }


        void Default_NavNeedsChange(object sender, NavChanged e)
        {
            currentAction = e.Action;
            currentData = e.ObjectId;
            Reload();
        }

        /// <summary>
        /// Only a non-null user triggers a reload; a change to no user leaves the page as it is.
        /// </summary>
        void Default_AuthenticationChanged(object sender, AuthenticationChangedEventArgs e)
        {
            if (e.User != null)
            {
                Reload();
            }
        }

        #endregion
        public override void RefreshPane(bool isBackgroundRefresh)
        {
            if(isBackgroundRefresh)
                return;

            Reload();
        }

        private void Reload()
        {
            // Controller events may arrive off the UI thread; the browser is navigated on its own,
            // without holding up the caller (the feed's listener thread may hold its locks).
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(Reload));
                return;
            }
            // cb takes the milliseconds part of the current time, 0 to 999, so repeated reloads
            // with the same action and data usually get a different URL, e.g.
            // ?action=loadnavpane&data=-1&cb=417.
            webBrowser1.Navigate(string.Format("{0}?action={1}&data={2}&cb={3}", baseurl, currentAction, currentData, DateTime.Now.TimeOfDay.Milliseconds));              
        }

         /// <summary>
         /// Unlike Reload, this uses a blocking Invoke, so an off-thread caller waits for the
         /// script call. Any failure, such as no document loaded yet, is caught and ignored.
         /// </summary>
         private void InvokeScript(string function, string data)
        {
            if (InvokeRequired)
            {
                Invoke(new InvokeScriptDelegate(InvokeScript), function, data);
                return;
            }

             try
             {
                 webBrowser1.Document.InvokeScript(function, new object[] { data });
             }
             catch (Exception)
             {
                 
             }
        }

        private delegate void InvokeScriptDelegate(string function, string data);


        /// <summary>
        /// Handlers are detached whatever the value of disposing, so the controller stops calling
        /// into this pane.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            PulseController.Default.AuthenticationChanged -= AuthenticationChangedEventHandler;
            PulseController.Default.NavNeedsChange -= NavNeedsChangeEventHandler;
            PulseController.Default.NavRefreshCountsRequest -= NavRefreshCountsRequestEventHandler;
            if (disposing && (components != null))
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
            this.webBrowser1.ScrollBarsEnabled = false;
            this.webBrowser1.Size = new System.Drawing.Size(295, 449);
            this.webBrowser1.TabIndex = 0;
            this.webBrowser1.WebBrowserShortcutsEnabled = false;
            // 
            // NewsFeedNavigationPane2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.webBrowser1);
            this.Name = "NewsFeedNavigationPane2";
            this.Size = new System.Drawing.Size(295, 449);
            this.ResumeLayout(false);
        }
    }
}
