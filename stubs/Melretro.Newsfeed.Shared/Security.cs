// Stand-in for the shared assembly Melretro.Newsfeed.Shared, written from the plug-in's callers.
// Identity and principal that the plug-in hands to IPulseRemotingService.AuthenticateUser.
using System;
using System.Security.Principal;

namespace Melretro.Newsfeed.Shared.Security
{
    /// <summary>
    /// The identity of a Windows account. Only its name and authentication are kept, so it serialises across
    /// the remoting boundary without the Windows token.
    /// </summary>
    [Serializable]
    public class SQLdmIdentity : IIdentity
    {
        public SQLdmIdentity()
        {
        }

        public SQLdmIdentity(WindowsIdentity identity, bool isAuthenticated, bool isWindowsUser, bool isTrusted)
        {
            if (identity == null)
                throw new ArgumentNullException("identity");
            Name = identity.Name;
            AuthenticationType = identity.AuthenticationType;
            IsAuthenticated = isAuthenticated;
        }

        public string Name { get; set; }
        public string AuthenticationType { get; set; }
        public bool IsAuthenticated { get; set; }
    }

    /// <summary>A principal over an SQLdmIdentity; it carries no roles.</summary>
    [Serializable]
    public class SQLdmPrincipal : IPrincipal
    {
        public SQLdmPrincipal(SQLdmIdentity identity)
        {
            if (identity == null)
                throw new ArgumentNullException("identity");
            Identity = identity;
        }

        public IIdentity Identity { get; private set; }

        public bool IsInRole(string role)
        {
            return false;
        }
    }
}
