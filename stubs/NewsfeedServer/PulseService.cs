// The news-feed server stand-in (the server behind IPulseRemotingService), written from the plug-in's callers.
// Every member of IPulseRemotingService, done on the state the server keeps in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;
using Melretro.Newsfeed.Shared.DataModel;
using Melretro.Newsfeed.Shared.Interface;
using Melretro.Newsfeed.Shared.Security;

namespace Melretro.Newsfeed.Server
{
    /// <summary>
    /// Answers the interface's calls from one ServerState held in memory. The members that read or
    /// change its collections do so inside a lock on its Sync object, either through the Locked
    /// helpers or a direct lock, so only one call at a time works on users, follows, favourites,
    /// bookmarks, entries and notifications. Writes that concern other users, such as new accounts,
    /// follows, posts, comments and likes, call ServerState.Notify under that same lock. Most feed
    /// calls pick entries with News or VisiblePosts, sort them with Order and cut them with Page.
    /// This class imitates the news-feed server, so its checks and results show what this in-memory
    /// version does, not how the real server behaves.
    /// </summary>
    public sealed class PulseService : MarshalByRefObject, IPulseRemotingService
    {
        private readonly ServerState _state;

        internal PulseService(ServerState state)
        {
            _state = state;
        }

        /// <summary>The one published instance lives as long as the server does.</summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        private T Locked<T>(Func<ServerState, T> action)
        {
            lock (_state.Sync)
                return action(_state);
        }

        private void Locked(Action<ServerState> action)
        {
            lock (_state.Sync)
                action(_state);
        }

        #region Server

        public string GetVersion()
        {
            return typeof(PulseService).Assembly.GetName().Version.ToString();
        }

        public T GetPulseAdminInfo<T>()
        {
            return (T)(object)new AdminInfo();
        }

        public string GetServicePublicKey()
        {
            return _state.PublicKey;
        }

        public bool IsSmtpConfigured
        {
            get { return _state.Settings.Smtp; }
        }

        #endregion

        #region Accounts

        public User ApplicationAddUser(int applicationId, User user, string applicationUsername)
        {
            return Locked(s =>
            {
                s.CheckApplication(applicationId, applicationUsername);
                if (user == null)
                    throw new ArgumentNullException("user");
                s.CheckEmail(user.Name, -1);
                s.CheckShortName(user.ShortName, -1);
                var added = new User
                {
                    Id = s.NewObjectId(), Name = user.Name.Trim(), ShortName = user.ShortName.Trim(), FirstName = user.FirstName, LastName = user.LastName,
                    Title = user.Title, WorkPhone = user.WorkPhone, MobilePhone = user.MobilePhone
                };
                added.Alias = string.IsNullOrEmpty(user.Alias) ? added.FullName : user.Alias;
                s.Objects[added.Id] = added;
                s.LinkedUsers.Add(added.Id);
                // A new account has e-mail notifications on, for everything.
                var config = new NotificationConfig { UserId = added.Id };
                foreach (var property in typeof(NotificationConfig).GetProperties().Where(p => p.PropertyType == typeof(bool)))
                    property.SetValue(config, true);
                s.Configs[added.Id] = config;
                // Whoever invited this address and the new account follow each other.
                List<int> follows = ServerState.ListOf(s.Follows, added.Id);
                foreach (Invitation invitation in s.Invitations.Where(i => string.Equals(i.Email, added.Name, StringComparison.OrdinalIgnoreCase)))
                {
                    s.Notify(invitation.FromUserId, NotificationActivity.AcceptInvite, added.Id, added.Id);
                    if (follows.Contains(invitation.FromUserId))
                        continue;
                    follows.Add(invitation.FromUserId);
                    ServerState.ListOf(s.Follows, invitation.FromUserId).Add(added.Id);
                }
                return ServerState.Copy(added);
            });
        }

        public List<T> GetUsers<T>(int applicationId, string applicationUsername)
        {
            return Locked(s =>
            {
                s.CheckApplication(applicationId, applicationUsername);
                return s.Users.Where(u => s.LinkedUsers.Contains(u.Id)).Select(u => (T)(object)ServerState.Copy(u)).ToList();
            });
        }

        public T GetUser<T>(int id)
        {
            return Locked(s => (T)(object)ServerState.Copy(s.FindUser(id)));
        }

