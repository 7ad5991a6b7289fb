// The news-feed server stand-in (the server behind IPulseRemotingService), written from the plug-in's callers.
// Its settings (command line), the host that publishes the service over .NET Remoting TCP, and the console program.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using System.Threading;
using Melretro.Newsfeed.Shared.DataModel;
using Melretro.Newsfeed.Shared.Interface;

namespace Melretro.Newsfeed.Server
{
    /// <summary>What the server starts with: the host application, its servers (assets) and their rights, and SMTP.</summary>
    public sealed class ServerSettings
    {
        public const string Usage =
            "usage: NewsfeedServer.exe --port <port> --app <id> <name> <application user name> [--server <name>:<None|Write|Full>]... [--smtp]";

        public int Port { get; set; }
        public int ApplicationId { get; set; }
        public string ApplicationName { get; set; }
        public string ApplicationUsername { get; set; }
        public List<KeyValuePair<string, Permission>> Servers { get; private set; }
        public bool Smtp { get; set; }

        public ServerSettings()
        {
            Servers = new List<KeyValuePair<string, Permission>>();
        }

        /// <summary>Reads the command line; throws ArgumentException (with the usage) when it is incomplete or wrong.</summary>
        public static ServerSettings Parse(string[] args)
        {
            var settings = new ServerSettings();
            try
            {
                for (int i = 0; i < args.Length; i++)
                {
                    switch (args[i])
                    {
                        case "--port":
                            settings.Port = int.Parse(args[++i], CultureInfo.InvariantCulture);
                            break;
                        case "--app":
                            settings.ApplicationId = int.Parse(args[++i], CultureInfo.InvariantCulture);
                            settings.ApplicationName = args[++i];
                            settings.ApplicationUsername = args[++i];
                            break;
                        case "--server":
                            string server = args[++i];
                            int colon = server.LastIndexOf(':');
                            settings.Servers.Add(new KeyValuePair<string, Permission>(server.Substring(0, colon), (Permission)Enum.Parse(typeof(Permission), server.Substring(colon + 1), true)));
                            break;
                        case "--smtp":
                            settings.Smtp = true;
                            break;
                        default:
                            throw new FormatException("unknown argument " + args[i]);
                    }
                }
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException || e is OverflowException)
            {
                throw new ArgumentException(e.Message + Environment.NewLine + Usage, e);
            }
            if (settings.Port <= 0 || settings.Port > 65535 || string.IsNullOrEmpty(settings.ApplicationName) || string.IsNullOrEmpty(settings.ApplicationUsername))
                throw new ArgumentException("--port and --app are required" + Environment.NewLine + Usage);
            return settings;
        }
    }

    /// <summary>
    /// Publishes one PulseService at tcp://127.0.0.1:port/Melretro.Newsfeed.Shared.Interface.IPulseRemotingService
    /// until stopped; a test process can host it too. The state lives as long as the host, so it can be
    /// stopped and started again (one host per process: the object URI is per process).
    /// </summary>
    public sealed class NewsfeedServerHost : IDisposable
    {
        public static readonly string ObjectUri = typeof(IPulseRemotingService).FullName;

        private readonly PulseService _service;
        private TcpServerChannel _channel;

        public NewsfeedServerHost(ServerSettings settings)
        {
            if (settings == null)
                throw new ArgumentNullException("settings");
            _service = new PulseService(new ServerState(settings));
        }

        public int Port { get; private set; }

        /// <summary>Starts serving on 127.0.0.1:port.</summary>
        public void Start(int port)
        {
            if (_channel != null)
                throw new InvalidOperationException("The server is already running.");
            IDictionary properties = new Hashtable();
            properties["name"] = "NewsfeedServer:" + port;
            properties["port"] = port;
            properties["bindTo"] = "127.0.0.1";
            // Full: the plug-in sends principals and other data classes to the service.
            var formatter = new BinaryServerFormatterSinkProvider { TypeFilterLevel = TypeFilterLevel.Full };
            var channel = new TcpServerChannel(properties, formatter);
            ChannelServices.RegisterChannel(channel, false);
            // Exceptions go to the client as they are: the plug-in reads DatabaseException.Number.
            RemotingConfiguration.CustomErrorsMode = CustomErrorsModes.Off;
            try
            {
                RemotingServices.Marshal(_service, ObjectUri, typeof(IPulseRemotingService));
            }
            catch
            {
                channel.StopListening(null);
                ChannelServices.UnregisterChannel(channel);
                throw;
            }
            _channel = channel;
            Port = port;
        }

        public void Stop()
        {
            if (_channel == null)
                return;
            RemotingServices.Disconnect(_service);
            _channel.StopListening(null);
            ChannelServices.UnregisterChannel(_channel);
            _channel = null;
        }

        public void Dispose()
        {
            Stop();
        }
    }

    public static class Program
    {
        public static int Main(string[] args)
        {
            ServerSettings settings;
            try
            {
                settings = ServerSettings.Parse(args);
            }
            catch (ArgumentException e)
            {
                Console.Error.WriteLine(e.Message);
                return 2;
            }

            using (var stopped = new ManualResetEvent(false))
            using (var host = new NewsfeedServerHost(settings))
            {
                host.Start(settings.Port);
                Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stopped.Set(); };
                Console.WriteLine("Newsfeed server for application {0} '{1}' ({2} servers) listening on tcp://127.0.0.1:{3}/{4}",
                    settings.ApplicationId, settings.ApplicationName, settings.Servers.Count, settings.Port, NewsfeedServerHost.ObjectUri);
                stopped.WaitOne();
            }
            return 0;
        }
    }
}
