// Stand-in for the shared assembly Melretro.Newsfeed.Shared, written from the plug-in's callers.
// Client side of .NET Remoting: a proxy for a server object named by a tcp:// URL.
using System;
using System.Collections;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;

namespace Melretro.Newsfeed.Shared.Interface
{
    public static class RemotingHelper
    {
        private const string ChannelName = "Melretro.Newsfeed.Shared.RemotingHelper";
        private static readonly object ChannelLock = new object();
        private static bool _channelRegistered;

        /// <summary>
        /// Returns a transparent proxy of type T for the well-known object at url, e.g.
        /// tcp://server:port/Melretro.Newsfeed.Shared.Interface.IPulseRemotingService. No connection
        /// is made until the first call on the proxy.
        /// </summary>
        public static T GetObject<T>(string url)
        {
            if (string.IsNullOrEmpty(url))
                throw new ArgumentNullException("url");

            EnsureChannel();
            return (T)Activator.GetObject(typeof(T), url);
        }

        /// <summary>Registers one TCP client channel for the process, the first time it is needed.</summary>
        private static void EnsureChannel()
        {
            lock (ChannelLock)
            {
                if (_channelRegistered)
                    return;

                IDictionary properties = new Hashtable();
                properties["name"] = ChannelName;
                var channel = new TcpClientChannel(properties, new BinaryClientFormatterSinkProvider());
                ChannelServices.RegisterChannel(channel, false);
                _channelRegistered = true;
            }
        }
    }
}