        public T GetUser<T>(string pulseAccountName)
        {
            return Locked(s => (T)(object)ServerState.Copy(
                s.Users.FirstOrDefault(u => string.Equals(u.Name, pulseAccountName, StringComparison.OrdinalIgnoreCase))
                ?? s.Users.FirstOrDefault(u => string.Equals(u.ShortName, pulseAccountName, StringComparison.OrdinalIgnoreCase))));
        }

        public void UpdateUser(User user)
        {
            UpdateUser(user, ImageType.Png, null, null);
        }

        public void UpdateUser(User user, ImageType imageType, byte[] originalImage, byte[] scaledImage)
        {
            if (user == null)
                throw new ArgumentNullException("user");
            Locked(s => Update(s, user.Id, user, imageType, originalImage, scaledImage));
        }

        public void UpdateObject(int userId, IDirectoryObject directoryObject)
        {
            UpdateObject(userId, directoryObject, ImageType.Png, null, null);
        }

        public void UpdateObject(int userId, IDirectoryObject directoryObject, ImageType imageType, byte[] originalImage, byte[] scaledImage)
        {
            if (directoryObject == null)
                throw new ArgumentNullException("directoryObject");
            Locked(s =>
            {
                s.RequireUser(userId);
                DirectoryObjectBase stored = s.RequireObject(directoryObject.Id);
                if (stored is User && userId != stored.Id)
                    throw new UnauthorizedAccessException("Only users themselves can change their profile.");
                ApplicationAsset rights;
                if (stored is Asset && (!s.AssetRights.TryGetValue(stored.Id, out rights) || rights.Rights == Permission.None))
                    throw new UnauthorizedAccessException(string.Format("The application may not change server {0}.", stored.Name));
                Update(s, userId, directoryObject, imageType, originalImage, scaledImage);
            });
        }

        /// <summary>Stores the profile fields that were given (null leaves a field as it is) and the picture, and tells the followers.</summary>
        private static void Update(ServerState s, int actorId, IDirectoryObject changed, ImageType imageType, byte[] originalImage, byte[] scaledImage)
        {
            DirectoryObjectBase stored = s.RequireObject(changed.Id);
            if (ServerState.TypeOf(stored) != ServerState.TypeOf(changed))
                throw new ArgumentException(string.Format("Object {0} is not a {1}.", changed.Id, ServerState.TypeOf(changed)));
            if (changed.ShortName != null)
                s.CheckShortName(changed.ShortName.Trim(), stored.Id);
            User user = stored as User, newUser = changed as User;
            if (user != null && newUser.Name != null)
                s.CheckEmail(newUser.Name, user.Id);
            if (!(stored is User) && changed.OwnerId != null && s.FindUser(changed.OwnerId.Value) == null)
                throw new ArgumentException(string.Format("The owner {0} is not a user.", changed.OwnerId));

            if (changed.ShortName != null)
                stored.ShortName = changed.ShortName.Trim();
            if (!string.IsNullOrEmpty(changed.Alias))
                stored.Alias = changed.Alias;
            if (user != null)
            {
                user.Name = newUser.Name == null ? user.Name : newUser.Name.Trim();
                user.FirstName = newUser.FirstName ?? user.FirstName;
                user.LastName = newUser.LastName ?? user.LastName;
                user.Title = newUser.Title ?? user.Title;
                user.WorkPhone = newUser.WorkPhone ?? user.WorkPhone;
                user.MobilePhone = newUser.MobilePhone ?? user.MobilePhone;
            }
            else
            {
                stored.OwnerId = changed.OwnerId;
            }
            if (originalImage != null)
                stored.ImageId = s.StoreImage(originalImage, scaledImage, imageType);
            NotifyFollowers(s, actorId, stored.Id);
        }

        private static void NotifyFollowers(ServerState s, int actorId, int objectId)
        {
            foreach (var follows in s.Follows.Where(f => f.Value.Contains(objectId)).ToList())
                s.Notify(follows.Key, NotificationActivity.ProfileUpdated, actorId, objectId);
        }

