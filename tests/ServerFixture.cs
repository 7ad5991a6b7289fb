using System;
using System.Net;
using System.Net.Sockets;
using Melretro.Newsfeed.Plugins;
using Melretro.Newsfeed.Plugins.UI;
using Melretro.Newsfeed.Server;
using Melretro.Newsfeed.Shared.DataModel;
using Xunit;

// PulseModel and PulseController are process-wide singletons, so no two test classes may drive
// them at the same time, whatever collection they are in.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Melretro.Newsfeed.Tests
{
    /// <summary>
    /// The news-feed server stand-in, hosted in the test process on a free 127.0.0.1 port for the
    /// whole "Server" collection, with the host application "Console" (id 1, application user
    /// "appuser") and its servers SQL01 (Full) and SQL02 (Write). Configure() points the plug-in at it.
    /// </summary>
    public sealed class ServerFixture : IDisposable
    {
        public const int ApplicationId = 1;
        public const string ApplicationUsername = "appuser";

        private int _accounts;

        public ServerFixture()
        {
            var settings = new ServerSettings { ApplicationId = ApplicationId, ApplicationName = "Console", ApplicationUsername = ApplicationUsername };
            settings.Servers.Add(new System.Collections.Generic.KeyValuePair<string, Permission>("SQL01", Permission.Full));
            settings.Servers.Add(new System.Collections.Generic.KeyValuePair<string, Permission>("SQL02", Permission.Write));
            Host = new NewsfeedServerHost(settings);
            Port = FreePort();
            Host.Start(Port);
            Configure();
        }

        public NewsfeedServerHost Host { get; private set; }

        public int Port { get; private set; }

        /// <summary>What a host does at start: name the application and the server's address.</summary>
        public void Configure()
        {
            PulseController.Default.SetApplicationInfo(ApplicationId, ApplicationUsername, false, false, false);
            PulseController.Default.ConfigurePulsePlatformConnection("127.0.0.1", Port);
        }

        /// <summary>Starts the stopped server again, keeping what it stored, on a fresh port, and points the plug-in at it.</summary>
        public void Restart()
        {
            Host.Stop();
            Port = FreePort();
            Host.Start(Port);
            Configure();
        }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>Signs up a new account through the plug-in; each call gets a fresh e-mail address and profile name.</summary>
        public User SignUp(string firstName, string lastName)
        {
            int n = ++_accounts;
            return PulseModel.Default.CreateUser(firstName, lastName, string.Format("{0}{1}@example.com", firstName.ToLowerInvariant(), n), firstName.ToLowerInvariant() + n);
        }

        public void Dispose()
        {
            Host.Stop();
        }
    }

    [CollectionDefinition("Server")]
    public class ServerCollection : ICollectionFixture<ServerFixture>
    {
    }
}
