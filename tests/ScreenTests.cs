/*
 * Drives the plug-in screens through PulseController.Default and through static helpers on the
 * views and dialogs, starting a NewsfeedServerHost on a free port when a test needs a server. Each
 * test begins from a reset model with application 1 and user console set. Dispose resets again and
 * disposes any server, so tests in the PulseModel collection leave no state behind. Modal dialogs
 * are answered by WhenModal, which has to be armed before the call that shows the dialog, since
 * that call blocks. Controls are found by type with the depth-first Find.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Melretro.Newsfeed.Plugins;
using Melretro.Newsfeed.Plugins.UI;
using Melretro.Newsfeed.Plugins.UI.Controls;
using Melretro.Newsfeed.Plugins.UI.Controls.GettingStarted;
using Melretro.Newsfeed.Plugins.UI.Dialogs;
using Melretro.Newsfeed.Plugins.UI.Views;
using Melretro.Newsfeed.Server;
using Melretro.Newsfeed.Shared.DataModel;
using Xunit;

namespace Melretro.Newsfeed.Tests
{
    /// <summary>
    /// The start screens, sign-in, sign-up, posting and the notification override dialog, driven
    /// through PulseController.Default as a host drives it, against the server stand-in on
    /// 127.0.0.1.
    /// </summary>
    [Collection("PulseModel")]
    public class ScreenTests : IDisposable
    {
        /// <summary>
        /// AppId and AppUser must match ApplicationId and ApplicationUsername in StartServer's
        /// settings for sign-up and account linking to line up.
        /// </summary>
        private const int AppId = 1;
        private const string AppUser = "console";
        private readonly Panel _container = new Panel { Size = new System.Drawing.Size(800, 600) };
        /// <summary>
        /// Stays null unless a test starts a server; Dispose disposes it only when set.
        /// </summary>
        private NewsfeedServerHost _server;

        public ScreenTests()
        {
            PulseModel.Default.ResetPulsePlatformConfiguration();
            // The application info every test starts with; the test on another application user
            // changes it later.
            PulseController.Default.SetApplicationInfo(AppId, AppUser, false, true, true);
        }

        /// <summary>
        /// xUnit calls this after each test. The model is reset before the server is disposed.
        /// </summary>
        public void Dispose()
        {
            PulseModel.Default.ResetPulsePlatformConfiguration();
            if (_server != null)
                _server.Dispose();
        }


        /// <summary>
        /// The settings are built in code, with SQL01 at Full permission as the only server. The
        /// port is a parameter so a test can configure a port first and start the server on it
        /// later.
        /// </summary>
        private void StartServer(int port)
        {
            var settings = new ServerSettings { Port = port, ApplicationId = AppId, ApplicationName = "Console", ApplicationUsername = AppUser };
            settings.Servers.Add(new KeyValuePair<string, Permission>("SQL01", Permission.Full));
            _server = new NewsfeedServerHost(settings);
            _server.Start(port);
        }

        private int Connect()
        {
            // The server is started before the connection is configured, so the model can reach it
            // as soon as it is pointed at it.
            int port = ServerFixture.FreePort();
            StartServer(port);
            PulseController.Default.ConfigurePulsePlatformConnection("127.0.0.1", port);
            return port;
        }

        /// <summary>
        /// Searches depth-first: each child is tested, then its own subtree, before the next
        /// sibling. The first match wins, and null comes back when nothing matches.
        /// </summary>
        private static T Find<T>(Control parent, Func<T, bool> match = null) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                var found = child as T;
                if (found != null && (match == null || match(found)))
                    return found;
                found = Find(child, match);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>Runs handle on the next modal form, from inside its message loop.</summary>
        private static void WhenModal(Action<Form> handle)
        {
            // A WinForms Timer ticks on the UI thread, including inside the nested message loop
            // that a modal dialog runs. That is how it can find the dialog while the caller is
            // still blocked in the call that showed it.
            var timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                // The last open modal form is taken. Until one is open, the tick returns early and
                // the timer polls again every 50 ms.
                Form modal = System.Windows.Forms.Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (modal == null)
                    return;
                // The timer is stopped and disposed before handle runs, so the handler fires only
                // once even if handle opens another modal form.
                timer.Stop();
                timer.Dispose();
                handle(modal);
            };
            timer.Start();
        }

        /// <summary>Signs an account up through the getting-started dialog's Sign up page.</summary>
        private static void SignUp(string email, string profileName)
        {
            // Opened at the Sign up page with a null owner. SignUp always passes the names Ann and
            // Lee with the given e-mail and profile name.
            using (var dialog = new PulseGettingStartedDialog(null, GettingStartedPage.SignUp))
            {
                Assert.True(dialog.SignUp("Ann", "Lee", email, profileName));
            }
        }

        [Fact]
        public void Initialize_WithoutServer_ShowsLearnMore()
        {
            // The reset leaves no connection info, so Learn more is shown even though a last
            // account is given.
            PulseController.Default.Initialize(_container, "ann@example.com", false);

            Assert.IsType<LearnMoreView>(PulseController.Default.ActiveView);
            Assert.Equal(PulseViewType.LearnMore, PulseController.Default.GetActiveViewType());
        }

        [Fact]
        public void LearnMore_ApplicationHandlerConfiguresServer_ShowsSignIn()
        {
            int port = ServerFixture.FreePort();
            StartServer(port);
            // The handler supplies the server address when Learn more asks the application to
            // configure the connection.
            PulseController.Default.SetAppConfigurationInfo("Console", "Ask your administrator.", true,
                (sender, e) => e.ServerInfo = new Plugins.Objects.PulseServerInfo("127.0.0.1", port));
            PulseController.Default.Initialize(_container, null, false);

            // Calling ConfigurePulse with null runs that handler; afterwards connection info
            // exists and sign-in is shown.
            Assert.True(LearnMoreView.ConfigurePulse(null));

            Assert.True(PulseModel.Default.PulsePlatformConnectionInfoExists);
            Assert.IsType<SignInView>(PulseController.Default.ActiveView);
        }

        [Fact]
        public void Initialize_WithServer_ShowsSignInWithLastAccount()
        {
            Connect();
            // The last account fills the text box, and true ticks the check box.
            PulseController.Default.Initialize(_container, "ann@example.com", true);

            var view = Assert.IsType<SignInView>(PulseController.Default.ActiveView);
            Assert.Equal("ann@example.com", Find<TextBox>(view).Text);
            Assert.True(Find<CheckBox>(view).Checked);
        }

        [Fact]
        public void ServerDown_ShowsUnavailable_UntilServerAnswersAgain()
        {
            int port = ServerFixture.FreePort();
            // Nothing listens on this port yet; the server is started on the same port later in
            // the test.
            PulseController.Default.ConfigurePulsePlatformConnection("127.0.0.1", port);
            PulseController.Default.Initialize(_container, null, false);

            // The second argument is the view to return to: once the server answers, a refresh
            // goes back to SignIn.
            PulseController.Default.ShowView(PulseViewType.PulseUnavailable, PulseViewType.SignIn);
            PulseController.Default.RefreshActiveView();
            Assert.IsType<PulseUnavailableView>(PulseController.Default.ActiveView);

            StartServer(port);
            PulseController.Default.RefreshActiveView();
            Assert.IsType<SignInView>(PulseController.Default.ActiveView);
        }

        [Fact]
        public void SignIn_UnknownAccount_IsRefused()
        {
            Connect();

            // CheckAccount reports a missing account separately from a connection failure. LogIn
            // then fails and leaves no current user.
            Assert.Equal(SignInView.SignInResult.NoPulseAccount, SignInView.CheckAccount("nobody@example.com"));
            Assert.Contains("could not be found", SignInView.GetResultMessage(SignInView.SignInResult.NoPulseAccount));
            Assert.False(PulseController.Default.LogIn("nobody@example.com", false));
            Assert.Null(PulseModel.Default.CurrentUser);
        }

        [Fact]
        public void SignIn_AccountOfAnotherApplicationUser_IsNotLinked()
        {
            Connect();
            SignUp("ann@example.com", "ann");
            PulseController.Default.LogOut();
            // The account was linked to the user console. Under another application user the same
            // account counts as not linked.
            PulseController.Default.SetApplicationInfo(AppId, "someoneelse", false, false, false);

            Assert.Equal(SignInView.SignInResult.NoApplicationUser, SignInView.CheckAccount("ann@example.com"));
        }

        [Fact]
        public void SignIn_WithoutServer_ReportsConnectionFailure()
        {
            // With no server on the port, the check fails on the connection before it can look at
            // the account.
            PulseController.Default.ConfigurePulsePlatformConnection("127.0.0.1", ServerFixture.FreePort());

            Assert.Equal(SignInView.SignInResult.TestConnectionFailed, SignInView.CheckAccount("ann@example.com"));
        }

        [Fact]
        public void SignUp_CreatesAccountSignsInAndFollowsChosenServer()
        {
            Connect();
            // A navigation container is set before Initialize, as a host would set one.
            PulseController.Default.SetNavigationContainer(new Panel());
            PulseController.Default.Initialize(_container, null, false);

            using (var dialog = new PulseGettingStartedDialog(null, GettingStartedPage.SignUp))
            {
                dialog.Show();
                // DoEvents lets the shown dialog create and lay out its pages before the fields
                // are looked up.
                System.Windows.Forms.Application.DoEvents();
                TextBox[] fields = { null, null, null, null };
                var signUpPage = Find<SignUpPage>(dialog);
                int i = 0;
                // The four text boxes are taken, in control order, from the children of the page's
                // parent's children. They are filled as first name, last name, e-mail and profile
                // name.
                foreach (Control field in signUpPage.Parent.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).OfType<TextBox>())
                    fields[i++] = (TextBox)field;
                fields[0].Text = "Ann"; fields[1].Text = "Lee"; fields[2].Text = "ann@example.com"; fields[3].Text = "ann";
                Find<Button>(signUpPage).PerformClick();

                Assert.Equal("ann@example.com", PulseModel.Default.CurrentUser.Name);
                Assert.True(PulseModel.Default.IsNewUser);
                Assert.True(PulseController.Default.IsLoggedIn);

                // After sign-up the dialog lists the servers. SQL01 is the first item, and it is
                // ticked and followed with the Follow button.
                var servers = Find<CheckedListBox>(dialog);
                Assert.Equal("SQL01", ((Asset)servers.Items[0]).Name);
                servers.SetItemChecked(0, true);
                Find<Button>(dialog, b => b.Text == "Follow").PerformClick();
                dialog.Close();
            }

            int serverId;
            Assert.True(PulseController.Default.GetPulseServerId("SQL01", out serverId));
            Assert.True(PulseController.Default.GetFollowing(serverId));
        }

        [Fact]
        public void SignIn_LinkedAccount_LogsIn()
        {
            Connect();
            SignUp("ann@example.com", "ann");
            PulseController.Default.LogOut();

            Assert.Equal(SignInView.SignInResult.Success, SignInView.CheckAccount("ann@example.com"));
            Assert.True(PulseController.Default.LogIn("ann@example.com", true));
            Assert.Equal("ann@example.com", PulseModel.Default.CurrentUser.Name);
            Assert.True(PulseController.Default.IsLoggedIn);
            // Signed in again within the permissions' minute, the account still sees its server.
            Assert.True(PulseModel.Default.IsUserAuthorizedForAsset(PulseModel.Default.GetAssets().Single().Id));
        }

        [Fact]
        public void StoryLinkSentThroughTheClipboard_IsTakenUp_AndAsksForSignInToShowTheStory()
        {
            Connect();
            PulseController.Default.Initialize(_container, null, false);

            // Sending puts the story link on the clipboard. The hand-built message passed to
            // HandleClipboardMessage makes the controller take the link up, and with no one signed
            // in it shows the sign-in view.
            Assert.True(PulseController.SendClipboardMessage("newsfeed://127.0.0.1/ViewStory/5"));
            Assert.True(PulseController.HandleClipboardMessage(Message.Create(IntPtr.Zero, 0x308, IntPtr.Zero, IntPtr.Zero)));
            Assert.IsType<SignInView>(PulseController.Default.ActiveView);
        }

        [Fact]
        public void AccountSettings_SwitchingToNotifications_DisposesTheGeneralSettings()
        {
            Connect();
            SignUp("ann@example.com", "ann");
            PulseController.Default.Initialize(_container, null, false);

            // Switching from General to Notifications must dispose the old control, not just hide
            // it.
            PulseController.Default.ShowAccountSettingsView(AccountSettingsViewType.General);
            var general = Find<AccountSettings>(_container);
            PulseController.Default.ShowAccountSettingsView(AccountSettingsViewType.Notifications);

            Assert.True(general.IsDisposed);
            Assert.NotNull(Find<NotificationSettings>(_container));
        }

        [Fact]
        public void NavigationContainer_OnceItsPanelIsDisposed_NoLongerFollowsTheScreens()
        {
            Connect();
            // SetNavigationContainer adds its own control to the panel. That control is kept so it
            // can be checked after the panel is disposed.
            var panel = new Panel();
            PulseController.Default.SetNavigationContainer(panel);
            Control container = panel.Controls[0];
            PulseController.Default.Initialize(_container, null, false);
            panel.Dispose();

            // A second Initialize after the panel is gone must put nothing into the kept
            // container.
            PulseController.Default.Initialize(_container, null, false);
            Assert.Empty(container.Controls);
        }

        [Fact]
        public void PostStatus_PostsToServerWall_AndRefusesEmptyPost()
        {
            Connect();
            SignUp("ann@example.com", "ann");
            int serverId = PulseModel.Default.GetAssets().Single().Id;

            using (var dialog = new PostStatusDialog(serverId))
            {
                dialog.Show();
                string shown = null;
                // Armed before PostStatus because an empty post opens a modal message box, titled
                // Melretro Newsfeed, that blocks until it is closed.
                WhenModal(box => { shown = box.Text; box.Close(); });
                Assert.False(dialog.PostStatus());
                Assert.Equal("Melretro Newsfeed", shown);

                Find<TextBox>(dialog).Text = "Rebooted SQL01";
                Assert.True(dialog.PostStatus());
                dialog.Close();
            }

            int[] cursors = null;
            DateTime fetchTime = DateTime.UtcNow;
            // The server's wall is read straight from the service. A single story there shows the
            // post reached the server.
            var wall = PulseModel.Default.GetPulseService().GetWall(PulseModel.Default.CurrentUser.Id, serverId, 20, 200, 3,
                StoryOrder.ByNewest, WallFilter.All, ref cursors, ref fetchTime);
            Assert.Single(wall);
        }

        [Fact]
        public void ApplicationNotifications_OkGivesNewList_CancelKeepsIt()
        {
            Connect();
            SignUp("ann@example.com", "ann");
            var ignored = new List<int>();
            var original = ignored;

            // Ticks the first item and presses OK. The method then returns true and a new list
            // holding one id, so the list that was passed in is not the one returned.
            WhenModal(dialog => { ((CheckedListBox)Find<CheckedListBox>(dialog)).SetItemChecked(0, true); Find<Button>(dialog, b => b.Text == "OK").PerformClick(); });
            Assert.True(ApplicationNotificationsDialog.GetApplicationNotificationsInto(null, ref ignored));
            Assert.NotSame(original, ignored);
            Assert.Single(ignored);

            var chosen = ignored;
            // Cancel returns false and leaves the ref variable pointing at the same list.
            WhenModal(dialog => Find<Button>(dialog, b => b.Text == "Cancel").PerformClick());
            Assert.False(ApplicationNotificationsDialog.GetApplicationNotificationsInto(null, ref ignored));
            Assert.Same(chosen, ignored);
        }
    }
}