        public IPrincipal AuthenticateUser(int applicationId, string applicationUsername, string pulseAccountName)
        {
            return Locked(s =>
            {
                s.CheckApplication(applicationId, applicationUsername);
                User user = s.Users.FirstOrDefault(u => s.LinkedUsers.Contains(u.Id) && string.Equals(u.Name, pulseAccountName, StringComparison.OrdinalIgnoreCase));
                if (user == null)
                    throw new UnauthorizedAccessException(string.Format("'{0}' has no account linked to application {1}.", pulseAccountName, applicationId));
                return (IPrincipal)new SQLdmPrincipal(new SQLdmIdentity { Name = user.Name, AuthenticationType = "Newsfeed", IsAuthenticated = true });
            });
        }

        public IPrincipal AuthenticateUser(int applicationId, string applicationUsername, string pulseAccountName, SQLdmPrincipal principal)
        {
            if (principal == null || principal.Identity == null || !principal.Identity.IsAuthenticated)
                throw new UnauthorizedAccessException("The calling process did not vouch for the user with an authenticated identity.");
            return AuthenticateUser(applicationId, applicationUsername, pulseAccountName);
        }

        public List<ApplicationAsset> GetApplicationAssets(int userId, int applicationId)
        {
            return Locked(s =>
            {
                if (applicationId != s.Settings.ApplicationId)
                    throw new ArgumentException(string.Format("There is no application with id {0}.", applicationId));
                s.RequireUser(userId);
                return s.LinkedUsers.Contains(userId) ? s.AssetRights.Values.Select(ServerState.Copy).ToList() : new List<ApplicationAsset>();
            });
        }

        public NotificationConfig GetUserNotificationConfig(int userId)
        {
            return Locked(s =>
            {
                s.RequireUser(userId);
                return ServerState.Copy(s.Configs[userId]);
            });
        }

        public void SetUserNotificationConfig(int userId, NotificationConfig config)
        {
            if (config == null)
                throw new ArgumentNullException("config");
            Locked(s =>
            {
                s.RequireUser(userId);
                NotificationConfig stored = ServerState.Copy(config);
                stored.UserId = userId;
                stored.IgnoredAssets = stored.IgnoredAssets ?? new List<int>();
                s.Configs[userId] = stored;
            });
        }

        public void AddInvitation(int userId, ICollection<string> emailAddresses, string message)
        {
            if (emailAddresses == null || emailAddresses.Count == 0)
                throw new ArgumentException("An invitation needs at least one e-mail address.");
            Locked(s =>
            {
                s.RequireUser(userId);
                foreach (string address in emailAddresses)
                    if (!Melretro.Newsfeed.Shared.Helpers.SmtpAddressHelper.IsMailAddressValid(address, true))
                        throw new ArgumentException(string.Format("'{0}' is not a valid e-mail address.", address));
                foreach (string address in emailAddresses)
                    s.Invitations.Add(new Invitation { FromUserId = userId, Email = address.Trim(), Message = message, Utc = s.Now() });
            });
        }

        #endregion

        #region Directory

        public IDirectoryObject GetDirectoryObject(int id, bool includeDetails)
        {
            return Locked(s => ServerState.Copy(s.Find(id)));
        }

        public IDirectoryObject GetDirectoryObject(bool includeDetails, string profileName)
        {
            return Locked(s => ServerState.Copy(
                s.Objects.Values.FirstOrDefault(o => string.Equals(o.ShortName, profileName, StringComparison.OrdinalIgnoreCase))
                ?? s.Objects.Values.FirstOrDefault(o => string.Equals(o.Name, profileName, StringComparison.OrdinalIgnoreCase))));
        }

        public IDirectoryObject[] GetDirectoryObject(int[] ids, bool includeDetails)
        {
            return Locked(s => (ids ?? new int[0]).Select(s.Find).Where(o => o != null).Select(ServerState.Copy).ToArray<IDirectoryObject>());
        }

        public IDirectoryObjectEx GetDirectoryObjectEx(int userId, bool includeDetails)
        {
            return Locked(s =>
            {
                s.RequireUser(userId);
                return new UserEx
                {
                    Favorites = ServerState.ListOf(s.Favorites, userId).Select(id => s.MakeFavorite<Favorite>(userId, id)).ToArray(),
                    BookmarkCount = ServerState.ListOf(s.Bookmarks, userId).Count(id => s.FindLive(id) != null),
                    NotificationCount = s.Notifications(userId, TimeSpan.Zero, DateTime.UtcNow.Date.AddDays(1), TimeSpan.FromDays(7)).Sum(g => g.SummaryList.Count)
                };
            });
        }

