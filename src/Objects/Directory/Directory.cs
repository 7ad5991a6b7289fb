using System;
using System.Collections.Generic;
using Melretro.Newsfeed.Shared.DataModel;

namespace Melretro.Newsfeed.Plugins.Objects.Directory
{
	/// <summary>
	/// The signed-in user's view of the Newsfeed directory: the objects looked up so far and the
	/// ones the user follows. PulseModel builds a new one whenever the connection, the signed-in
	/// user or that user's properties change. It is read from the UI thread, from background
	/// workers and from the feed's listener thread, so the shared state is kept under a lock; no
	/// service call is made while the lock is held.
	/// </summary>
	internal class Directory
	{
		static TracerX.Logger Log = TracerX.Logger.GetLogger("Directory");

		internal enum ObjectType
		{
			User,
			Server,
			Application
		}

		object _lock = new object();
		/// <summary>
		/// The user the directory belongs to; null for the empty directory, which makes no service
		/// calls and answers every lookup with null.
		/// </summary>
		User _user;
		Dictionary<int, DirectoryObject> _objects = new Dictionary<int, DirectoryObject>();
		HashSet<int> _followedIds = new HashSet<int>();
		ServerList _followedServers = new ServerList();
		DirectoryObjectList _followedUsers = new DirectoryObjectList();
		DirectoryObjectList _followedApplications = new DirectoryObjectList();

		private Directory(User user)
		{
			_user = user;
		}

		/// <summary>
		/// Builds the directory for the model's current state, with the followings already loaded.
		/// Never null: without a model (during PulseModel's own static initialization, when Default
		/// is still null), without connection information or without a signed-in user the
		/// directory is empty.
		/// </summary>
		public static Directory GetDirectory()
		{
			PulseModel model = PulseModel.Default;
			if (model == null || !model.PulsePlatformConnectionInfoExists || model.CurrentUser == null)
				return new Directory(null);

			Directory directory = new Directory(model.CurrentUser);
			directory.RefreshFollowings();
			return directory;
		}

		public ServerList FollowedServers { get { lock (_lock) { return _followedServers; } } }
		public DirectoryObjectList FollowedUsers { get { lock (_lock) { return _followedUsers; } } }
		public DirectoryObjectList FollowedApplications { get { lock (_lock) { return _followedApplications; } } }

		/// <summary>
		/// Reloads what the user follows from the service and marks the objects held here. When
		/// the service cannot be reached the failure is logged and the old followings are kept.
		/// </summary>
		public void RefreshFollowings()
		{
			if (_user == null)
				return;

			List<Following> followings;
			try
			{
				followings = PulseModel.Default.GetPulseService().GetFollowings<Following>(_user.Id);
			}
			catch (Exception ex)
			{
				Log.Error(String.Format("Error getting the followings of user {0}.", _user.Id), ex);
				return;
			}

			HashSet<int> followedIds = new HashSet<int>();
			foreach (Following following in followings)
				followedIds.Add(following.ObjectId);

			ServerList servers = new ServerList();
			DirectoryObjectList users = new DirectoryObjectList();
			DirectoryObjectList applications = new DirectoryObjectList();
			foreach (int id in followedIds)
			{
				// An object that can no longer be loaded (deleted, or a service failure) is left out.
				DirectoryObject obj = GetObject(id);
				if (obj == null)
					continue;
				if (obj.ObjectType == ObjectType.Server)
					servers.Add(obj);
				else if (obj.ObjectType == ObjectType.User)
					users.Add(obj);
				else
					applications.Add(obj);
			}

			// The ids, the flags and the lists change together, so a refresh running at the same
			// time on another thread cannot leave them describing different followings.
			lock (_lock)
			{
				_followedIds = followedIds;
				foreach (DirectoryObject obj in _objects.Values)
					obj.Followed = _followedIds.Contains(obj.Id);
				_followedServers = servers;
				_followedUsers = users;
				_followedApplications = applications;
			}
		}

