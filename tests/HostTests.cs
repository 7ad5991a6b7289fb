using System.Windows.Forms;
using Host;
using Melretro.Newsfeed.Plugins.UI;
using Melretro.Newsfeed.Plugins.UI.Navigation;
using Melretro.Newsfeed.Plugins.UI.Views;
using Xunit;

namespace Melretro.Newsfeed.Tests
{
    /// <summary>The host's own start-up sequence against the server stand-in, then a sign-in.</summary>
    [Collection("Server")]
    public class HostTests
    {
        private readonly ServerFixture _server;

        public HostTests(ServerFixture server)
        {
            _server = server;
        }

        [Fact]
        public void StartUpShowsSignIn_SigningInShowsTheFeed_SigningOutShowsSignInAgain()
        {
            var settings = new HostSettings { Port = _server.Port, ApplicationId = ServerFixture.ApplicationId, ApplicationUser = ServerFixture.ApplicationUsername, LastAccountFile = System.IO.Path.GetTempFileName() };
            // Showing the window runs the host's start-up; closing it lets go of the controller.
            var form = new HostForm(settings);
            try
            {
                form.Show();
                Assert.IsType<SignInView>(form.ViewPanel.Controls[0]);
                Assert.IsType<ActivityFeedActionRequiredView>(form.ActivityFeedPanel.Controls[0]);

                var user = _server.SignUp("Hal", "Host");
                Assert.True(PulseController.Default.LogIn(user.Name, false));

                Assert.Equal(PulseViewType.NewsFeed, PulseController.Default.GetActiveViewType());
                Assert.IsType<PulseSharedView>(form.ViewPanel.Controls[0]);
                Assert.IsType<NewsFeedViewToday>(form.ActivityFeedPanel.Controls[0]);
                Assert.Equal(user.Name, settings.LastAccount);

                PulseController.Default.LogOut();
                var pane = Assert.IsType<PromptNavigationPane>(form.NavigationPanel.Controls[0].Controls[0]);
                Assert.False(pane.IsDisposed);
            }
            finally
            {
                // Leave the shared screens as a fresh start finds them: no last account, an empty
                // sign-in box. They outlive the window, as they would outlive a host's panel.
                PulseController.Default.Initialize(form.ViewPanel, null, false);
                PulseController.Default.LogOut();
                form.ViewPanel.Controls.Clear();
                form.ActivityFeedPanel.Controls.Clear();
                form.Close();
            }
        }
    }
}