        public T GetApplication<T>(int id)
        {
            return Locked(s => (T)(object)ServerState.Copy(s.Find(id) as Application));
        }

        public List<IDirectoryObject> GetDirectory<T>(int? userId, DirectoryType? type, string filter, int? page, int? pageSize, out bool hasMorePages)
        {
            int totalPages;
            return GetDirectory<T>(userId, type, (FollowFilter?)null, filter, page, pageSize, out hasMorePages, out totalPages);
        }

        public List<IDirectoryObject> GetDirectory<T>(int? userId, DirectoryType? type, FollowFilter? follow, string filter, int? page, int? pageSize, out bool hasMorePages, out int totalPages)
        {
            lock (_state.Sync)
            {
                List<int> follows = userId == null ? null : ServerState.ListOf(_state.Follows, userId.Value);
                Func<int, bool> keep = id => follows == null || follow == null || follow == FollowFilter.None || follows.Contains(id) == (follow == FollowFilter.Following);
                return Directory(type, keep, filter, page, pageSize, out hasMorePages, out totalPages);
            }
        }

        public List<IDirectoryObject> GetDirectory<T>(int? userId, DirectoryType? type, FavoriteFilter favorite, string filter, int page, int pageSize, ref bool hasMorePages, ref int totalPages)
        {
            lock (_state.Sync)
            {
                List<int> favorites = userId == null ? null : ServerState.ListOf(_state.Favorites, userId.Value);
                Func<int, bool> keep = id => favorites == null || favorite == FavoriteFilter.None || favorites.Contains(id) == (favorite == FavoriteFilter.Favorite);
                return Directory(type, keep, filter, page, pageSize, out hasMorePages, out totalPages);
            }
        }

        /// <summary>
        /// Matching entries by alias; page is 1-based. totalPages is the number of pages (1 when unpaged and
        /// something matched), the way the plug-in reads it.
        /// </summary>
        private List<IDirectoryObject> Directory(DirectoryType? type, Func<int, bool> keep, string filter, int? page, int? pageSize, out bool hasMorePages, out int totalPages)
        {
            List<DirectoryObjectBase> matches = _state.Objects.Values
                .Where(o => !o.IsDeleted && ServerState.IsOfType(o, type) && keep(o.Id))
                .Where(o => string.IsNullOrEmpty(filter) || new[] { o.Name, o.Alias, o.ShortName }.Any(t => t != null && t.IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0))
                .OrderBy(o => o.Alias ?? o.Name, StringComparer.OrdinalIgnoreCase).ToList();
            int total = matches.Count;
            if (page.HasValue && pageSize.HasValue && pageSize.Value > 0)
            {
                int current = Math.Max(page.Value, 1);
                matches = matches.Skip((current - 1) * pageSize.Value).Take(pageSize.Value).ToList();
                hasMorePages = current * pageSize.Value < total;
                totalPages = (total + pageSize.Value - 1) / pageSize.Value;
            }
            else
            {
                hasMorePages = false;
                totalPages = total > 0 ? 1 : 0;
            }
            return matches.Select(ServerState.Copy).Cast<IDirectoryObject>().ToList();
        }

        #endregion

        #region Follows and favourites

        public void AddFollowing<T>(int userId, ICollection<int> objectIds)
        {
            if (objectIds == null)
                throw new ArgumentNullException("objectIds");
            Locked(s =>
            {
                s.RequireUser(userId);
                foreach (int id in objectIds)
                    s.RequireObject(id);
                foreach (int id in objectIds)
                {
                    if (id == userId)
                        throw new ArgumentException("Users cannot follow themselves.");
                    List<int> follows = ServerState.ListOf(s.Follows, userId);
                    if (follows.Contains(id))
                        continue;
                    follows.Add(id);
                    s.Notify(s.OwnerOf(id), s.Find(id) is User ? NotificationActivity.Follower : NotificationActivity.ObjectFollower, userId, id);
                }
            });
        }

        public void AddFollowing<T>(int userId, int objectId)
        {
            AddFollowing<T>(userId, new[] { objectId });
        }

