/*
 * Carries an application action request to event handlers: application id, action name, an opaque
 * payload and the server's display name. The name is looked up once, at construction, from the
 * server id through the shared model's directory, so handlers see the name as it was when the
 * event was raised.
 */
using System;
using Melretro.Newsfeed.Shared.DataModel;

namespace Melretro.Newsfeed.Plugins.Objects
{
    public sealed class ApplicationActionRequestedEventArgs:EventArgs
    {
        private int         _applicationId;
        private string      _action;
        private int         _serverId;
        private string      _server;
        private object      _actionData;

        public ApplicationActionRequestedEventArgs(int applicationId, int server, string action, object actionData)
        {
            _applicationId  = applicationId;
            _action         = action;
            _serverId       = server;
            // If the directory has no server with this id, the lookup yields null and Server
            // becomes an empty string rather than null.
            Plugins.Objects.Directory.PulseServer     serverObject = PulseModel.Default.Directory.GetServer(server);

            _server         = (serverObject == null)?string.Empty:serverObject.Name;
            _actionData     = actionData;
        }

        public int ApplicationId
        {
            get { return _applicationId; }
        }

        public string Server
        {
            get { return _server; }
        }

        public string Action
        {
            get { return _action; }
        }

        public object ActionData
        {
            get { return _actionData; }
        }
    }
}
