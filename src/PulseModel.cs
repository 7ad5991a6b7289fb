using System;
using System.Drawing;
using System.Collections.Generic;
using System.Security.Principal;
using TracerX;
using Melretro.Newsfeed.Shared.DataModel;
using Melretro.Newsfeed.Shared.Interface;
using Melretro.Newsfeed.Plugins.Helpers;
using Melretro.Newsfeed.Shared.Security;
using ImageFormat = System.Drawing.Imaging.ImageFormat;
using Melretro.Newsfeed.Plugins.Objects;
using Melretro.Newsfeed.Plugins.Objects.Directory;

namespace Melretro.Newsfeed.Plugins
{
    /// <summary>
    /// This is wrapper around SQLdm to manage all state went talking to Newsfeed.
    /// </summary>
    internal sealed class PulseModel
    {
        #region Fields

        // Record all exceptions since this is called from Plugin init code, and therefore we don't want to throw an exception there.
        private static TracerX.Logger Log = TracerX.Logger.GetLogger("PulseModel");

        /// <summary>
        /// This is how long the asset permission list is reused before the server is asked again.
        /// </summary>
        private const int permissionsCacheSeconds = 60;

        private static PulseModel _default = new PulseModel();
        /// <summary>
        /// -1 means no application is known, and permission lookups return nothing while it holds
        /// that value.
        /// </summary>
        private int _applicationId = -1;
        private ApplicationSetupInfo _applicationSetupInfo;
        private string _publicKey;
        private User _currentUser;
        private string _applicationUsername;
        private bool _isAppSecurityEnabled;
        private bool _isUserSQLdmAdmin;
        private bool _isUserSQLdmSysAdmin;
        private string _pulseAccountName;
        private IPrincipal _pulsePrincipal;
        private List<UserPermission> _userPermissions = new List<UserPermission>();
        private PulseServerInfo _pulsePlatformConnectionInfo;
        private object permissionsLock = new object();
        /// <summary>
        /// The value starts at construction time, so the first permission lookup is already due.
        /// </summary>
        private DateTime permissionsExpire = DateTime.Now;
        private Melretro.Newsfeed.Plugins.Objects.Directory.Directory _directory;

        #endregion Fields

        #region Events

        public event EventHandler<AuthenticationChangedEventArgs> AuthenticationChanged;
        public event EventHandler<PulseConnectionChangedEventArgs> PulseConnectionChanged;
        public event EventHandler CurrentUserPropertiesChanged;
        public event EventHandler<ActivityChangedEventArgs> ActivityChanged;
        public event EventHandler<AssetChangedEventArgs> AssetChanged;

        #endregion Events

        #region Constructor

        /// <summary>
        /// The single shared instance of the model.
        /// </summary>
        public static PulseModel Default
        {
            get { return _default; }
        }

        private PulseModel()
        {
            // This runs during static initialization of Default, before any handler can subscribe,
            // so the events raised by the reset reach no one.
            Initialize();
        }

        #endregion

        #region Initialization

        public void Initialize()
        {
            _applicationSetupInfo = null;
            _directory = null;
            ResetPulsePlatformConfiguration();        
        }

        #endregion

        #region Connection

        /// <summary>
        /// true if the PulsePlatformConnectionInfo is not null.
        /// </summary>
        public bool PulsePlatformConnectionInfoExists
        {
            get { return _pulsePlatformConnectionInfo != null; }
        }

        /// <summary>
        /// The Pulse Platform server and port information as a PulsePlatformConnectionInfo object.
        /// </summary>
        public PulseServerInfo PulsePlatformConnectionInfo
        {
            get { return _pulsePlatformConnectionInfo; }
        }

        /// <summary>
        /// Sets the connection information for the secondary Pulse Platform server.
        /// </summary>
        /// <param name="server">The hostname or ip address of the server.</param>
        /// <param name="port">The port the server is listening on.</param>
        public void SetPulsePlatformConnectionInfo(string server, int port)
        {
            SetPulsePlatformConnectionInfo(new PulseServerInfo(server, port));
        }

        /// <summary>
        /// Sets the connection information for the primary Pulse Platform server.
        /// </summary>
        /// <param name="pulseServerInfo">The connection information.</param>
        public void SetPulsePlatformConnectionInfo(PulseServerInfo pulseServerInfo)
        {
            _pulsePlatformConnectionInfo = pulseServerInfo;
            OnPulseConnectionChanged(new PulseConnectionChangedEventArgs(_pulsePlatformConnectionInfo));
        }