        public void DeleteFollowing<T>(int userId, int objectId)
        {
            Locked(s =>
            {
                s.RequireUser(userId);
                s.RequireObject(objectId);
                ServerState.ListOf(s.Follows, userId).Remove(objectId);
            });
        }

        public List<T> GetFollowings<T>(int userId)
        {
            return Locked(s =>
            {
                s.RequireUser(userId);
                return ServerState.ListOf(s.Follows, userId).Select(id => (T)(object)s.MakeFavorite<Following>(userId, id)).ToList();
            });
        }

        public List<T> GetFollowers<T>(int objectId)
        {
            return Locked(s =>
            {
                s.RequireObject(objectId);
                return s.Follows.Where(f => f.Value.Contains(objectId)).OrderBy(f => f.Key).Select(f => (T)(object)new Follower
                {
                    UserId = f.Key, UserImageId = s.Find(f.Key).ImageId, UserAlias = s.DisplayName(f.Key), UserName = s.Find(f.Key).Name, ObjectId = objectId
                }).ToList();
            });
        }

        public void AddFavorite<T>(int userId, int objectId)
        {
            Locked(s =>
            {
                s.RequireUser(userId);
                s.RequireObject(objectId);
                List<int> favorites = ServerState.ListOf(s.Favorites, userId);
                if (favorites.Contains(objectId))
                    return;
                favorites.Add(objectId);
                if (s.Find(objectId) is User)
                    s.Notify(objectId, NotificationActivity.ProfileAddedFavorite, userId, objectId);
            });
        }

        public void DeleteFavorite(int userId, int objectId)
        {
            Locked(s =>
            {
                s.RequireUser(userId);
                s.RequireObject(objectId);
                if (ServerState.ListOf(s.Favorites, userId).Remove(objectId) && s.Find(objectId) is User)
                    s.Notify(objectId, NotificationActivity.ProfileRemovedFavorite, userId, objectId);
            });
        }

        public List<T> GetFavorites<T>(int userId)
        {
            return Locked(s =>
            {
                s.RequireUser(userId);
                return ServerState.ListOf(s.Favorites, userId).Select(id => (T)(object)s.MakeFavorite<Favorite>(userId, id)).ToList();
            });
        }

        #endregion

        #region Images

        public ImageData GetImage(int objectId, ref bool isDefault)
        {
            lock (_state.Sync)
            {
                DirectoryObjectBase obj = _state.Find(objectId);
                if (obj == null)
                    return null;
                bool noImage = false;
                ImageData image = GetImageId(obj.ImageId, ref noImage);
                isDefault = noImage;
                return image;
            }
        }

        public ImageData GetImageId(int imageId, ref bool isDefault)
        {
            lock (_state.Sync)
            {
                ImageData[] images;
                isDefault = !_state.Images.TryGetValue(imageId, out images);
                return ServerState.Copy(isDefault ? _state.DefaultImage : images[0]);
            }
        }

        public ImageData GetDefaultImage(DirectoryObjectType objectType)
        {
            return ServerState.Copy(_state.DefaultImage);
        }

        public void SetImage(int objectId, ImageData image)
        {
            if (image == null)
                throw new ArgumentNullException("image");
            Locked(s =>
            {
                s.RequireObject(objectId).ImageId = s.StoreImage(image.Data, null, image.ImageType);
                NotifyFollowers(s, objectId, objectId);
            });
        }

        #endregion

        #region Stories

        public Story AddPost(Post post)
        {
            if (post == null)
                throw new ArgumentNullException("post");
            if (string.IsNullOrWhiteSpace(post.Text))
                throw new ArgumentException("A post needs text.");
            return Locked(s =>
            {
                s.RequireObject(post.FromUserId);
                s.RequireObject(post.ToUserId);
                int id = s.NewEntryId();
                var entry = new Entry { Id = id, PostId = id, FromId = post.FromUserId, ToId = post.ToUserId, IsPrivate = post.IsPrivate, Text = post.Text, Vars = post.Vars, Utc = s.Now() };
                entry.Mentions.AddRange(s.MentionedUsers(post.Text));
                s.Entries[id] = entry;
                s.Notify(s.OwnerOf(entry.ToId), s.Find(entry.ToId) is User ? NotificationActivity.PostDirect : NotificationActivity.PostMine, entry.FromId, id);
                foreach (int mentioned in entry.Mentions)
                    s.Notify(mentioned, NotificationActivity.MentionDirect, entry.FromId, id);
                bool more;
                return s.ToStory(entry, entry.FromId, 0, entry.Utc, out more);
            });
        }

