/*
 * Identifies a server by name and port and builds its remoting address. The URL is composed once
 * in the constructor; equality looks only at name and port.
 */
using Melretro.Newsfeed.Shared.Interface;

namespace Melretro.Newsfeed.Plugins.Objects
{
    public class PulseServerInfo
    {
        private string _serverName;
        private int    _port;
        private string _url;

        public PulseServerInfo(string serverName, int port)
        {
            _serverName = serverName;
            _port       = port;
            
            _url        = string.Format(@"tcp://{0}:{1}/{2}", _serverName, _port, typeof(IPulseRemotingService).FullName);
        }

        public string ServerName
        {
            get { return _serverName; }
        }

        public int Port
        {
            get { return _port; }
        }

        public string Url
        {
            get { return _url; }
        }

        /// <summary>
        /// Name comparison is case-sensitive, and the URL is not compared because it follows from
        /// name and port.
        /// </summary>
        public bool Equals(PulseServerInfo info)
        {
            return _serverName == info.ServerName && _port == info.Port;
        }
    }
}