		/// <summary>
		/// The object with the given id, or null when it is unknown. Objects already looked up are
		/// answered from the directory unless the details are asked for, which always reloads.
		/// </summary>
		public DirectoryObject GetObject(int id, bool includeDetailProperties = false)
		{
			if (!includeDetailProperties)
			{
				DirectoryObject cached = getCached(id);
				if (cached != null)
					return cached;
			}
			if (_user == null)
				return null;

			if (!includeDetailProperties)
				return store(PulseModel.Default.GetPulseObject(id));
			try
			{
				return store(PulseModel.Default.GetPulseService().GetDirectoryObject(id, true));
			}
			catch (Exception ex)
			{
				Log.Error(String.Format("Error getting the details of object {0}.", id), ex);
				return null;
			}
		}

		/// <summary>
		/// Asks the service for the object (of any type) with this profile name; null when the name
		/// is free.
		/// </summary>
		public DirectoryObject GetObjectByShortName(string shortName)
		{
			if (_user == null)
				return null;
			try
			{
				return store(PulseModel.Default.GetPulseService().GetDirectoryObject(true, shortName));
			}
			catch (Exception ex)
			{
				Log.Error(String.Format("Error getting the object with profile name {0}.", shortName), ex);
				return null;
			}
		}

		/// <summary>
		/// The user whose account name (the e-mail address) is given; null when there is none.
		/// </summary>
		public PulseUser GetUserByName(string name)
		{
			if (_user == null)
				return null;
			return store(PulseModel.Default.GetPulseUser(name)) as PulseUser;
		}

		/// <summary>
		/// Refresh reloads the user even when it is held already. Reloading the signed-in user also
		/// updates the model's CurrentUser.
		/// </summary>
		public PulseUser GetUser(int id, bool refresh = false)
		{
			PulseUser cached = refresh ? null : getCached(id) as PulseUser;
			if (cached != null || _user == null)
				return cached;
			return store(PulseModel.Default.GetPulseUser(id)) as PulseUser;
		}

		public PulseApplication GetApplication(int id, bool refresh)
		{
			PulseApplication cached = refresh ? null : getCached(id) as PulseApplication;
			if (cached != null || _user == null)
				return cached;
			return store(PulseModel.Default.GetPulseApplication(id)) as PulseApplication;
		}

		public PulseServer GetServer(int id, bool refresh = false)
		{
			PulseServer cached = refresh ? null : getCached(id) as PulseServer;
			if (cached != null || _user == null)
				return cached;
			return store(PulseModel.Default.GetPulseAsset(id)) as PulseServer;
		}

		/// <summary>
		/// Searches all registered servers by exact name, read from the service on every call, so a
		/// server registered, renamed or removed since the last call is answered as it is now.
		/// </summary>
		public PulseServer GetServerByName(string name)
		{
			if (_user == null)
				return null;

			ICollection<Asset> assets = PulseModel.Default.GetAssets();
			if (assets == null)
				return null;
			foreach (Asset asset in assets)
			{
				if (asset.Name == name)
					return getCached(asset.Id) as PulseServer ?? store(asset) as PulseServer;
			}
			return null;
		}

		DirectoryObject getCached(int id)
		{
			lock (_lock)
			{
				DirectoryObject obj;
				_objects.TryGetValue(id, out obj);
				return obj;
			}
		}

		/// <summary>
		/// Wraps the service object in its typed class and keeps it, replacing an older copy. Null
		/// (unknown, or a failed call) stays null.
		/// </summary>
		DirectoryObject store(IDirectoryObject baseObject)
		{
			DirectoryObject obj = null;
			// The constructors fetch the image, so this is done outside the lock.
			if (baseObject is User)
				obj = new PulseUser((User)baseObject);
			else if (baseObject is Asset)
				obj = new PulseServer((Asset)baseObject);
			else if (baseObject is Shared.DataModel.Application)
				obj = new PulseApplication((Shared.DataModel.Application)baseObject);
			if (obj == null)
				return null;

			lock (_lock)
			{
				obj.Followed = _followedIds.Contains(obj.Id);
				_objects[obj.Id] = obj;
			}
			return obj;
		}
	}
}