        public StoryComment AddComment(Comment comment)
        {
            if (comment == null)
                throw new ArgumentNullException("comment");
            if (string.IsNullOrWhiteSpace(comment.Text))
                throw new ArgumentException("A comment needs text.");
            return Locked(s =>
            {
                s.RequireObject(comment.FromUserId);
                Entry post = s.Entries[s.RequireLive(comment.PostId).PostId];
                List<Entry> earlier = s.CommentsOf(post, DateTime.MaxValue);
                int id = s.NewEntryId();
                var entry = new Entry { Id = id, PostId = post.Id, FromId = comment.FromUserId, Text = comment.Text, Utc = s.Now() };
                entry.Mentions.AddRange(s.MentionedUsers(comment.Text));
                s.Entries[id] = entry;

                // Each user hears of the comment once, for the closest tie to the story.
                var told = new HashSet<int> { entry.FromId };
                Action<int?, NotificationActivity> tell = (user, activity) =>
                {
                    if (user != null && told.Add(user.Value))
                        s.Notify(user, activity, entry.FromId, id);
                };
                tell(s.OwnerOf(post.FromId), NotificationActivity.CommentMine);
                tell(s.OwnerOf(post.ToId), s.Find(post.ToId) is User ? NotificationActivity.CommentDirect : NotificationActivity.CommentObjectFollower);
                foreach (int follower in post.Follows)
                    tell(follower, NotificationActivity.CommentFollowing);
                foreach (Entry other in earlier)
                    tell(s.OwnerOf(other.FromId), NotificationActivity.CommentRelated);
                foreach (int mentioned in entry.Mentions)
                    s.Notify(mentioned, NotificationActivity.MentionDirect, entry.FromId, id);
                return s.ToComment(entry, new StoryComment());
            });
        }

        /// <summary>Deletes a comment, or the whole story when the id is the post's own.</summary>
        public void DeleteComment(int commentId)
        {
            Locked(s => { s.RequireLive(commentId).Deleted = true; });
        }

        public int[] LikeComment(int userId, int commentId)
        {
            return Locked(s =>
            {
                s.RequireUser(userId);
                Entry entry = s.RequireLive(commentId);
                if (!entry.Likes.Contains(userId))
                {
                    entry.Likes.Add(userId);
                    s.Notify(s.FindUser(entry.FromId) == null ? null : (int?)entry.FromId, NotificationActivity.LikeDirect, userId, entry.Id);
                }
                return entry.Likes.ToArray();
            });
        }

        public void UnLikeComment(int userId, int commentId)
        {
            ResetLikeComment(userId, commentId);
        }

        public int[] ResetLikeComment(int userId, int commentId)
        {
            return Locked(s =>
            {
                Entry entry = s.RequireLive(commentId);
                entry.Likes.Remove(userId);
                return entry.Likes.ToArray();
            });
        }

        public int[] FollowStory(int userId, int postId)
        {
            return Locked(s =>
            {
                s.RequireUser(userId);
                Entry post = s.Entries[s.RequireLive(postId).PostId];
                if (!post.Follows.Contains(userId))
                    post.Follows.Add(userId);
                post.Unfollows.Remove(userId);
                return post.Follows.ToArray();
            });
        }

        public int[] UnfollowStory(int userId, int postId)
        {
            return Locked(s =>
            {
                Entry post = s.Entries[s.RequireLive(postId).PostId];
                post.Follows.Remove(userId);
                if (!post.Unfollows.Contains(userId))
                    post.Unfollows.Add(userId);
                return post.Follows.ToArray();
            });
        }

        public void AddBookmark(int userId, int postId)
        {
            Locked(s =>
            {
                s.RequireUser(userId);
                int id = s.RequireLive(postId).PostId;
                List<int> bookmarks = ServerState.ListOf(s.Bookmarks, userId);
                if (!bookmarks.Contains(id))
                    bookmarks.Add(id);
            });
        }