        /// <summary>
        /// Attempts to communicate with the server, and evaluates the result to determine if the connection is valid.
        /// Pulse must be running, the port number has to match, and there must be a valid ssl cert. 
        /// </summary>
        /// <param name="message">A message describing the result of the test.</param>
        /// <returns>True if successfull, otherwise false.</returns>
        public bool TestPulsePlatformConnection(out string message)
        {
            try
            {
                var service = GetPulseService();
                // A successful GetVersion round trip is the whole test. Any exception, including a
                // missing connection, counts as a failure.
                service.GetVersion();
                message = "The Newsfeed Platform connection test was successful.";
                return true;
            }
            catch (Exception ex)
            {
                // The full exception text is included in the message, so the caller gets the
                // details without reading the log.
                message = "The Newsfeed Platform connection test failed.\r\n" + ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// Resets the configutation of the pulse platform. When called, the public key, current user and connection information gets reset to defaults.
        /// </summary>
        public void ResetPulsePlatformConfiguration()
        {
            // The cached public key is dropped as well, because it belongs to the server that is
            // being forgotten.
            _publicKey = null;
            _currentUser = null;
            _applicationId = -1;
            _applicationUsername = null;
            _pulseAccountName = null;
            // This raises PulseConnectionChanged with null args, and only after that is
            // AuthenticationChanged raised for a null user. Subscribers therefore see the
            // disconnect before the sign-out.
            SetPulsePlatformConnectionInfo(null);
            OnAuthenticationChanged(new AuthenticationChangedEventArgs(_currentUser));
        }
        /// <summary>
        /// Called whenever the connection between SQLdm and Pulse changes.
        /// </summary>
        /// <param name="e">PulseConnectionChangedEventArgs containing new connection information.</param>
        internal void OnPulseConnectionChanged(PulseConnectionChangedEventArgs e)
        {
            // The directory is reloaded on every connection change, including a change to null.
            _directory = Melretro.Newsfeed.Plugins.Objects.Directory.Directory.GetDirectory();

            // broadcast that the connection has changed.
            if (PulseConnectionChanged != null)
            {
                PulseConnectionChanged(this, e);
            }
        }

        /// <summary>
        /// Gets an instance of the remoting service from Pulse. 
        /// NOTE: This call is a blocking call related to remoting configuration and can take a while to return based upon
        /// slow network connectivity, ssl cert BS, etc.
        /// </summary>
        /// <returns>A remoting object</returns>
        public IPulseRemotingService GetPulseService()
        {
            // This requires connection info to be set. With none, reading Url throws, and most
            // callers here catch that and return null, false or an empty value.
            return RemotingHelper.GetObject<IPulseRemotingService>(PulsePlatformConnectionInfo.Url);
        }

        /// <summary>
        /// Returns the admin info representing the Pulse instance the models connection information points to.
        /// </summary>
        /// <returns>AdminInfo for the selected instance.</returns>
        public AdminInfo GetPulseAdminInfo()
        {
            try
            {
                IPulseRemotingService service = GetPulseService();
                return service.GetPulseAdminInfo<AdminInfo>();
            }
            catch (Exception ex)
            {
                // Errors are logged and null is returned, so callers cannot tell a failure from an
                // empty answer.
                PulseModel.Log.Error("An error occurred while retrieving the Newsfeed Admin Info.", ex);
                return null;
            }
        }

        #endregion

        #region Authentication

        /// <summary>
        /// This is updated only when the signed-in identity actually changes (see SetCurrentUser).
        /// </summary>
        public bool IsNewUser { get; private set; }

        /// <summary>
        /// The Pulse user that is currently authenticated via the plugin
        /// </summary>
        public User CurrentUser
        {
            get { return _currentUser; }
        }

        /// <summary>
        /// Sets the the currently logged in Pulse user to the specified User.
        /// </summary>
        /// <param name="user">The user to set as the current user.</param>
        public void SetCurrentUser(User user)
        {
            SetCurrentUser(user, false); // default is not new
        }

        public void SetCurrentUser(User user, bool isNewUser)
        {
            // This compares references, so passing the same object again raises no event. A fresh
            // copy of the same user still falls through to the checks below.
            if (_currentUser == user)
                return;

            User old = _currentUser;
            // The field is set before any event is raised, so handlers that read CurrentUser see
            // the new value.
            _currentUser = user;
            // A sign-in, a sign-out, or a switch to a different id counts as an authentication
            // change. Only in that case is IsNewUser updated; otherwise it keeps its earlier
            // value.
            if (old == null || user == null || old.Id != user.Id)
            {
                IsNewUser = isNewUser;
                OnAuthenticationChanged(new AuthenticationChangedEventArgs(_currentUser));
            }
            // The same id arriving as a different object is treated as a property change, such as
            // a new name or picture, and not as a new sign-in.
            if (old != null && user != null && old.Id == user.Id)
                OnCurrentUserPropertiesChanged(new EventArgs());
        }

        /// <summary>
        /// Determines if the Pulse plugin is authenticated with Pulse for a specific user.
        /// </summary>
        public bool Authenticated
        {
            get { return _currentUser != null; }
        }

        public string PublicKey
        {
            get
            {
                // Only a successfully fetched key is cached. On failure an empty string is
                // returned without caching, so a later call tries the server again.
                if (_publicKey == null)
                {
                    try
                    {
                        IPulseRemotingService service = GetPulseService();
                        _publicKey = service.GetServicePublicKey();
                    }
                    catch (Exception)
                    {
                        return String.Empty;
                    }
                }

                return _publicKey;
            }
        }

        /// <summary>
        /// Creates a new Pulse user
        /// </summary>
        /// <param name="firstName">The user's first name.</param>
        /// <param name="lastName">The user's last name.</param>
        /// <param name="emailAddress">The user's email address.</param>
        /// <param name="username">The user's short name.</param>
        /// <returns>Newly created user.</returns>
        public User CreateUser(string firstName, string lastName, string emailAddress, string username)
        {
            try
            {
                IPulseRemotingService service = GetPulseService();
                // The email address goes into Name and the username into ShortName. The user is
                // created under this model's ApplicationId and ApplicationUsername, not under
                // values passed in.
                return service.ApplicationAddUser(this.ApplicationId, new User
                                                           {
                                                               FirstName = firstName,
                                                               LastName = lastName,
                                                               Name = emailAddress,
                                                               ShortName = username,
                                                           }, this.ApplicationUsername);
            }
            catch (Exception ex)
            {
                // The remote failure is wrapped with the application username so the caller gets
                // context. The inner exception keeps the cause.
                throw new Exception(String.Format("An error occurred while create a Newsfeed account for {0}.", ApplicationUsername), ex);
            }
        }

        /// <summary>
        /// Updates the profile information of the current user.
        /// </summary>
        /// <param name="title">The user's title (job position / responsibility)</param>
        /// <param name="workPhone">The user's work phone number.</param>
        /// <param name="mobilePhone">The user's mobile phone number.</param>
        /// <param name="profileImage">The user's profile picture as an Image object.</param>
        public void UpdateCurrentUserProfile(string title, string workPhone, string mobilePhone, Image profileImage)
        {
            ImageData originalImage = null;
            ImageData scaledImage = null;
            
            if (profileImage != null)
            {
                // Both copies are stored as PNG, whatever the format of the input image.
                originalImage = new ImageData
                                    {
                                        Data = GetBytesFromImage(profileImage, System.Drawing.Imaging.ImageFormat.Png),
                                        ImageType = ImageType.Png
                                    };

                // The scaled copy is always stretched to exactly 50x50 pixels, whatever the aspect
                // ratio of the source.
                using (Bitmap modified = ResizeImage(profileImage, 50, 50))
                {
                    scaledImage = new ImageData
                    {
                        Data = GetBytesFromImage(modified, System.Drawing.Imaging.ImageFormat.Png),
                        ImageType = ImageType.Png
                    };
                }
            }

            // CurrentUser must be set; a null user throws here. The lookup goes through the
            // directory and is asked to refresh.
            PulseUser pulseUser = Directory.GetUser(CurrentUser.Id, true);
            if (pulseUser == null)
            {
                // The images have already been encoded by this point, but nothing is sent when the
                // user is missing.
                throw new Exception("Current User not found in directory for Profile update");
            }
            pulseUser.UpdateProfileInfo(title, workPhone, mobilePhone, originalImage, scaledImage);
        }
        #endregion

        #region User Updates
        /// <summary>
        /// Called when things like the profile picture, or user name change.
        /// </summary>
        /// <param name="e">The event arguments.</param>
        internal void OnCurrentUserPropertiesChanged(EventArgs e)
        {
            // The directory is reloaded before the broadcast so handlers see the updated user
            // data.
            _directory = Melretro.Newsfeed.Plugins.Objects.Directory.Directory.GetDirectory();

            // broadcast that the user properties have changed.
            if (CurrentUserPropertiesChanged != null)
            {
                CurrentUserPropertiesChanged(this, e);
            }
        }
        #endregion

        #region Remoting

        public IDirectoryObject GetPulseObject(int id)
        {
            try
            {
                IPulseRemotingService service = GetPulseService();
                return service.GetDirectoryObject(id, false);
            }
            catch (Exception ex)
            {
                PulseModel.Log.Error(String.Format("An error occurred while retrieving Newsfeed object {0}.", id), ex);
                return null;
            }
        }

        /// <summary>
        /// Gets a collection of all users that have been granted permission to this application.
        /// </summary>
        /// <param name="applicationId">The application id</param>
        /// <param name="applicationUsername">The name the application recognizes that identifies users.</param>
        /// <returns>The list of users that have been added to this application. null on error</returns>
        public ICollection<User> GetApplicationUsers(int applicationId, string applicationUsername)
        {
            try
            {
                IPulseRemotingService service = GetPulseService();
                return service.GetUsers<User>(applicationId, applicationUsername);
            }
            catch (Exception ex)
            {
                PulseModel.Log.Error("An error occurred while retrieving the list of users.", ex);
                return null;
            }
        }

        public Application GetPulseApplication(int id)
        {
            try
            {
                IPulseRemotingService service = GetPulseService();
                return service.GetApplication<Application>(id);
            }
            catch (Exception ex)
            {
                PulseModel.Log.Error(String.Format("An error occurred while retrieving Newsfeed Application {0}.", id), ex);
                return null;
            }
        }

        /// <summary>
        /// Gets a Asset from Pulse
        /// </summary>
        /// <param name="id">The id of the Asset to retrieve</param>
        /// <returns>The Asset</returns>
        public Asset GetPulseAsset(int id)
        {
            try
            {
                IPulseRemotingService service = GetPulseService();
                // An object that exists but is not an Asset also comes back as null.
                return service.GetDirectoryObject(id, true) as Asset;
            }
            catch (Exception ex)
            {
                PulseModel.Log.Error(String.Format("An error occurred while retrieving Newsfeed Asset {0}.", id), ex);
                return null;
            }
        }

        /// <summary>
        /// Returns the friendly name (displayname) representing the user in the Pulse Platform by Id. 
        /// (If the user is not found, an empty string is returned)
        /// </summary>
        /// <param name="id">The id of the user </param>
        /// <returns>The user's full name</returns>
        public string GetPulseUserName(int id)
        {
            User u = GetPulseUser(id);
            // A user who is missing or failed to load gives an empty name rather than null.
            if (u == null)
                return string.Empty;
            return u.FullName;
        }

        /// <summary>
        /// Gets a User from Pulse
        /// </summary>
        /// <param name="id">The id of the user to retrieve</param>
        /// <returns>The user</returns>
        public User GetPulseUser(int id)
        {
            try
            {
                IPulseRemotingService service = GetPulseService();
                User remotedUser = service.GetUser<User>(id);
                // When the fetched user is the signed-in user, the newer copy replaces
                // CurrentUser. Because the object is different, this raises
                // CurrentUserPropertiesChanged, so a plain lookup can fire that event.
                if (CurrentUser != null && remotedUser != null && CurrentUser.Id == remotedUser.Id)
                {
                    SetCurrentUser(remotedUser);
                }
                return remotedUser;
            }
            catch (Exception ex)
            {
                PulseModel.Log.Error(String.Format("An error occurred while retrieving Newsfeed user {0}.", id), ex);
                return null;
            }
        }

        /// <summary>
        /// Gets a User from Pulse using the pulse account name
        /// </summary>
        /// <param name="pulseAccountName">The name of the user to retrieve</param>
        /// <returns>The user</returns>
        public User GetPulseUser(string pulseAccountName)
        {
            try
            {
                IPulseRemotingService service = GetPulseService();
                return service.GetUser<User>(pulseAccountName);
            }
            catch (Exception ex)
            {
                PulseModel.Log.Error(String.Format("An error occurred while retrieving the Newsfeed user named {0}.", pulseAccountName), ex);
                return null;
            }
        }

        /// <summary>
        /// Gets a User from Pulse using the pulse name and profile name
        /// </summary>
        /// <param name="profileName">The profilename of the user to retrieve</param>
        /// <returns>The user</returns>
        public User GetPulseUserByProfileName(string profileName)
        {
            try
            {
                IPulseRemotingService service = GetPulseService();
                // An object that exists but is not a User also comes back as null.
                return service.GetDirectoryObject(true, profileName) as User;
            }
            catch (Exception ex)
            {
                PulseModel.Log.Error(String.Format("An error occurred while retrieving the Newsfeed user with profile name {0}", profileName), ex);
                return null;
            }
        }

        /// <summary>
        /// Updates a user in Pulse
        /// NOTE: We're not checking for a return value on the remote call so if an exception is thrown the
        /// user wasn't updated.
        /// </summary>
        /// <param name="user">The user to update</param>
        /// <returns>True if successful, otherwise false</returns>
        public bool UpdatePulseUser(User user)
        {
            try
            {
                IPulseRemotingService service = GetPulseService();
                // This returns true only when the call does not throw. Failures are logged and
                // then rethrown, so false is never returned.
                service.UpdateUser(user);
                return true;
            }
            catch (Exception ex)
            {
                PulseModel.Log.ErrorFormat("An error occurred while updating Newsfeed user {0}.", user.Id, ex);
                throw;
            }
        }

        /// <summary>
        /// Updates a user in Pulse
        /// NOTE: We're not checking for a return value on the remote call so if an exception is thrown the
        /// user wasn't updated.
        /// </summary>
        /// <param name="user">The user to update</param>
        /// <param name="originalImage">The new original image</param>
        /// <param name="scaledImage">The new scaled image</param>
        /// <returns>True if successful, otherwise false</returns>
        public bool UpdatePulseUser(User user, ImageData originalImage, ImageData scaledImage)
        {
            try
            {
                IPulseRemotingService service = GetPulseService();
                if (originalImage == null)
                {
                    service.UpdateUser(user);
                }
                else
                {
                    // When an original image is given, scaledImage must also be non-null, because
                    // its Data is read unconditionally.
                    service.UpdateUser(user, originalImage.ImageType, originalImage.Data, scaledImage.Data);
                }
                return true;
            }
            catch (Exception ex)
            {
                PulseModel.Log.ErrorFormat("An error occurred while updating Newsfeed user {0}.", user.Id, ex);
                throw;
            }
        }

        /// <summary>
        /// Updates an object in Pulse
        /// NOTE: We're not checking for a return value on the remote call so if an exception is thrown the
        /// object wasn't updated.
        /// </summary>
        /// <param name="dirObject">The object to update</param>
        /// <returns>True if successful, otherwise false</returns>
        public bool UpdatePulseObject(IDirectoryObject dirObject)
        {
            try
            {
                IPulseRemotingService service = GetPulseService();
                // The update is made on behalf of CurrentUser, which must be set; otherwise this
                // throws inside the try block and the exception is rethrown.
                service.UpdateObject(CurrentUser.Id, dirObject);
                return true;
            }
            catch (Exception ex)
            {
                PulseModel.Log.ErrorFormat("An error occurred while updating Newsfeed object {0}.", dirObject.Id, ex);
                throw;
            }
        }


        /// <summary>
        /// Updates an object in Pulse
        /// NOTE: We're not checking for a return value on the remote call so if an exception is thrown the
        /// object wasn't updated.
        /// </summary>
        /// <param name="dirObject">The object to update</param>
        /// <param name="originalImage">The new original image</param>
        /// <param name="scaledImage">The new scaled image</param>
        /// <returns>True if successful, otherwise false</returns>
        public bool UpdatePulseObject(IDirectoryObject dirObject, ImageData originalImage, ImageData scaledImage)
        {
            try
            {
                IPulseRemotingService service = GetPulseService();
                if (originalImage == null)
                {
                    service.UpdateObject(CurrentUser.Id, dirObject);
                }
                else
                {
                    // When an original image is given, scaledImage must also be non-null, because
                    // its Data is read unconditionally.
                    service.UpdateObject(CurrentUser.Id, dirObject, originalImage.ImageType, originalImage.Data, scaledImage.Data);
                }
                return true;
            }
            catch (Exception ex)
            {
                PulseModel.Log.ErrorFormat("An error occurred while updating Newsfeed object {0}.", dirObject.Id, ex);
                throw;
            }
        }


        /// <summary>
        /// Determines if SMTP is configured in Pulse
        /// </summary>
        /// <returns>True if configured</returns>
        public bool IsSmtpConfigured()
        {
            try
            {
                IPulseRemotingService service = GetPulseService();
                return service.IsSmtpConfigured;
            }
            catch (Exception ex)
            {
                PulseModel.Log.Error("An error occurred while retrieving the IsSmtpConfigured setting.", ex);
                // An unreachable server is reported as "not configured".
                return false;
            }
        }

        /// <summary>
        /// Gets the user's notification settings
        /// </summary>
        /// <param name="id">Newsfeed user that you want to the settings for</param>
        /// <returns>The NotificationConfig object describing the settings.</returns>
        public NotificationConfig GetUserNotificationSettings(int id)
        {
            try
            {
                IPulseRemotingService service = GetPulseService();
                return service.GetUserNotificationConfig(id);
            }
            catch (Exception ex)
            {
                PulseModel.Log.Error(String.Format("An error occurred while retrieving the notification settings for Newsfeed user {0}.", id), ex);
                return null;
            }
        }

        /// <summary>
        /// Updates the user's notification settings
        /// </summary>
        /// <param name="id">The id of the user.</param>
        /// <param name="config">The new notification settings.</param>
        public void UpdateUserNotificationSettings(int id, NotificationConfig config)
        {
            try
            {
                IPulseRemotingService service = GetPulseService();
                service.SetUserNotificationConfig(id, config);
            }
            catch (Exception e)
            {
                // Unlike the reads, a failed write is logged and then rethrown.
                PulseModel.Log.Error("An error occurred while updating the Notification Settings.", e);
                throw;
            }
        }

        /// <summary>
        /// Gets a pulse User from the list of application users that have been grant access to the underlying application.
        /// </summary>
        /// <param name="pulseAccountName">The identity string used by Pulse to identity the user.</param>
        /// <returns>The Pulse user if they are found, otherwise null</returns>
        public User GetApplicationUser(string pulseAccountName)
        {
            return GetApplicationUser(this.ApplicationId, this.ApplicationUsername, pulseAccountName);
        }

        /// <summary>
        /// Gets a pulse User from the list of application users that have been grant access to the underlying application.
        /// </summary>
        /// <param name="pulseAccountName">The identity string used by Pulse to identity the user.</param>
        /// <returns>The Pulse user if they are found, otherwise null</returns>
        public User GetApplicationUser(int applicationId, string applicationUsername, string pulseAccountName)
        {
            // With no account name, the method returns null without calling the server.
            if (pulseAccountName == null)
                return null;

            User appUser = null;
            var users = GetApplicationUsers(applicationId, applicationUsername);
            // A null list means the server call failed. That is reported the same way as "user not
            // found".
            if (users == null)
                return null;

            User pulseUser = GetPulseUser(pulseAccountName);
            if (pulseUser == null)
                return null;

            //I think that I have to loop through these users because when I call 
            //  GetUserByAccountName using a string overload that parameters is compared against the
            //  name property, which is actually the email address. 
            foreach (User user in users)
            {
                if (user.Id == pulseUser.Id)
                {
                    // As a side effect, this stores the principal from authentication in
                    // _pulsePrincipal. A failed authentication makes the lookup return null even
                    // though the user is in the application's list.
                    _pulsePrincipal = AuthenticateUserWithPulse(applicationId, applicationUsername, pulseAccountName);

                    if (_pulsePrincipal == null)
                        return null;

                    appUser = pulseUser;
                    break;
                }
            }

            return appUser;
        }

        /// <summary>
        /// Authenticates a the currently logged in Windows account with Pulse.
        /// </summary>
        /// <param name="applicationId"></param>
        /// <param name="applicationUsername"></param>
        /// <param name="pulseAccountName"></param>
        /// <returns>The IPrincipal representing the authenticated user which always confirms to the current windows user, or null on error.</returns>
        internal IPrincipal AuthenticateUserWithPulse(int applicationId, string applicationUsername, string pulseAccountName)
        {
            IPrincipal principal = null;
            IPulseRemotingService service = GetPulseService();
            try
            {
                principal = service.AuthenticateUser(applicationId, applicationUsername, pulseAccountName);
            }
            catch (Exception eSql)
            {
                Log.ErrorFormat("Error authenticating user {0} with pulse: {1}", applicationUsername, eSql.ToString());
            }

            // Special Case for when we can't authenticate with the username we are running under.
            // If we're runnning in the NT Service context, try the second chance with the location identity (administrator).
            if (principal == null && applicationUsername.IndexOf("\\") != -1)
            {
                try
                {
                    // Second chance using running app context
                    var currentIdentity = new SQLdmIdentity(WindowsIdentity.GetCurrent(), true, true, true);

                    // Now that we know the user in in our database, we can create the principal
                    var currentPrincipal = new SQLdmPrincipal(currentIdentity);
                    // The second attempt passes a principal built from the Windows identity of the
                    // running process, not the identity of the requested user.
                    principal = service.AuthenticateUser(applicationId, applicationUsername, pulseAccountName, currentPrincipal);
                }
                catch (Exception eWindows)
                {
                    Log.ErrorFormat("Error authenticating user {0} with pulse (second chance): {1}", applicationUsername, eWindows.ToString());
                }
            }

            // This returns null when both attempts fail. Errors are logged, never thrown, except a
            // failure in GetPulseService, which is called outside the try block.
            return principal;
        }

        /// <summary>
        /// Determines whether the current user has any rights on the specified asset.
        /// </summary>
        /// <returns></returns>
        internal bool IsUserAuthorizedForAsset(int assetId)
        {
            // Only the first entry that matches both the application and the asset decides the
            // result. An entry with Permission.None stops the search even if a later entry would
            // grant rights.
            foreach (UserPermission assetPermission in GetUserPermissions())
            {
                if (assetPermission.AppId == _applicationId && assetPermission.AssetId == assetId)
                {
                    if (assetPermission.Rights != Permission.None)
                    {
                        return true;
                    }
                    break;
                }
            }
            return false;
        }

        internal bool IsUserAuthorizedToUpdateAsset(int assetId)
        {
            foreach (UserPermission assetPermission in GetUserPermissions())
            {
                if (assetPermission.AppId == _applicationId && assetPermission.AssetId == assetId)
                {
                    // Read-only rights are not enough here. Only Write or Full allow an update.
                    if (assetPermission.Rights == Permission.Write || assetPermission.Rights == Permission.Full)
                    {
                        return true;
                    }
                    break;
                }
            }
            return false;
        }

        /// <summary>
        /// Gets the ApplicationAsset permissions for the specified user.
        /// Refresh resets the cache, causing it to be repopulated from pulse.
        /// </summary>
        /// <returns></returns>
        private List<UserPermission> GetUserPermissions(bool refresh)
        {
            if (refresh)
            {
                lock (permissionsLock)
                {
                    _userPermissions.Clear();
                    // Expired as well, so the next read fetches the permissions anew.
                    permissionsExpire = DateTime.MinValue;
                }
            }
            
            return GetUserPermissions();
        }

        /// <summary>
        /// Gets the ApplicationAsset permissions for the specified user.
        /// Use caution with this method as it can be several milliseconds to call pulse.
        /// The results are cached for 60 seconds to offset this.
        /// </summary>
        /// <returns></returns>
        private List<UserPermission> GetUserPermissions()
        {
            // With no application id (still -1 after a reset) or no signed-in user, the cache is
            // emptied and every authorization check returns false.
            if (this._applicationId < 0 || this._currentUser == null)
            {
                lock (permissionsLock)
                {
                    _userPermissions.Clear();
                }
            }
            else if(this._userPermissions == null || permissionsExpire < DateTime.Now)
            {
                lock (permissionsLock)
                {
                    _userPermissions.Clear();
                    try
                    {
                        IPulseRemotingService service = GetPulseService();
                        var assets = service.GetApplicationAssets(this._currentUser.Id, this._applicationId);
                        foreach (ApplicationAsset assetPermission in assets)
                        {
                            _userPermissions.Add(new UserPermission(assetPermission.AppId, assetPermission.PulseId, assetPermission.AppAssetId, assetPermission.Rights));
                        }
                        // The expiry moves forward only after a successful fetch. If the remote
                        // call throws, the list stays cleared and the next call tries again
                        // instead of waiting 60 seconds. For example, a fetch at 10:00:00 serves
                        // cached results until 10:01:00.
                        permissionsExpire = DateTime.Now.AddSeconds(permissionsCacheSeconds);
                    }
                    catch (Exception e)
                    {
                        // Failures are logged and swallowed, so a server error shows up as "no
                        // permissions" rather than as an exception.
                        Log.Error("Error getting user application security.", e);
                    }
                }
            }
            // The caller gets the live cached list, not a copy.
            return _userPermissions;
        }

        /// <summary>
        /// Called whenever the authentication state of the user changes. Happens on a successfull login. Also happens on logout.
        /// </summary>
        /// <param name="e">AuthenticationChangedEventArgs containing the principal that changed</param>
        internal void OnAuthenticationChanged(AuthenticationChangedEventArgs e)
        {
            // GetUserPermissions(true) clears and returns the same list instance that
            // _userPermissions already holds, so this assignment keeps the field pointing at the
            // shared cache. It runs before the directory reload and the broadcast, so handlers of
            // AuthenticationChanged see permissions that belong to the new user, or to no user.
            _userPermissions = GetUserPermissions(true);
            _directory = Melretro.Newsfeed.Plugins.Objects.Directory.Directory.GetDirectory();

            // broadcast that the authentication has changed.
            if (AuthenticationChanged != null)
            {
                AuthenticationChanged(this, e);
            }
        }

        /// <summary>
        /// Sends an invitation to Pulse.
        /// </summary>
        /// <param name="emailAddresses">The recipients of the invitation.</param>
        /// <param name="optionalMessage">The optional message to send.</param>
        public void SendPulseInvitation(ICollection<string> emailAddresses, string optionalMessage)
        {
	        // Invitations require a signed-in user. This is checked before any connection is
	        // attempted.
	        if (this.CurrentUser == null)
            {
                throw new ApplicationException("The current Newsfeed user is invalid."); 
            }

            IPulseRemotingService service = GetPulseService();
            service.AddInvitation(CurrentUser.Id, emailAddresses, optionalMessage);
        }

        #endregion

        #region Plugin Management

        /// <summary>
        /// Gets or sets a collection of application setup information for all registered applications.
        /// </summary>
        public ApplicationSetupInfo ApplicationSetupInfo
        {
            get { return _applicationSetupInfo; }
            set { _applicationSetupInfo = value; }
        }

        /// <summary>
        /// Only stored values are set here. No events are raised and the permission cache is not
        /// refreshed.
        /// </summary>
        public void SetApplicationInfo(int applicationId, string applicationUsername, bool isAppSecurityEnabled, bool isUserSQLdmAdmin, bool isUserSQLdmSysAdmin)
        {
            _applicationId = applicationId;
            _applicationUsername = applicationUsername;
            _isAppSecurityEnabled = isAppSecurityEnabled;
            _isUserSQLdmSysAdmin = isUserSQLdmSysAdmin;
            _isUserSQLdmAdmin = isUserSQLdmAdmin;
        }

        /// <summary>
        /// Changing the application id does not clear cached permissions; they stay until the cache
        /// expires or the authentication changes.
        /// </summary>
        public void SetApplicationId(int applicationId)
        {
            _applicationId = applicationId;
        }

        public void SetApplicationUsername(string username)
        {
            _applicationUsername = username;
        }

        public void SetPulseAccountName(string accountName)
        {
            _pulseAccountName = accountName;
        }

        /// <summary>
        /// Gets the application id specified by the parent application to be used for authentication purposes.
        /// </summary>
        public int ApplicationId
        {
            get { return _applicationId; }
        }

        /// <summary>
        /// Gets the application username specified by the parent application to be used for authentication purposes.
        /// </summary>
        public string ApplicationUsername
        {
            get { return _applicationUsername; }
        }

        /// <summary>
        /// Gets the pulse account name for using for authentication purposes.
        /// </summary>
        public string PulseAccountName
        {
            get { return _pulseAccountName; }
        }

        /// <summary>
        /// True if this instance is associated with a valid registered application.
        /// </summary>
        public bool ApplicationKnown
        {
            get { return _applicationSetupInfo != null; }
        }

        /// <summary>
        /// True if the application has requested to be notified that its association has changed via a delegate.
        /// </summary>
        public bool ApplicationWillConfigure
        {
            get
            {
                // This is false when no setup info is registered, even if a handler would
                // otherwise exist.
                return (ApplicationKnown && (_applicationSetupInfo.ConfigurePulseHandler != null));
            }
        }

        /// <summary>
        /// True if the application provides a configuration control to be used for managing the Pulse connection import.
        /// </summary>
        public bool AppProvidesConfigurationView
        {
            get
            {
                return (ApplicationKnown && (_applicationSetupInfo.ConfigurationControl != null));
            }
        }

        /// <summary>
        /// True if the application provides a configurnotification control to be used for managing the Pulse periodic notification.
        /// </summary>
        public bool AppProvidesNotificationView
        {
            get
            {
                return (ApplicationKnown && (_applicationSetupInfo.NotificationControl != null));
            }
        }

        #endregion

        #region Directory Listings

        /// <summary>
        /// Returns the list of Assets registered with Newsfeed
        /// </summary>
        /// <returns>The list of assets registered with Newsfeed</returns>
        public ICollection<Asset> GetAssets()
        {
            bool hasMorePages;
            try
            {
                IPulseRemotingService service = GetPulseService();
                // CurrentUser must be set. A null user throws inside the try block and the method
                // returns null, the same result as a server failure.
                List<IDirectoryObject> dirObjects = service.GetDirectory<DefaultDirectoryObjectFactory>(CurrentUser.Id, DirectoryType.Assets, null, null, null, out hasMorePages);
                List<Asset> assets = new List<Asset>();
                foreach (IDirectoryObject directoryObject in dirObjects)
                {
                    if (directoryObject is Asset)
                    {
                        // Directory entries that are not assets are skipped silently.
                        assets.Add(directoryObject as Asset);
                    }
                }
                return assets;
            }
            catch (Exception ex)
            {
                Log.Error("Failed to retrieve servers from the Newsfeed service.", ex);
                return null;
            }
        }
        public void FollowObjects(ICollection<int> objectsToFollow)
        {
            IPulseRemotingService service = GetPulseService();
            // All ids are sent in one call. The cached followings are refreshed only if that call
            // succeeds.
            service.AddFollowing<Follower>(CurrentUser.Id, objectsToFollow);
            // Default is the only instance, because the constructor is private, so this refreshes
            // this model's own directory.
            PulseModel.Default.Directory.RefreshFollowings();
        }

        public void UnfollowObjects(ICollection<int> objectsToUnfollow)
        {
            IPulseRemotingService service = GetPulseService();
            // There is one remote call per id. If one fails, the earlier ones stay deleted, the
            // exception propagates, and the followings cache is not refreshed.
            foreach (int id in objectsToUnfollow)
                service.DeleteFollowing<Follower>(CurrentUser.Id, id);
            PulseModel.Default.Directory.RefreshFollowings();
        }

        public ICollection<User> GetUsers()
        {
            return GetUsers(null);
        }

        public ICollection<User> GetUsers(FollowFilter? filter)
        {
            bool hasMorePages;
            int totalCount = 0;
            try
            {
                IPulseRemotingService service = GetPulseService();
                // A null filter returns users regardless of follow state. The total count and the
                // paging flag are ignored, so only the first page the server returns is collected.
                List<IDirectoryObject> dirObjects = service.GetDirectory<DefaultDirectoryObjectFactory>(CurrentUser.Id, DirectoryType.Users, filter, null, null, null, out hasMorePages, out totalCount);
                List<User> users = new List<User>();
                foreach (IDirectoryObject directoryObject in dirObjects)
                {
                    if (directoryObject is User)
                    {
                        users.Add(directoryObject as User);
                    }
                }
                return users;
            }
            catch (Exception ex)
            {
                Log.Error("Failed to retrieve users from the Newsfeed service.", ex);
                return null;
            }
        }

        #endregion

        #region Images

        public Image GetCurrentUserImage()
        {
            // With no signed-in user, null is returned without contacting the server.
            if (CurrentUser == null)
                return null;
            try
            {
                bool notUsed = true;  // this is out by reference and not defined as out next to the argument go figure
                IPulseRemotingService service = GetPulseService();
                // Any failure, including missing image data, is logged and reported as null.
                return GetImageFromBytes(service.GetImage(CurrentUser.Id, ref notUsed).Data);
            }
            catch (Exception ex)
            {
                Log.Error("Failed to retrieve current user image from the Newsfeed service.", ex);
                return null;
            }
        }

        public Image GetDefaultUserImage()
        {
            try
            {
                IPulseRemotingService service = GetPulseService();
                return GetImageFromBytes(service.GetDefaultImage(DirectoryObjectType.User).Data);
            }
            catch (Exception ex)
            {
                Log.Error("Failed to retrieve default user image from the Newsfeed service.", ex);
                return null;
            }
        }

        public Image GetImageById(int imageId)
        {
            try
            {
                bool notUsed = true;  // this is out by reference and not defined as out next to the argument go figure
                IPulseRemotingService service = GetPulseService();
                return GetImageFromBytes(service.GetImageId(imageId, ref notUsed).Data);
            }
            catch (Exception ex)
            {
                Log.Error(String.Format("GetImageById failed to retrieve image {0} from the Newsfeed service.", imageId), ex);
                return null;
            }
        }

        private static Image GetImageFromBytes(byte[] bytes)
        {
            Image image = null;
            // Null or empty data gives a null image and not an exception.
            if (bytes != null && bytes.Length > 0)
            {
                // The image reads from its stream for as long as it lives, so the stream starts at
                // the data's beginning and is not disposed.
                image = Image.FromStream(new System.IO.MemoryStream(bytes));
            }
            return image;
        }

        public static byte[] GetBytesFromImage(Image image, System.Drawing.Imaging.ImageFormat format)
        {
            // A null image gives null bytes.
            byte[] bytes = null;
            if (image != null)
            {
                using (var ms = new System.IO.MemoryStream())
                {
                    image.Save(ms, format);
                    bytes = ms.ToArray();
                }
            }
            return bytes;
        }

        public static Bitmap ResizeImage(Image image, int width, int height)
        {
            // The caller owns the returned bitmap and must dispose it.
            var modifiedImage = new Bitmap(width, height);
            using (var graphics = Graphics.FromImage(modifiedImage))
            {
                graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                // The whole source is drawn into the target size, so it is stretched or squeezed
                // to fit exactly.
                graphics.DrawImage(image, 0, 0, modifiedImage.Width, modifiedImage.Height);
            }
            return modifiedImage;
        }
        #endregion

        #region DirectoryUtilities
        #region Properties
        public Melretro.Newsfeed.Plugins.Objects.Directory.Directory Directory
        {
            get
            {
                // The directory is loaded lazily on first access, and again after anything has
                // left the field null.
                if (_directory == null)
                    LoadDirectory();
                return _directory;
            }
        }
        #endregion

        public void LoadDirectory()
        {
            _directory = Melretro.Newsfeed.Plugins.Objects.Directory.Directory.GetDirectory();
        }
        #endregion

        #region ActivityUtility
        /// <summary>
        /// This only relays the event. Callers decide when an asset has changed.
        /// </summary>
        internal void OnAssetChanged(AssetChangedEventArgs e)
        {
            if (AssetChanged != null)
                AssetChanged(this, e);
        }

        internal void OnActivityChanged(ActivityChangedEventArgs e)
        {
            if (ActivityChanged != null)
                ActivityChanged(this, e);
        }
        #endregion
    }
}
