/*
 * Builds the getting-started guide as a list of link rows in the left panel and one page at a time
 * in the right panel. The constructor settles the mode, AddNavigation adds one row per step or
 * extra page, keyed by a PulseSubViews or GettingStartedPage value, and ShowPage turns a key into
 * a freshly built page from CreatePage while moving the Go16 marker to that key's row. The sign-up
 * and follow pages keep their input controls in fields that the click handlers read later, so a
 * handler can only run after its page has been built. A successful sign-up moves on to the follow
 * page, and following moves on to the finished page. The application's notification control is
 * removed from the page panel without being disposed, both when the page changes and when the form
 * closes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using Melretro.Newsfeed.Plugins.Helpers;
using Melretro.Newsfeed.Plugins.Properties;
using Melretro.Newsfeed.Plugins.UI.Controls.GettingStarted;
using Melretro.Newsfeed.Plugins.UI.Views;
using Melretro.Newsfeed.Shared.DataModel;

using TracerX;

namespace Melretro.Newsfeed.Plugins.UI.Dialogs
{
    /// <summary>
    /// The getting-started guide. The left side lists the GS_ steps of PulseSubViews under the
    /// GettingStarted_Group_ captions, as far as the mode calls for them, followed by the extra
    /// pages (mobile, FAQ, install, customers); the right side shows the chosen page. The Sign up
    /// step creates a Newsfeed account and signs it in, the Follow Servers step follows the
    /// servers chosen from the Newsfeed's list.
    /// </summary>
    public partial class PulseGettingStartedDialog : Form
    {
        /// <summary>
        /// Errors caught while creating the account, following servers or opening a web link are
        /// written here; the first two are also shown to the user.
        /// </summary>
        private static readonly Logger Log = Logger.GetLogger(typeof(PulseGettingStartedDialog));

        /// <summary>
        /// Fixed once in the constructor; it decides which groups AddNavigation adds, and the
        /// navigation is never rebuilt afterwards.
        /// </summary>
        private readonly GettingStartedMode _mode;
        /// <summary>
        /// Maps each link's key to the PictureBox at the start of its row. Keys are boxed enums of
        /// two different types, so a PulseSubViews value never equals a GettingStartedPage value
        /// even when both have the same number.
        /// </summary>
        private readonly Dictionary<object, PictureBox> _stepMarkers = new Dictionary<object, PictureBox>();

        /// <summary>
        /// Set only by CreateSignUpPage and read by SignUpPage_SignUpClicked. Every visit to the
        /// sign-up page replaces these boxes with new empty ones, so earlier input is not kept.
        /// </summary>
        private TextBox _firstNameTextBox;
        private TextBox _lastNameTextBox;
        private TextBox _emailTextBox;
        private TextBox _profileNameTextBox;
        /// <summary>
        /// Set only when the follow page is built with a user signed in; FollowButton_Click reads
        /// its checked items.
        /// </summary>
        private CheckedListBox _serversListBox;

        /// <summary>
        /// Opens the guide on the given page. Without a mode, it is chosen from the current state:
        /// Administrator while an application administrator can still configure the connection,
        /// LearnMoreOnly while someone is signed in, otherwise SignUp.
        /// </summary>
        public PulseGettingStartedDialog(GettingStartedMode? mode, GettingStartedPage page)
        {
            // Must run first, because AddNavigation and ShowPage fill _navigationPanel and
            // _pagePanel, which it creates.
            InitializeComponent();
            Icon = Resources.AppIcon;

            _mode = mode ?? GetDefaultMode();
            // The rows have to exist before the first ShowPage, otherwise its marker loop would
            // find nothing to highlight.
            AddNavigation();
            // GetStep turns the requested page into a key; for example GettingStartedPage.Connect
            // becomes GS_Admin_ConfigurePulse, and that row gets the Go16 marker. When the mode
            // added no row for the key, the page is still shown but no marker changes.
            ShowPage(GetStep(page));
        }

        #region Internal Methods

        /// <summary>
        /// Creates the account, linked to this application, and signs it in the way
        /// PulseController.LogIn does, as a new user. Returns false, after telling the user why,
        /// when a field is missing or wrong or the Newsfeed refuses the account.
        /// </summary>
        internal bool SignUp(string firstName, string lastName, string emailAddress, string profileName)
        {
            // The lengths are read directly, so every argument must be non-null.
            // SignUpPage_SignUpClicked passes trimmed text, so a field holding only spaces counts
            // as missing.
            if (firstName.Length == 0 || lastName.Length == 0 || emailAddress.Length == 0 || profileName.Length == 0)
            {
                ApplicationMessageBox.ShowInfo(this, "Please enter your first name, last name, email address and profile name.");
                return false;
            }
            if (!SignInView.IsValidEmailAddress(emailAddress))
            {
                ApplicationMessageBox.ShowInfo(this, "The specified email address is invalid. Please provide a valid email address.");
                return false;
            }

            // If creating the account throws, the method returns before touching the current user,
            // so whoever was signed in stays signed in.
            User user;
            try
            {
                user = PulseModel.Default.CreateUser(firstName, lastName, emailAddress, profileName);
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                ApplicationMessageBox.ShowError(this, "An error occurred while creating your Newsfeed account.", ex);
                return false;
            }

            // Any user already signed in is logged out before the new account becomes current.
            if (PulseModel.Default.CurrentUser != null)
                PulseController.Default.LogOut();

            // The new user is made current before the news feed view is shown and OnLoggedIn runs,
            // so both work with the new account.
            PulseModel.Default.SetCurrentUser(user, true);
            PulseController.Default.ShowView(PulseViewType.NewsFeed);
            PulseController.Default.OnLoggedIn();
            PulseController.Default.ShowActivityFeed();
            return true;
        }

        #endregion

        #region Navigation

        private GettingStartedMode GetDefaultMode()
        {
            // Administrator requires all three: no connection info, setup info present, and the
            // user is an application admin. For example, an admin on an application that is
            // already connected gets LearnMoreOnly if signed in and SignUp otherwise.
            if (!PulseModel.Default.PulsePlatformConnectionInfoExists && PulseModel.Default.ApplicationSetupInfo != null
                && PulseModel.Default.ApplicationSetupInfo.UserIsApplicationAdmin)
                return GettingStartedMode.Administrator;
            return PulseModel.Default.CurrentUser != null ? GettingStartedMode.LearnMoreOnly : GettingStartedMode.SignUp;
        }

        private void AddNavigation()
        {
            // Every mode starts with this group.
            AddGroup(Resources.GettingStarted_Group_GetToKnow, PulseSubViews.GS_WhatIsPulse, PulseSubViews.GS_Examples);

            if (_mode == GettingStartedMode.Administrator)
            {
                // The notifications step gets a link only when the application provides a
                // notification view, which is the control CreatePage returns for that step.
                if (PulseModel.Default.AppProvidesNotificationView)
                    AddGroup(Resources.GettingStarted_Group_Config, PulseSubViews.GS_Admin_ConfigurePulse, PulseSubViews.GS_Admin_AppNotifications);
                else
                    AddGroup(Resources.GettingStarted_Group_Config, PulseSubViews.GS_Admin_ConfigurePulse);
            }

            // SignUp and Administrator modes both get the sign-up steps; LearnMoreOnly does not.
            if (_mode != GettingStartedMode.LearnMoreOnly)
                AddGroup(Resources.GettingStarted_Group_SignUp, PulseSubViews.GS_SignUp, PulseSubViews.GS_SignUp_Follow, PulseSubViews.GS_Finished);

            // The extra pages are keyed by GettingStartedPage values, which CreatePage handles in
            // its second switch.
            _navigationPanel.Controls.Add(CreateGroupLabel("More"));
            AddLink("Newsfeed Mobile", GettingStartedPage.Mobile, Resources.Mobile16);
            AddLink("Install Newsfeed Mobile", GettingStartedPage.Install, Resources.Install16);
            AddLink("Frequently Asked Questions", GettingStartedPage.FAQ, Resources.FAQ16);
            // With a null icon the row's marker is blank except while its page is shown.
            AddLink("Who uses Newsfeed?", GettingStartedPage.Customers, null);
        }

        private void AddGroup(string caption, params PulseSubViews[] steps)
        {
            _navigationPanel.Controls.Add(CreateGroupLabel(caption));
            // Each step's link text is the enum's description, the same text the pages use as
            // their title.
            foreach (PulseSubViews step in steps)
                AddLink(ApplicationHelper.GetEnumDescription(step), step, null);
        }

        private static Label CreateGroupLabel(string caption)
        {
            return new Label
            {
                AutoSize = true,
                Font = new Font("Arial", 9.75F, FontStyle.Bold),
                ForeColor = Color.FromArgb(228, 108, 10),
                Margin = new Padding(0, 12, 0, 4),
                Text = caption
            };
        }

        /// <summary>
        /// One row: an icon (the page's own, or the Go16 marker on the step being shown) and the
        /// link that opens the page.
        /// </summary>
        private void AddLink(string text, object key, Image icon)
        {
            var row = new FlowLayoutPanel { AutoSize = true, WrapContents = false, Margin = new Padding(0) };
            // Tag keeps the row's own icon so ShowPage can put it back once another page is shown.
            var marker = new PictureBox { Size = new Size(16, 16), Image = icon, Tag = icon, Margin = new Padding(0, 2, 4, 0) };
            var link = new LinkLabel { AutoSize = true, Text = text, LinkBehavior = LinkBehavior.HoverUnderline };
            // The anonymous method captures this row's key, so each link opens its own page.
            link.LinkClicked += delegate { ShowPage(key); };
            row.Controls.Add(marker);
            row.Controls.Add(link);
            _navigationPanel.Controls.Add(row);
            // The indexer is used instead of Add, so a repeated key does not throw; the later row
            // replaces the earlier one in the map.
            _stepMarkers[key] = marker;
        }

        /// <summary>
        /// Maps a requested page to the key that ShowPage uses.
        /// </summary>
        private static object GetStep(GettingStartedPage page)
        {
            switch (page)
            {
                case GettingStartedPage.WhatIsPulse: return PulseSubViews.GS_WhatIsPulse;
                case GettingStartedPage.Examples: return PulseSubViews.GS_Examples;
                case GettingStartedPage.Connect: return PulseSubViews.GS_Admin_ConfigurePulse;
                // SignUp and ContactAdministrator share the GS_SignUp step; CreatePage then picks
                // the sign-up form or the contact page from the connection state at that moment.
                case GettingStartedPage.SignUp:
                case GettingStartedPage.ContactAdministrator: return PulseSubViews.GS_SignUp;
            }
            // Mobile, Install, FAQ, Customers and any other value remain GettingStartedPage keys.
            return page;
        }

        /// <summary>
        /// Replaces the shown page. The application's own notification control is only lent to
        /// the page, so it is taken out again rather than disposed.
        /// </summary>
        private void ShowPage(object key)
        {
            // The old page is removed before the new one is built and added, so the panel only
            // ever holds the page being shown.
            ClearPage();

            Control page = CreatePage(key);
            page.Dock = DockStyle.Fill;
            _pagePanel.Controls.Add(page);

            // Only the row whose key equals the shown key gets Go16. Every other row gets its icon
            // back from Tag, which is null for rows added without one.
            foreach (KeyValuePair<object, PictureBox> marker in _stepMarkers)
                marker.Value.Image = key.Equals(marker.Key) ? Resources.Go16 : (Image)marker.Value.Tag;
        }

        private void ClearPage()
        {
            var setupInfo = PulseModel.Default.ApplicationSetupInfo;
            // The controls are copied into an array first because Remove changes the collection
            // while it is being looped over.
            var pages = new Control[_pagePanel.Controls.Count];
            _pagePanel.Controls.CopyTo(pages, 0);
            foreach (Control page in pages)
            {
                _pagePanel.Controls.Remove(page);
                // Without setup info, every page is disposed. Otherwise only the application's
                // notification control is spared, since it is reused the next time that step is
                // shown.
                if (setupInfo == null || page != setupInfo.NotificationControl)
                    page.Dispose();
            }
        }

        #endregion

        #region Pages

        private Control CreatePage(object key)
        {
            // Read once per page build, so a page reflects the connection state at the moment it
            // is opened.
            bool connected = PulseModel.Default.PulsePlatformConnectionInfoExists;
            // Without setup info the configuration text is empty, and the pages that use it fall
            // back to their built-in messages.
            string configurationText = (PulseModel.Default.ApplicationSetupInfo != null)
                ? PulseModel.Default.ApplicationSetupInfo.ConfigurationText : string.Empty;

            if (key is PulseSubViews)
            {
                switch ((PulseSubViews)key)
                {
                    case PulseSubViews.GS_WhatIsPulse:
                        return CreateTextPage(ApplicationHelper.GetEnumDescription(key), null,
                            "Melretro Newsfeed is a social news feed for the servers you manage and the colleagues you work with. " +
                            "Follow servers, applications and colleagues and read what happens to them in one feed; post to their " +
                            "walls, comment, like and bookmark stories, and be notified by e-mail of what concerns you.",
                            Resources.newsfeed_260x75);
                    case PulseSubViews.GS_Examples:
                        return CreateTextPage(ApplicationHelper.GetEnumDescription(key), null,
                            "Follow the servers you are responsible for and see their alerts as stories. Tell your colleagues on a " +
                            "server's wall what you changed and why, mention them with @, and keep the stories you need as bookmarks.",
                            Resources.Pulse___News_Feed___iPad_Landscape1);
                    case PulseSubViews.GS_Admin_ConfigurePulse:
                        return CreateConfigurePage(configurationText);
                    case PulseSubViews.GS_Admin_AppNotifications:
                        // The application's own control is returned rather than a new one;
                        // ShowPage docks it and ClearPage hands it back without disposing it.
                        return PulseModel.Default.ApplicationSetupInfo.NotificationControl;
                    case PulseSubViews.GS_SignUp:
                        // With no connection yet, choosing Sign up shows how to reach the
                        // administrator instead of the form.
                        return connected ? CreateSignUpPage() : CreateContactAdministratorPage(configurationText);
                    case PulseSubViews.GS_SignUp_Follow:
                        return CreateFollowPage();
                    case PulseSubViews.GS_Finished:
                        return CreateFinishedPage();
                }
            }

            // Only GettingStartedPage keys reach this switch; default covers Customers.
            switch ((GettingStartedPage)key)
            {
                case GettingStartedPage.Mobile:
                    return CreateTextPage("Newsfeed Mobile", Resources.Mobile16,
                        "Take the Newsfeed with you: read your news feed, walls and stories on your iPhone or iPad, " +
                        "and post and comment wherever you are.",
                        Resources.Pulse_Mobile___News_Feed___iPhone_Portrait);
                case GettingStartedPage.Install:
                    return CreateTextPage("Install Newsfeed Mobile", Resources.Install16,
                        "Newsfeed Mobile runs in the browser of your phone or tablet. Ask your administrator for the address " +
                        "of your Newsfeed Mobile site, open it on your device and sign in with your Newsfeed email address.",
                        null);
                case GettingStartedPage.FAQ:
                    return CreateTextPage("Frequently Asked Questions", Resources.FAQ16,
                        "Who can see my posts? Everyone with a Newsfeed account in your organization.\n\n" +
                        "How do I stop e-mail notifications? Open Notification Settings from your account menu.\n\n" +
                        "How do I leave the Newsfeed? Log out from your account menu.",
                        null);
                default:
                    return CreateTextPage("Who uses Newsfeed?", null,
                        "Database administrators, developers and their managers use the Newsfeed to share what happens " +
                        "on the servers they look after.",
                        null);
            }
        }

        /// <summary>
        /// Fixed layout: the title sits at y 10 (moved right to x 30 when an icon is shown), the
        /// text fills a 500 by 100 area at y 50, and the optional picture is zoomed into 500 by 250
        /// at y 156.
        /// </summary>
        private static Panel CreateTextPage(string title, Image icon, string text, Image picture)
        {
            var page = new Panel { BackColor = Color.White, AutoScroll = true };
            if (icon != null)
                page.Controls.Add(new PictureBox { Image = icon, Location = new Point(10, 16), Size = new Size(16, 16) });
            page.Controls.Add(new Label
            {
                AutoSize = true,
                Font = new Font("Arial", 15.75F, FontStyle.Bold),
                ForeColor = Color.FromArgb(70, 70, 70),
                Location = new Point(icon == null ? 8 : 30, 10),
                Text = title
            });
            page.Controls.Add(new Label
            {
                Font = new Font("Arial", 9.75F),
                Location = new Point(12, 50),
                Size = new Size(500, 100),
                Text = text
            });
            if (picture != null)
            {
                page.Controls.Add(new PictureBox
                {
                    Image = picture,
                    Location = new Point(12, 156),
                    Size = new Size(500, 250),
                    SizeMode = PictureBoxSizeMode.Zoom
                });
            }
            return page;
        }

        private Control CreateConfigurePage(string configurationText)
        {
            // The page text is the fixed configured message when connected, otherwise the
            // application's configuration text, or a not-configured message if that text is empty.
            Panel page = CreateTextPage(ApplicationHelper.GetEnumDescription(PulseSubViews.GS_Admin_ConfigurePulse), null,
                PulseModel.Default.PulsePlatformConnectionInfoExists
                    ? "The Newsfeed connection is configured."
                    : (configurationText.Length > 0 ? configurationText : "The Newsfeed connection has not been configured yet."),
                null);
            // The button appears only when there is no connection yet and the application will
            // configure it. After a successful configuration it opens GS_SignUp, which at that
            // point shows the sign-up form if the connection now exists.
            if (!PulseModel.Default.PulsePlatformConnectionInfoExists && PulseModel.Default.ApplicationWillConfigure)
            {
                var button = new Button { AutoSize = true, Location = new Point(12, 160), Text = "Configure Newsfeed" };
                button.Click += delegate
                {
                    if (LearnMoreView.ConfigurePulse(this))
                        ShowPage(PulseSubViews.GS_SignUp);
                };
                page.Controls.Add(button);
            }
            return page;
        }

        private Control CreateContactAdministratorPage(string configurationText)
        {
            // The application's configuration text replaces the default advice whenever it is not
            // empty.
            return CreateTextPage("Contact your administrator", null,
                configurationText.Length > 0 ? configurationText
                    : "The Newsfeed has not been configured for this application yet. Please ask your Newsfeed administrator to set it up before you sign up.",
                null);
        }

        /// <summary>
        /// The SignUpPage control above the fields the new account needs.
        /// </summary>
        private Control CreateSignUpPage()
        {
            var page = new Panel { BackColor = Color.White };
            // Its SignUpClicked event submits the four fields below through
            // SignUpPage_SignUpClicked.
            var signUpPage = new SignUpPage { Dock = DockStyle.Fill };
            signUpPage.SignUpClicked += SignUpPage_SignUpClicked;

            // With two columns, each AddField call places its label and its text box on one row.
            var fields = new TableLayoutPanel { Dock = DockStyle.Bottom, ColumnCount = 2, AutoSize = true, Padding = new Padding(8) };
            _firstNameTextBox = AddField(fields, "First name:");
            _lastNameTextBox = AddField(fields, "Last name:");
            _emailTextBox = AddField(fields, "Email address:");
            _profileNameTextBox = AddField(fields, "Profile name:");

            page.Controls.Add(signUpPage);
            // In WinForms, docking starts from the control added last, so the fields take their
            // strip at the bottom first and the SignUpPage fills the rest.
            page.Controls.Add(fields);
            return page;
        }

        private static TextBox AddField(TableLayoutPanel fields, string caption)
        {
            var textBox = new TextBox { Width = 260 };
            fields.Controls.Add(new Label { AutoSize = true, Text = caption, Anchor = AnchorStyles.Left });
            fields.Controls.Add(textBox);
            return textBox;
        }

        /// <summary>
        /// The servers registered with the Newsfeed, to pick the ones to follow. It needs the new
        /// account to be signed in.
        /// </summary>
        private Control CreateFollowPage()
        {
            string title = ApplicationHelper.GetEnumDescription(PulseSubViews.GS_SignUp_Follow);
            // Without a signed-in user only a message is shown, and no list box is created.
            if (PulseModel.Default.CurrentUser == null)
                return CreateTextPage(title, null, "Sign up first, then choose the servers you want to follow.", null);

            Panel page = CreateTextPage(title, null, "Check the servers whose stories you want to see in your news feed.", null);
            // DisplayMember makes each row show the asset's Name, while the checked items stay
            // Asset objects for FollowButton_Click.
            _serversListBox = new CheckedListBox { CheckOnClick = true, DisplayMember = "Name", Location = new Point(12, 156), Size = new Size(400, 200) };
            ICollection<Asset> assets = PulseModel.Default.GetAssets();
            // A null result from GetAssets leaves the list empty instead of failing.
            if (assets != null)
            {
                foreach (Asset asset in assets)
                    _serversListBox.Items.Add(asset);
            }
            var button = new Button { AutoSize = true, Location = new Point(12, 366), Text = "Follow" };
            button.Click += FollowButton_Click;
            page.Controls.Add(_serversListBox);
            page.Controls.Add(button);
            return page;
        }

        private Control CreateFinishedPage()
        {
            Panel page = CreateTextPage(ApplicationHelper.GetEnumDescription(PulseSubViews.GS_Finished), null,
                "You are ready to use the Newsfeed. Your news feed shows the stories of everything you follow.", null);
            var button = new Button { AutoSize = true, Location = new Point(12, 160), Text = "Begin Using Newsfeed" };
            // Closing first raises FormClosed, which gives the notification control back before
            // the news feed view is shown.
            button.Click += delegate
            {
                Close();
                PulseController.Default.ShowView(PulseViewType.NewsFeed);
            };
            page.Controls.Add(button);
            return page;
        }

        #endregion

        #region Event Handlers

        private void SignUpPage_SignUpClicked(object sender, EventArgs e)
        {
            // On success the follow page is built now, when CurrentUser is set, so it lists
            // servers instead of the sign-up-first message.
            if (SignUp(_firstNameTextBox.Text.Trim(), _lastNameTextBox.Text.Trim(), _emailTextBox.Text.Trim(), _profileNameTextBox.Text.Trim()))
                ShowPage(PulseSubViews.GS_SignUp_Follow);
        }

        private void FollowButton_Click(object sender, EventArgs e)
        {
            var ids = new List<int>();
            // Follows by asset Id; only checked rows count.
            foreach (Asset asset in _serversListBox.CheckedItems)
                ids.Add(asset.Id);

            try
            {
                // With nothing checked no call is made, and the guide still moves on to the
                // finished page.
                if (ids.Count > 0)
                    PulseModel.Default.FollowObjects(ids);
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                ApplicationMessageBox.ShowError(this, "An error occurred while following the servers.", ex);
                // On failure the follow page stays open with its checks in place, so the user can
                // try again.
                return;
            }
            ShowPage(PulseSubViews.GS_Finished);
        }

        private void _facebookLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenWebLink(Constants.WebLink_Facebook);
        }

        private void _twitterLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenWebLink(Constants.WebLink_Twitter);
        }

        private void PulseGettingStartedDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Gives the application's notification control back before the form disposes it.
            ClearPage();
        }

        #endregion

        #region Private Members

        private static void OpenWebLink(string url)
        {
            try
            {
                // The URL is passed to Process.Start to be opened by the shell. A failure is only
                // logged, and the user sees no message.
                Process.Start(url);
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        #endregion
    }
}