        public void DeleteBookmark(int userId, int postId)
        {
            Locked(s => { ServerState.ListOf(s.Bookmarks, userId).Remove(s.RequireLive(postId).PostId); });
        }

        public Story GetStory(int userId, int postId)
        {
            bool more;
            return GetStory(userId, postId, 0, ActivityFilter.All, out more);
        }

        public Story GetStory(int userId, int postId, int maxComments, ActivityFilter filter, out bool hasMoreComments)
        {
            lock (_state.Sync)
            {
                hasMoreComments = false;
                Entry post = _state.FindLive(postId);
                if (post == null || !post.IsPost || !_state.CanSee(userId, post))
                    return null;
                return _state.ToStory(post, userId, maxComments, DateTime.MaxValue, out hasMoreComments);
            }
        }

        #endregion

        #region Feeds

        public List<Story> GetMostRecentNews(int userId, int numStories, int numCursors, int maxComments, MostRecentFilter filter, ref int[] cursorIds, ref DateTime fetchTime)
        {
            lock (_state.Sync)
            {
                _state.RequireUser(userId);
                DateTime asOf = _state.AsOf(ref fetchTime);
                return _state.Page(_state.Order(_state.News(userId, filter), StoryOrder.ByNewest, asOf), userId, numStories, numCursors, maxComments, ref cursorIds, asOf);
            }
        }

        public List<Story> GetTopNews(int userId, int numStories, int numCursors, int maxComments, ref int[] cursorIds)
        {
            lock (_state.Sync)
            {
                _state.RequireUser(userId);
                DateTime asOf = _state.Now();
                IEnumerable<Entry> ranked = _state.News(userId, MostRecentFilter.All)
                    .OrderByDescending(p => p.Likes.Count + _state.CommentsOf(p, asOf).Count).ThenByDescending(p => _state.LastActivity(p, asOf));
                return _state.Page(ranked, userId, numStories, numCursors, maxComments, ref cursorIds, asOf);
            }
        }

        /// <summary>The stories of these ids (storyIds, else postIds) in that order, with the comments there were at fetchTime (null: now).</summary>
        public List<Story> GetStorySummaries(int userId, int[] storyIds, int maxComments, int[] postIds, DateTime? fetchTime)
        {
            lock (_state.Sync)
            {
                DateTime asOf = fetchTime == null || fetchTime.Value.Year < 2000 ? DateTime.MaxValue : ServerState.ToUtc(fetchTime.Value);
                bool more;
                return (storyIds ?? postIds ?? new int[0]).Select(_state.FindLive).Where(p => p != null && p.IsPost && _state.CanSee(userId, p))
                    .Select(p => _state.ToStory(p, userId, maxComments, asOf, out more)).ToList();
            }
        }

        public List<Story> GetWall(int userId, int objectId, int numStories, int numCursors, int maxComments, StoryOrder order, WallFilter filter, ref int[] cursorIds, ref DateTime fetchTime)
        {
            return GetWallTimeline(userId, objectId, DateTime.MinValue, DateTime.MaxValue, numStories, numCursors, maxComments, order, filter, ref cursorIds, ref fetchTime);
        }

        public List<Story> GetBookmarkedStories(int userId, int numStories, int numCursors, int maxComments, StoryOrder order, ref int[] cursorIds, ref DateTime fetchTime)
        {
            lock (_state.Sync)
            {
                _state.RequireUser(userId);
                DateTime asOf = _state.AsOf(ref fetchTime);
                List<int> bookmarks = ServerState.ListOf(_state.Bookmarks, userId);
                IEnumerable<Entry> posts = _state.VisiblePosts(userId).Where(p => bookmarks.Contains(p.Id));
                return _state.Page(_state.Order(posts, order, asOf), userId, numStories, numCursors, maxComments, ref cursorIds, asOf);
            }
        }

