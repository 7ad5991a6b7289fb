// Stand-in for the host desktop console that loads the plug-in: one window with the three containers
// the plug-in is handed (navigation pane, main view, docked activity feed), a toolbar with what the
// controller offers a host, and a status line. It does the host's part and no more.
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Melretro.Newsfeed.Plugins.Objects;
using Melretro.Newsfeed.Plugins.UI;

namespace Host
{
    public class HostForm : Form
    {
        public readonly Panel NavigationPanel = new Panel { Dock = DockStyle.Left, Width = 220 };
        public readonly Panel ViewPanel = new Panel { Dock = DockStyle.Fill };
        public readonly Panel ActivityFeedPanel = new Panel { Dock = DockStyle.Right, Width = 300 };
        private readonly ToolStripStatusLabel _status = new ToolStripStatusLabel();
        private readonly ToolStripTextBox _search = new ToolStripTextBox();
        private readonly HostSettings _settings;
        private readonly ToolStripItem[] _signedInItems;
        private int _userId;

        public HostForm(HostSettings settings)
        {
            _settings = settings;
            Text = settings.ApplicationName + " - Newsfeed";
            Size = new Size(1400, 850);

            var tools = new ToolStrip();
            tools.Items.Add("Refresh", null, (s, e) => { PulseController.Default.RefreshActiveView(); PulseController.Default.RefreshActivityFeed(); });
            var post = tools.Items.Add("Post", null, (s, e) => PulseController.Default.ShowPostDialog(this, _userId));
            var accountSettings = tools.Items.Add("Account Settings", null, (s, e) => PulseController.Default.ShowAccountSettingsView());
            var logOut = tools.Items.Add("Log Out", null, (s, e) => PulseController.Default.LogOut());
            tools.Items.Add("Help", null, (s, e) => PulseController.Default.ShowHelp());
            tools.Items.Add(new ToolStripSeparator());
            // Mono sizes an empty tool strip text box to nothing; the minimum keeps it usable.
            _search.TextBox.MinimumSize = new Size(150, 0);
            tools.Items.Add(_search);
            var search = tools.Items.Add("Search", null, (s, e) => PulseController.Default.ShowNewsFeedSearchView(_search.Text));
            // These need a signed-in user (the plug-in's account settings view reads it), so they
            // are offered only while someone is signed in.
            _signedInItems = new[] { post, accountSettings, logOut, _search, search };
            EnableSignedInItems(false);
            var status = new StatusStrip();
            status.Items.Add(_status);

            Controls.Add(ViewPanel);
            Controls.Add(ActivityFeedPanel);
            Controls.Add(NavigationPanel);
            Controls.Add(tools);
            Controls.Add(status);
        }

        /// <summary>The host's start-up sequence, in the order a console calls the plug-in.</summary>
        public void StartPlugin()
        {
            var controller = PulseController.Default;
            PulseController.InitializeLogging(_settings.LogDirectory);
            controller.SetAppConfigurationInfo(_settings.ApplicationName,
                "Enter the server and port of the Newsfeed service.", true, ConfigurePulse);
            controller.SetApplicationInfo(_settings.ApplicationId, _settings.ApplicationUser, false, true, true);

            controller.LoggedIn += OnLoggedIn;
            controller.LoggedOut += OnLoggedOut;
            controller.ApplicationActionRequested += OnApplicationActionRequested;
            controller.ActivityFeedLinkClicked += OnActivityFeedLinkClicked;
            controller.MoreInfoRequested += OnMoreInfoRequested;
            controller.AuthenticationChanged += OnAuthenticationChanged;
            controller.PulseConnectionChanged += OnPulseConnectionChanged;
            controller.AssetChanged += OnAssetChanged;
            // Configured after the handlers are attached, so the status line hears of the connection.
            if (_settings.Port > 0)
                controller.ConfigurePulsePlatformConnection(_settings.Server, _settings.Port);

            controller.SetNavigationContainer(NavigationPanel);
            string lastAccount = _settings.LastAccount;
            bool keepLoggedIn = _settings.KeepLoggedIn;
            controller.Initialize(ViewPanel, lastAccount, keepLoggedIn);
            controller.IntializeActivityFeed(ActivityFeedPanel, lastAccount, keepLoggedIn);
            // Someone who chose "Keep me logged in" is signed in again at start.
            if (keepLoggedIn)
                controller.LogIn(lastAccount, true);
            PulseController.StartClipboardListener(this);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            StartPlugin();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            PulseController.StopClipboardListener(this);
            var controller = PulseController.Default;
            controller.LoggedIn -= OnLoggedIn;
            controller.LoggedOut -= OnLoggedOut;
            controller.ApplicationActionRequested -= OnApplicationActionRequested;
            controller.ActivityFeedLinkClicked -= OnActivityFeedLinkClicked;
            controller.MoreInfoRequested -= OnMoreInfoRequested;
            controller.AuthenticationChanged -= OnAuthenticationChanged;
            controller.PulseConnectionChanged -= OnPulseConnectionChanged;
            controller.AssetChanged -= OnAssetChanged;
            base.OnFormClosed(e);
        }

        protected override void WndProc(ref Message m)
        {
            if (!PulseController.HandleClipboardMessage(m))
                base.WndProc(ref m);
        }

