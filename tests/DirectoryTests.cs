/*
 * Tests how PulseModel.Default.Directory and PulseController.Default answer in four states: a user
 * but no connection info, connection info but no user, both set but nothing listening on the port,
 * and both set against a NewsfeedServerHost started in the test. Connection info and the current
 * user are always set in that order before the directory is read. Followings are changed through
 * the controller and read back through the directory, so the two views of one state are checked
 * against each other. Signing out and back in inside one test checks that followings survive the
 * directory being built again.
 */
using Melretro.Newsfeed.Plugins;
using Melretro.Newsfeed.Plugins.Objects;
using Melretro.Newsfeed.Plugins.Objects.Directory;
using Melretro.Newsfeed.Plugins.UI;
using Melretro.Newsfeed.Server;
using Melretro.Newsfeed.Shared.DataModel;
using Xunit;
using PluginDirectory = Melretro.Newsfeed.Plugins.Objects.Directory.Directory;

namespace Melretro.Newsfeed.Tests
{
    /// <summary>
    /// The directory as PulseModel builds it on every connection and sign-in change, read through
    /// the model and the controller: empty and answering null when signed out, unconnected or
    /// unreachable; holding the followings and finding objects against the server stand-in.
    /// </summary>
    [Collection("PulseModel")]
    public class DirectoryTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this reset runs before every test. Each
        /// test therefore starts from the model's reset configuration, not from what an earlier
        /// test in the shared PulseModel.Default left behind.
        /// </summary>
        public DirectoryTests()
        {
            PulseModel.Default.ResetPulsePlatformConfiguration();
        }


        /// <summary>
        /// The whole empty contract in one place: all three following lists are empty, and every
        /// lookup returns null rather than throwing. That covers lookups by id, short name, user
        /// name and server name, with and without detail properties. No id or name passed here may
        /// match anything.
        /// </summary>
        private static void AssertEmpty(PluginDirectory directory)
        {
            Assert.NotNull(directory);
            Assert.Empty(directory.FollowedServers);
            Assert.Empty(directory.FollowedUsers);
            Assert.Empty(directory.FollowedApplications);
            Assert.Null(directory.GetObject(1));
            Assert.Null(directory.GetObject(1, includeDetailProperties: true));
            Assert.Null(directory.GetObjectByShortName("someone"));
            Assert.Null(directory.GetUserByName("someone@example.com"));
            Assert.Null(directory.GetUser(1, true));
            Assert.Null(directory.GetApplication(1, true));
            Assert.Null(directory.GetServer(0));
            Assert.Null(directory.GetServerByName("SQL01"));
        }

        [Fact]
        public void SignedInWithoutConnection_DirectoryIsEmpty()
        {
            // Only a user is set. With no connection info the directory must still exist and stay
            // empty, and RefreshFollowings must neither fail nor fill it.
            PulseModel.Default.SetCurrentUser(new User { Id = 7, Name = "ann@example.com" });

            AssertEmpty(PulseModel.Default.Directory);
            PulseModel.Default.Directory.RefreshFollowings();
            Assert.Empty(PulseModel.Default.Directory.FollowedUsers);
        }

        [Fact]
        public void ConnectedButSignedOut_DirectoryIsEmptyAndControllerFindsNothing()
        {
            // FreePort gives a port with nothing listening on it. Here connection info exists but
            // no user is signed in.
            PulseModel.Default.SetPulsePlatformConnectionInfo("127.0.0.1", ServerFixture.FreePort());

            AssertEmpty(PulseModel.Default.Directory);
            int id;
            // On a miss the controller returns false and sets the out id to -1. GetFollowing
            // answers false without a signed-in user.
            Assert.False(PulseController.Default.GetPulseServerId("SQL01", out id));
            Assert.Equal(-1, id);
            Assert.False(PulseController.Default.GetFollowing(1));
        }

        [Fact]
        public void SignedInButServerUnreachable_LookupsReturnNull()
        {
            // Both connection info and a user are set, but no server was started on the port, so
            // every lookup has to fail quietly with null.
            PulseModel.Default.SetPulsePlatformConnectionInfo("127.0.0.1", ServerFixture.FreePort());
            PulseModel.Default.SetCurrentUser(new User { Id = 7, Name = "ann@example.com" });

            AssertEmpty(PulseModel.Default.Directory);
            Assert.False(PulseController.Default.GetFollowing(1));
        }