        public List<Story> SearchStories(int userId, string search, PostSearchFilter postFilter, FollowSearchFilter followFilter, int numStories, int numCursors, int maxComments, ref int[] cursorIds, ref DateTime fetchTime)
        {
            lock (_state.Sync)
            {
                _state.RequireUser(userId);
                DateTime asOf = _state.AsOf(ref fetchTime);
                Func<string, bool> contains = text => text != null && text.IndexOf(search, StringComparison.OrdinalIgnoreCase) >= 0;
                IEnumerable<Entry> found = string.IsNullOrWhiteSpace(search) ? new Entry[0] : _state.VisiblePosts(userId).Where(p =>
                    contains(p.Text) || followFilter == FollowSearchFilter.Comment && _state.CommentsOf(p, asOf).Any(c => contains(c.Text)));
                return _state.Page(_state.Order(found, StoryOrder.ByNewest, asOf), userId, numStories, numCursors, maxComments, ref cursorIds, asOf);
            }
        }

        #endregion

        #region Timelines

        /// <summary>Story counts (by publication) in slices equal slices of [start, end); maxCount is the largest.</summary>
        private static int[] Counts(IEnumerable<Entry> posts, DateTime startUtc, DateTime endUtc, int slices, ref int maxCount)
        {
            var counts = new int[Math.Max(slices, 0)];
            DateTime start = ServerState.ToUtc(startUtc), end = ServerState.ToUtc(endUtc);
            double span = (end - start).Ticks;
            if (slices > 0 && span > 0)
                foreach (Entry post in posts.Where(p => p.Utc >= start && p.Utc < end))
                    counts[Math.Min(slices - 1, (int)((post.Utc - start).Ticks / span * slices))]++;
            maxCount = counts.Length == 0 ? 0 : counts.Max();
            return counts;
        }

        public int[] GetWallTimelineCounts(int userId, int objectId, WallFilter filter, DateTime startUtc, DateTime endUtc, int slices, ref int maxCount)
        {
            lock (_state.Sync)
            {
                _state.RequireObject(objectId);
                return Counts(_state.VisiblePosts(userId).Where(p => p.ToId == objectId), startUtc, endUtc, slices, ref maxCount);
            }
        }

        /// <summary>Counts the news of objectId when that is a user (the feed being shown), else of userId.</summary>
        public int[] GetNewsTimelineCounts(int userId, int objectId, MostRecentFilter filter, DateTime startUtc, DateTime endUtc, int slices, ref int maxCount)
        {
            lock (_state.Sync)
            {
                int owner = _state.FindUser(objectId) != null ? objectId : _state.RequireUser(userId).Id;
                return Counts(_state.News(owner, filter).Where(p => _state.CanSee(userId, p)), startUtc, endUtc, slices, ref maxCount);
            }
        }

        public List<Story> GetNewsTimeline(int userId, DateTime startUtc, DateTime endUtc, int numStories, int numCursors, int maxComments, MostRecentFilter filter, ref int[] cursorIds, ref DateTime fetchTime)
        {
            lock (_state.Sync)
            {
                _state.RequireUser(userId);
                DateTime asOf = _state.AsOf(ref fetchTime), start = ServerState.ToUtc(startUtc), end = ServerState.ToUtc(endUtc);
                IEnumerable<Entry> posts = _state.News(userId, filter).Where(p => p.Utc >= start && p.Utc < end);
                return _state.Page(_state.Order(posts, StoryOrder.ByNewest, asOf), userId, numStories, numCursors, maxComments, ref cursorIds, asOf);
            }
        }

        public List<Story> GetWallTimeline(int userId, int objectId, DateTime startUtc, DateTime endUtc, int numStories, int numCursors, int maxComments, StoryOrder order, WallFilter filter, ref int[] cursorIds, ref DateTime fetchTime)
        {
            lock (_state.Sync)
            {
                _state.RequireObject(objectId);
                DateTime asOf = _state.AsOf(ref fetchTime), start = ServerState.ToUtc(startUtc), end = ServerState.ToUtc(endUtc);
                IEnumerable<Entry> posts = _state.VisiblePosts(userId).Where(p => p.ToId == objectId && p.Utc >= start && p.Utc < end);
                return _state.Page(_state.Order(posts, order, asOf), userId, numStories, numCursors, maxComments, ref cursorIds, asOf);
            }
        }

        #endregion

        #region Notifications

        public List<NotificationSummaryGroup> GetNotifications(int userId, TimeSpan utcOffset, DateTime endUtc, TimeSpan range)
        {
            return Locked(s =>
            {
                s.RequireUser(userId);
                return s.Notifications(userId, utcOffset, endUtc, range);
            });
        }

        #endregion
    }
}