        private void EnableSignedInItems(bool signedIn)
        {
            foreach (var item in _signedInItems)
                item.Enabled = signedIn;
        }

        private void Status(string text)
        {
            _status.Text = text;
        }

        private void OnLoggedIn(object sender, LoggedInEventArgs e)
        {
            _settings.SaveLastAccount(e.User.Name, PulseController.Default.KeepUserLoggedIn);
            Status("Logged in as " + e.User.Name);
        }

        private void OnLoggedOut(object sender, EventArgs e)
        {
            string lastAccount = _settings.LastAccount;
            if (lastAccount != null)
                _settings.SaveLastAccount(lastAccount, false);
            Status("Logged out");
        }

        private void OnActivityFeedLinkClicked(object sender, EventArgs e)
        {
            ViewPanel.BringToFront();
            Activate();
        }

        private void OnMoreInfoRequested(object sender, System.ComponentModel.HandledEventArgs e)
        {
            e.Handled = true;
            PulseController.Default.ShowHelp();
        }

        private void OnAuthenticationChanged(object sender, AuthenticationChangedEventArgs e)
        {
            _userId = e.User == null ? 0 : e.User.Id;
            EnableSignedInItems(e.User != null);
            Status(e.User == null ? "Signed out" : "Signed in: " + e.User.Name);
        }

        private void OnPulseConnectionChanged(object sender, PulseConnectionChangedEventArgs e)
        {
            Status(e.Connected ? "Connected to the Newsfeed service" : "Not connected");
        }

        private void OnAssetChanged(object sender, AssetChangedEventArgs e)
        {
            Status(String.Format("{0} '{1}' ({2}) changed", e.AssetType, e.Name, e.AssetId));
        }

        private void OnApplicationActionRequested(object sender, ApplicationActionRequestedEventArgs e)
        {
            if (e.Action == "ShowHelp")
                Melretro.Newsfeed.Shared.ApplicationHelper.ShowHelpTopic(Convert.ToString(e.ActionData));
            else
                MessageBox.Show(this, String.Format("Action '{0}' for application {1} on server '{2}': {3}",
                    e.Action, e.ApplicationId, e.Server, e.ActionData), Text);
        }

        /// <summary>The configure handler: asks the user for the service's server and port.</summary>
        private void ConfigurePulse(object sender, ConfigurePulseEventArgs e)
        {
            using (var form = new Form { Text = "Configure Newsfeed", Size = new Size(320, 160), FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent })
            {
                var server = new TextBox { Text = _settings.Server, Location = new Point(80, 12), Width = 200 };
                var port = new TextBox { Text = _settings.Port > 0 ? _settings.Port.ToString() : "", Location = new Point(80, 42), Width = 80 };
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(120, 80) };
                var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(205, 80) };
                form.Controls.AddRange(new Control[] { new Label { Text = "Server", Location = new Point(12, 15), Width = 60 }, server,
                    new Label { Text = "Port", Location = new Point(12, 45), Width = 60 }, port, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                int portNumber;
                if (form.ShowDialog(this) == DialogResult.OK && int.TryParse(port.Text, out portNumber))
                {
                    _settings.Server = server.Text;
                    _settings.Port = portNumber;
                    e.ServerInfo = new PulseServerInfo(server.Text, portNumber);
                }
            }
        }
    }

    /// <summary>The host's settings: command line, plus the last account and whether to keep it signed in, remembered in a file.</summary>
    public class HostSettings
    {
        public string Server = "127.0.0.1";
        public int Port;
        public int ApplicationId = 1;
        public string ApplicationName = "Console";
        public string ApplicationUser = "console";
        public string LogDirectory = Path.Combine(Path.GetTempPath(), "NewsfeedHost");
        public string LastAccountFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "NewsfeedHost.lastaccount");

        public string LastAccount
        {
            get { return File.Exists(LastAccountFile) ? File.ReadAllLines(LastAccountFile).FirstOrDefault() : null; }
        }

        /// <summary>The second line of the file: the last account chose "Keep me logged in".</summary>
        public bool KeepLoggedIn
        {
            get { return File.Exists(LastAccountFile) && File.ReadAllLines(LastAccountFile).Skip(1).FirstOrDefault() == bool.TrueString; }
        }

        public void SaveLastAccount(string account, bool keepLoggedIn)
        {
            File.WriteAllLines(LastAccountFile, new[] { account, keepLoggedIn.ToString() });
        }

        public static HostSettings Parse(string[] args)
        {
            var settings = new HostSettings();
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--server": settings.Server = args[i + 1]; break;
                    case "--port": settings.Port = int.Parse(args[i + 1]); break;
                    case "--app": settings.ApplicationId = int.Parse(args[i + 1]); break;
                    case "--app-name": settings.ApplicationName = args[i + 1]; break;
                    case "--app-user": settings.ApplicationUser = args[i + 1]; break;
                    case "--last-account-file": settings.LastAccountFile = args[i + 1]; break;
                    default: throw new ArgumentException("Usage: Host.exe [--server 127.0.0.1] [--port N] [--app ID] [--app-name NAME] [--app-user NAME] [--last-account-file FILE]");
                }
            }
            return settings;
        }
    }

    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.Run(new HostForm(HostSettings.Parse(args)));
        }
    }
}