        /// <summary>Starts a server stand-in (server SQL01) on a free port, points the plug-in at it and signs Ann up as the current user.</summary>
        private static NewsfeedServerHost StartServerWithAnn(out User ann)
        {
            // The arguments define application 1, named Console and run by CONSOLE\admin, and one
            // server, SQL01, with Full permission. SetApplicationInfo below passes the same id and
            // user name.
            int port = ServerFixture.FreePort();
            var server = new NewsfeedServerHost(ServerSettings.Parse(new[] { "--port", port.ToString(), "--app", "1", "Console", @"CONSOLE\admin", "--server", "SQL01:Full" }));
            // The server is started before the model is pointed at it. The caller owns the
            // returned host and disposes it with using.
            server.Start(port);
            PulseModel.Default.SetPulsePlatformConnectionInfo("127.0.0.1", port);
            PulseModel.Default.SetApplicationInfo(1, @"CONSOLE\admin", false, true, true);
            ann = PulseModel.Default.CreateUser("Ann", "Lee", "ann@example.com", "ann");
            PulseModel.Default.SetCurrentUser(ann);
            return server;
        }

        [Fact]
        public void SignedIn_DirectoryFollowsAndFindsObjects()
        {
            User ann;
            using (StartServerWithAnn(out ann))
            {
                PulseModel model = PulseModel.Default;
                int serverId;
                // SQL01 comes from the server's settings, so its id can be found before anything
                // is followed.
                Assert.True(PulseController.Default.GetPulseServerId("SQL01", out serverId));
                Assert.False(PulseController.Default.GetFollowing(serverId));
                Assert.Empty(model.Directory.FollowedServers);

                // A following set through the controller shows up at once in FollowedServers.
                // GetObject then returns that server as a PulseServer.
                PulseController.Default.SetFollowing(serverId, true);
                Assert.True(PulseController.Default.GetFollowing(serverId));
                Assert.Single(model.Directory.FollowedServers);
                Assert.IsType<PulseServer>(model.Directory.GetObject(serverId));
                // Ann is found both by her user name and by the profile name "ann" given to
                // CreateUser.
                Assert.Equal(ann.Id, model.Directory.GetUserByName("ann@example.com").Id);
                Assert.Equal(ann.Id, model.Directory.GetObjectByShortName("ann").Id);
                // An unknown id and an unknown server name both give null. The controller's id
                // lookup gives false with -1.
                Assert.Null(model.Directory.GetObject(9999));
                Assert.Null(model.Directory.GetServerByName("SQL99"));
                int missingId;
                Assert.False(PulseController.Default.GetPulseServerId("SQL99", out missingId));
                Assert.Equal(-1, missingId);

                // A new sign-in builds a new directory that already holds the followings.
                model.SetCurrentUser(null);
                // Signing out leaves an empty directory, not a null one.
                AssertEmpty(model.Directory);
                model.SetCurrentUser(ann);
                Assert.Single(model.Directory.FollowedServers);

                // Unfollowing is seen by the rebuilt directory as well.
                PulseController.Default.SetFollowing(serverId, false);
                Assert.False(PulseController.Default.GetFollowing(serverId));
                Assert.Empty(model.Directory.FollowedServers);
            }
        }

        [Fact]
        public void UserNameUpdate_IsSavedAndReplacesCurrentUser()
        {
            User ann;
            using (NewsfeedServerHost server = StartServerWithAnn(out ann))
            {
                PulseModel model = PulseModel.Default;
                // GetUser with true loads the detail properties. It is asked for the signed-in
                // user's id, so the rename below also reaches model.CurrentUser.
                PulseUser user = model.Directory.GetUser(model.CurrentUser.Id, true);
                user.UpdateName("Anne", "Leigh");

                Assert.Equal("Anne", user.FirstName);
                Assert.Equal("Leigh", model.CurrentUser.LastName);
                // Reading the object again with details shows the new name came back from the
                // server, not only from the object in memory.
                var reloaded = (PulseUser)model.Directory.GetObject(user.Id, includeDetailProperties: true);
                Assert.Equal("Anne Leigh", reloaded.FirstName + " " + reloaded.LastName);

                // With the service gone the save's own error comes back, and the user stays usable.
                server.Stop();
                System.Exception error = Record.Exception(() => user.UpdateName("Ann", "Lee"));
                Assert.NotNull(error);
                Assert.IsNotType<System.NullReferenceException>(error);
                // Name stays the e-mail address, since UpdateName only sets first and last names.
                Assert.Equal("ann@example.com", user.Name);
            }
        }

        [Fact]
        public void HelpRequestWhileSignedOut_ReachesHostWithNoServerName()
        {
            ApplicationActionRequestedEventArgs received = null;
            System.EventHandler<ApplicationActionRequestedEventArgs> handler = (sender, e) => received = e;
            PulseController.Default.ApplicationActionRequested += handler;
            try
            {
                // Sent with no user and no connection after the reset. The handler must still get
                // an event whose Server is the empty string rather than null.
                PulseController.Default.SignalApplicationActionRequested(1, 0, "help", null);
            }
            finally
            {
                // Removed in finally because PulseController.Default outlives the test and would
                // otherwise keep calling this handler.
                PulseController.Default.ApplicationActionRequested -= handler;
            }

            Assert.NotNull(received);
            Assert.Equal(string.Empty, received.Server);
            Assert.Equal("help", received.Action);
        }
    }
}
