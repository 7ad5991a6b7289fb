/*
 * Read-only description of an application and the user tied to it, by application id, user email
 * and user name. Fields are readonly, so values set in the constructor cannot change afterwards.
 */
namespace Melretro.Newsfeed.Plugins.Objects
{

	public class PulseApplicationInfo
    {
		#region Constructors

		public PulseApplicationInfo(int applicationId, string userEmail, string userName)
        {
            _applicationId  = applicationId;
            _userEmail      = userEmail;
            _userName       = userName;
        }

		#endregion

		#region Properties

		public int					ApplicationId { get { return _applicationId; } }
		public string				UserEmail { get { return _userEmail; } }
		public string				UserName { get { return _userName; } }

		#endregion

		#region Private Implementation

		private readonly int		_applicationId;
		private readonly string		_userEmail;
		private readonly string		_userName;

		#endregion
	}
}
