// The news-feed server stand-in (the server behind IPulseRemotingService), written from the plug-in's callers.
// Everything the server knows, kept in memory, and the lookups and conversions the service builds on.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using Melretro.Newsfeed.Shared.Database;
using Melretro.Newsfeed.Shared.DataModel;

namespace Melretro.Newsfeed.Server
{
    /// <summary>A post (PostId == Id) or a comment on a post.</summary>
    internal sealed class Entry
    {
        public int Id, PostId, FromId, ToId;
        public bool IsPrivate, Deleted;
        public string Text, Vars;
        public DateTime Utc;
        public readonly List<int> Likes = new List<int>();
        public readonly List<int> Follows = new List<int>();
        /// <summary>Users who unfollowed the story: it is dropped from their news.</summary>
        public readonly List<int> Unfollows = new List<int>();
        public readonly List<int> Mentions = new List<int>();
        public bool IsPost { get { return Id == PostId; } }
    }

    /// <summary>Something that happened to one of Recipient's things; Target is a post/comment id or a directory id.</summary>
    internal sealed class Note
    {
        public DateTime Utc;
        public int Recipient, ActorId, TargetId;
        public NotificationActivity Activity;
    }

    internal sealed class Invitation
    {
        public int FromUserId;
        public string Email, Message;
        public DateTime Utc;
    }

    internal sealed class ServerState
    {
        private static readonly Regex MentionRegex = new Regex(@"@\[([0-9]+):[^\]]+\]");

        public readonly object Sync = new object();
        public readonly ServerSettings Settings;
        public readonly string PublicKey;
        public readonly ImageData DefaultImage;
        public readonly Dictionary<int, DirectoryObjectBase> Objects = new Dictionary<int, DirectoryObjectBase>();
        public readonly Dictionary<int, ApplicationAsset> AssetRights = new Dictionary<int, ApplicationAsset>();
        public readonly HashSet<int> LinkedUsers = new HashSet<int>();
        public readonly Dictionary<int, List<int>> Follows = new Dictionary<int, List<int>>();
        public readonly Dictionary<int, List<int>> Favorites = new Dictionary<int, List<int>>();
        public readonly Dictionary<int, List<int>> Bookmarks = new Dictionary<int, List<int>>();
        public readonly Dictionary<int, ImageData[]> Images = new Dictionary<int, ImageData[]>();
        public readonly Dictionary<int, NotificationConfig> Configs = new Dictionary<int, NotificationConfig>();
        public readonly Dictionary<int, Entry> Entries = new Dictionary<int, Entry>();
        public readonly List<Note> Notes = new List<Note>();
        public readonly List<Invitation> Invitations = new List<Invitation>();
        private int _nextObjectId, _nextEntryId = 1, _nextImageId = 1;
        private DateTime _lastNow = DateTime.MinValue;

        public ServerState(ServerSettings settings)
        {
            Settings = settings;
            using (var rsa = new RSACryptoServiceProvider(2048))
                PublicKey = rsa.ToXmlString(false);
            using (var bitmap = new Bitmap(48, 48))
            using (var stream = new MemoryStream())
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                    g.Clear(Color.Gainsboro);
                bitmap.Save(stream, ImageFormat.Png);
                DefaultImage = new ImageData { Data = stream.ToArray(), ImageType = ImageType.Png };
            }

            // The application keeps the id the host knows it by; every other object is numbered after it.
            _nextObjectId = settings.ApplicationId + 1;
            Objects[settings.ApplicationId] = new Application
            {
                Id = settings.ApplicationId, Name = settings.ApplicationName, Alias = settings.ApplicationName,
                ShortName = settings.ApplicationName.Replace(" ", string.Empty), ApplicationType = settings.ApplicationName
            };
            int appAssetId = 1;
            foreach (KeyValuePair<string, Permission> server in settings.Servers)
            {
                var asset = new Asset { Id = NewObjectId(), Name = server.Key, Alias = server.Key, ShortName = server.Key.Replace(" ", string.Empty), AssetType = AssetType.Server };
                Objects[asset.Id] = asset;
                AssetRights[asset.Id] = new ApplicationAsset { AppId = settings.ApplicationId, PulseId = asset.Id, AppAssetId = appAssetId++, Rights = server.Value };
            }
        }

        public int NewObjectId() { return _nextObjectId++; }
        public int NewEntryId() { return _nextEntryId++; }
        public int NewImageId() { return _nextImageId++; }

        /// <summary>The current UTC time, always later than the time handed out before, so events keep their order.</summary>
        public DateTime Now()
        {
            DateTime now = DateTime.UtcNow;
            if (now <= _lastNow)
                now = _lastNow.AddTicks(1);
            return _lastNow = now;
        }

        public static DateTime ToUtc(DateTime time)
        {
            return time.Kind == DateTimeKind.Local ? time.ToUniversalTime() : DateTime.SpecifyKind(time, DateTimeKind.Utc);
        }

        /// <summary>A deep copy, so callers in the same process never share the server's objects.</summary>
        public static T Copy<T>(T value)
        {
            if (value == null)
                return value;
            var formatter = new BinaryFormatter();
            using (var stream = new MemoryStream())
            {
                formatter.Serialize(stream, value);
                stream.Position = 0;
                return (T)formatter.Deserialize(stream);
            }
        }

        public static List<int> ListOf(Dictionary<int, List<int>> table, int key)
        {
            List<int> list;
            if (!table.TryGetValue(key, out list))
                table[key] = list = new List<int>();
            return list;
        }

        #region Directory

        public DirectoryObjectBase Find(int id)
        {
            DirectoryObjectBase obj;
            return Objects.TryGetValue(id, out obj) ? obj : null;
        }

        public User FindUser(int id)
        {
            return Find(id) as User;
        }

        public User RequireUser(int id)
        {
            User user = FindUser(id);
            if (user == null)
                throw new ArgumentException(string.Format("There is no user with id {0}.", id));
            return user;
        }

        public DirectoryObjectBase RequireObject(int id)
        {
            DirectoryObjectBase obj = Find(id);
            if (obj == null)
                throw new ArgumentException(string.Format("There is no object with id {0}.", id));
            return obj;
        }

        public IEnumerable<User> Users { get { return Objects.Values.OfType<User>(); } }

        public void CheckApplication(int applicationId, string applicationUsername)
        {
            if (applicationId != Settings.ApplicationId || !string.Equals(applicationUsername, Settings.ApplicationUsername, StringComparison.OrdinalIgnoreCase))
                throw new UnauthorizedAccessException(string.Format("Application {0} is not registered with this server for '{1}'.", applicationId, applicationUsername));
        }

        public static DirectoryType TypeOf(IDirectoryObject obj)
        {
            return obj is User ? DirectoryType.User : obj is Asset ? DirectoryType.Asset : DirectoryType.Application;
        }

        public static bool IsOfType(IDirectoryObject obj, DirectoryType? type)
        {
            if (type == null)
                return true;
            switch (type.Value)
            {
                case DirectoryType.User:
                case DirectoryType.Users:
                    return obj is User;
                case DirectoryType.Application:
                    return obj is Application;
                default:
                    return obj is Asset;
            }
        }

        public string DisplayName(int id)
        {
            DirectoryObjectBase obj = Find(id);
            if (obj == null)
                return string.Empty;
            User user = obj as User;
            if (user != null && user.FullName.Length > 0)
                return user.FullName;
            return string.IsNullOrEmpty(obj.Alias) ? obj.Name : obj.Alias;
        }

        /// <summary>The user who answers for an object: a user answers for itself, an asset or application for its owner.</summary>
        public int? OwnerOf(int id)
        {
            DirectoryObjectBase obj = Find(id);
            return obj is User ? id : obj == null ? null : obj.OwnerId;
        }

        public void CheckShortName(string shortName, int selfId)
        {
            if (string.IsNullOrWhiteSpace(shortName) || shortName.Any(char.IsWhiteSpace))
                throw new ArgumentException("A profile name must not be empty or contain spaces.");
            if (Objects.Values.Any(o => o.Id != selfId && string.Equals(o.ShortName, shortName, StringComparison.OrdinalIgnoreCase)))
                throw new InvalidOperationException(string.Format("The profile name '{0}' is already in use.", shortName));
        }

        public void CheckEmail(string email, int selfId)
        {
            if (!Melretro.Newsfeed.Shared.Helpers.SmtpAddressHelper.IsMailAddressValid(email, true))
                throw new ArgumentException(string.Format("'{0}' is not a valid e-mail address.", email));
            if (Users.Any(u => u.Id != selfId && string.Equals(u.Name, email.Trim(), StringComparison.OrdinalIgnoreCase)))
                throw new InvalidOperationException(string.Format("An account with the e-mail address '{0}' already exists.", email));
        }

        public int StoreImage(byte[] original, byte[] scaled, ImageType type)
        {
            if (original == null || original.Length == 0)
                throw new ArgumentException("The image has no data.");
            int id = NewImageId();
            Images[id] = new[] { new ImageData { Data = original, ImageType = type }, new ImageData { Data = scaled ?? original, ImageType = type } };
            return id;
        }

        public T MakeFavorite<T>(int userId, int objectId) where T : Favorite, new()
        {
            DirectoryObjectBase obj = Find(objectId);
            return new T
            {
                UserId = userId, ObjectId = objectId, ObjectImageId = obj.ImageId, ObjectAlias = DisplayName(objectId),
                ObjectName = obj.Name, ObjectType = TypeOf(obj) == DirectoryType.User ? "User" : TypeOf(obj) == DirectoryType.Asset ? "Asset" : "Application"
            };
        }

        #endregion

        #region Stories

        public Entry FindLive(int id)
        {
            Entry entry;
            if (!Entries.TryGetValue(id, out entry) || entry.Deleted || Entries[entry.PostId].Deleted)
                return null;
            return entry;
        }

        /// <summary>The live entry with this id; a missing or deleted one fails the way a foreign key does (547).</summary>
        public Entry RequireLive(int id)
        {
            Entry entry = FindLive(id);
            if (entry == null)
                throw new DatabaseException(547, string.Format("Story or comment {0} does not exist or was deleted.", id));
            return entry;
        }

        public IEnumerable<Entry> Posts { get { return Entries.Values.Where(e => e.IsPost && !e.Deleted); } }

        public bool CanSee(int userId, Entry post)
        {
            return !post.IsPrivate || post.FromId == userId || OwnerOf(post.ToId) == userId;
        }

        public IEnumerable<Entry> VisiblePosts(int userId)
        {
            return Posts.Where(p => CanSee(userId, p));
        }

        public List<Entry> CommentsOf(Entry post, DateTime asOf)
        {
            return Entries.Values.Where(e => e.PostId == post.Id && !e.IsPost && !e.Deleted && e.Utc <= asOf).OrderBy(e => e.Utc).ToList();
        }

        private bool IsUpdate(Entry entry)
        {
            return Find(entry.FromId) is Application;
        }

        public DateTime? LastComment(Entry post, DateTime asOf, bool updates)
        {
            Entry last = CommentsOf(post, asOf).LastOrDefault(c => IsUpdate(c) == updates);
            return last == null ? (DateTime?)null : last.Utc;
        }

        public DateTime LastActivity(Entry post, DateTime asOf)
        {
            List<Entry> comments = CommentsOf(post, asOf);
            return comments.Count == 0 ? post.Utc : comments[comments.Count - 1].Utc;
        }

        /// <summary>The user's news: stories on the walls of, or by, what the user follows, the user's own, and those the user follows or is named in.</summary>
        public IEnumerable<Entry> News(int userId, MostRecentFilter filter)
        {
            List<int> follows = ListOf(Follows, userId);
            return VisiblePosts(userId).Where(p => !p.Unfollows.Contains(userId) &&
                (p.ToId == userId || p.FromId == userId || follows.Contains(p.ToId) || follows.Contains(p.FromId) || p.Follows.Contains(userId) || p.Mentions.Contains(userId))
                && (filter == MostRecentFilter.All
                    || filter == MostRecentFilter.People && Find(p.ToId) is User
                    || filter == MostRecentFilter.Applications && Find(p.ToId) is Application
                    || filter == MostRecentFilter.Assets && Find(p.ToId) is Asset));
        }

        public IEnumerable<Entry> Order(IEnumerable<Entry> posts, StoryOrder order, DateTime asOf)
        {
            switch (order)
            {
                case StoryOrder.ByPost:
                    return posts.OrderByDescending(p => p.Utc);
                case StoryOrder.ByComment:
                    return posts.OrderByDescending(p => LastComment(p, asOf, false) ?? DateTime.MinValue).ThenByDescending(p => p.Utc);
                case StoryOrder.ByUpdate:
                    return posts.OrderByDescending(p => LastComment(p, asOf, true) ?? DateTime.MinValue).ThenByDescending(p => p.Utc);
                default:
                    return posts.OrderByDescending(p => LastActivity(p, asOf));
            }
        }

        /// <summary>A first page is fetched now: fetchTime is set to that moment, which later pages of the list are shown as of; the result is it in UTC.</summary>
        public DateTime AsOf(ref DateTime fetchTime)
        {
            fetchTime = Now();
            return ToUtc(fetchTime);
        }

        /// <summary>
        /// First page of an ordered story list. cursorIds gets the ids of the list (up to numCursors,
        /// the first page included), which the plug-in later pages through with GetStorySummaries.
        /// </summary>
        public List<Story> Page(IEnumerable<Entry> ordered, int userId, int numStories, int numCursors, int maxComments, ref int[] cursorIds, DateTime asOf)
        {
            List<Entry> posts = ordered.Where(p => p.Utc <= asOf).ToList();
            cursorIds = posts.Take(Math.Max(numCursors, numStories)).Select(p => p.Id).ToArray();
            bool more;
            return posts.Take(Math.Max(numStories, 0)).Select(p => ToStory(p, userId, maxComments, asOf, out more)).ToList();
        }

        public StoryComment ToComment(Entry entry, StoryComment into)
        {
            DirectoryObjectBase from = Find(entry.FromId);
            into.Activity = from is Application ? ActivityType.Update : ActivityType.Comment;
            into.CommentId = entry.Id;
            into.PostId = entry.PostId;
            into.FromUserId = entry.FromId;
            into.FromImageId = from == null ? 0 : from.ImageId;
            into.FromUserName = DisplayName(entry.FromId);
            into.FromObjectType = from == null ? DirectoryType.User : TypeOf(from);
            into.Importance = Importance.Informational;
            into.Likes = entry.Likes.ToArray();
            into.NumberLikes = entry.Likes.Count;
            into.Text = entry.Text;
            into.Vars = entry.Vars;
            into.UTCPublished = entry.Utc;
            return into;
        }

        /// <summary>The post as userId sees it at asOf, with its newest maxComments comments (0: all), oldest first.</summary>
        public Story ToStory(Entry post, int userId, int maxComments, DateTime asOf, out bool hasMoreComments)
        {
            var story = (Story)ToComment(post, new Story());
            List<Entry> comments = CommentsOf(post, asOf);
            List<Entry> shown = maxComments > 0 ? comments.Skip(Math.Max(0, comments.Count - maxComments)).ToList() : comments;
            hasMoreComments = shown.Count < comments.Count;
            DirectoryObjectBase app = Find(post.FromId) as Application;
            story.ApplicationId = app == null ? 0 : app.Id;
            story.ApplicationName = app == null ? string.Empty : app.Name;
            story.CorrelationId = post.Id.ToString(CultureInfo.InvariantCulture);
            story.ToUserId = post.ToId;
            story.ToUserName = DisplayName(post.ToId);
            story.IsBookmarked = ListOf(Bookmarks, userId).Contains(post.Id);
            story.IsPrivate = post.IsPrivate;
            story.NumberUpdates = comments.Count(IsUpdate);
            story.NumberComments = comments.Count - story.NumberUpdates;
            story.NumberFollowers = post.Follows.Count;
            story.Follows = post.Follows.ToArray();
            story.Comments = shown.Select(c => ToComment(c, new StoryComment())).ToList();
            story.UTCLastComment = LastComment(post, asOf, false);
            story.UTCLastUpdate = LastComment(post, asOf, true);
            story.UTCLastActivity = LastActivity(post, asOf);
            return story;
        }

        /// <summary>The ids of the users a text names with the @[id:Name] link markup.</summary>
        public List<int> MentionedUsers(string text)
        {
            return MentionRegex.Matches(text ?? string.Empty).Cast<Match>()
                .Select(m => int.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture)).Where(id => FindUser(id) != null).Distinct().ToList();
        }

        #endregion

        #region Notifications

        /// <summary>Records that actor did something to recipient's things; nothing is recorded for one's own doings.</summary>
        public void Notify(int? recipient, NotificationActivity activity, int actorId, int targetId)
        {
            if (recipient == null || recipient.Value == actorId || FindUser(recipient.Value) == null)
                return;
            Notes.Add(new Note { Utc = Now(), Recipient = recipient.Value, Activity = activity, ActorId = actorId, TargetId = targetId });
        }

        private static bool IsAboutStory(NotificationActivity activity)
        {
            return activity.ToString().StartsWith("Post") || activity.ToString().StartsWith("Comment") || activity.ToString().StartsWith("Like") || activity.ToString().StartsWith("Mention");
        }

        private static NotificationActivity Several(NotificationActivity activity)
        {
            string name = activity.ToString();
            return name.StartsWith("Comment") ? NotificationActivity.CommentMultiple
                : name.StartsWith("Like") ? NotificationActivity.LikeMultiple
                : name.StartsWith("Mention") ? NotificationActivity.MentionMultiple : activity;
        }

        private string Link(int id)
        {
            return string.Format("@[{0}:{1}]", id, DisplayName(id).Replace("]", string.Empty).Replace("[", string.Empty));
        }

        /// <summary>
        /// The user's notifications in [endUtc - range, endUtc), grouped by local day (utcOffset) newest first.
        /// Comments, likes and mentions of one story by several people on one day are folded into one summary.
        /// </summary>
        public List<NotificationSummaryGroup> Notifications(int userId, TimeSpan utcOffset, DateTime endUtc, TimeSpan range)
        {
            DateTime end = ToUtc(endUtc), start = end - range;
            DateTime today = (DateTime.UtcNow + utcOffset).Date;
            var groups = new List<NotificationSummaryGroup>();
            var notes = Notes.Where(n => n.Recipient == userId && n.Utc >= start && n.Utc < end && (IsAboutStory(n.Activity) ? FindLive(n.TargetId) != null : Find(n.TargetId) != null));
            foreach (var day in notes.GroupBy(n => (n.Utc + utcOffset).Date).OrderByDescending(g => g.Key))
            {
                var group = new NotificationSummaryGroup
                {
                    GroupName = day.Key == today ? "Today" : day.Key == today.AddDays(-1) ? "Yesterday" : day.Key.ToString("dddd, MMMM d", CultureInfo.InvariantCulture)
                };
                foreach (var same in day.GroupBy(n => IsAboutStory(n.Activity) ? Several(n.Activity) + ":" + FindLive(n.TargetId).PostId : n.Activity + ":" + n.TargetId + ":" + n.ActorId))
                {
                    List<int> actors = same.Select(n => n.ActorId).Distinct().ToList();
                    Note last = same.OrderBy(n => n.Utc).Last();
                    NotificationActivity activity = actors.Count > 1 ? Several(last.Activity) : last.Activity;
                    group.SummaryList.Add(new NotificationSummary
                    {
                        UTCLastUpdate = last.Utc, NotificationActivity = activity, ObjectList = actors,
                        Text = Describe(activity, last, actors)
                    });
                }
                group.SummaryList = group.SummaryList.OrderByDescending(s => s.UTCLastUpdate).ToList();
                groups.Add(group);
            }
            return groups;
        }

        private string Describe(NotificationActivity activity, Note note, List<int> actors)
        {
            Entry entry = IsAboutStory(note.Activity) ? FindLive(note.TargetId) : null;
            string who = actors.Count > 1 ? string.Format("@[ObjectList({0}):{1} people]", entry.PostId, actors.Count) : Link(note.ActorId);
            string story = entry == null ? null : string.Format("@[Post({0}):{1}]", entry.PostId, entry.IsPost || !activity.ToString().StartsWith("Like") ? "story" : "comment");
            string wall = entry == null ? null : Link(Entries[entry.PostId].ToId);
            switch (activity)
            {
                case NotificationActivity.AcceptInvite: return who + " accepted your invitation and joined the newsfeed.";
                case NotificationActivity.Follower: return who + " is now following you.";
                case NotificationActivity.ObjectFollower: return who + " is now following " + Link(note.TargetId) + ".";
                case NotificationActivity.PostDirect: return who + " wrote a " + story + " on your wall.";
                case NotificationActivity.PostMine: return who + " wrote a " + story + " on the wall of " + wall + ".";
                case NotificationActivity.CommentMine: return who + " commented on your " + story + ".";
                case NotificationActivity.CommentDirect: return who + " commented on a " + story + " on your wall.";
                case NotificationActivity.CommentObjectFollower: return who + " commented on a " + story + " on the wall of " + wall + ".";
                case NotificationActivity.CommentFollowing: return who + " commented on a " + story + " you follow.";
                case NotificationActivity.CommentRelated: return who + " also commented on a " + story + ".";
                case NotificationActivity.CommentMultiple: return who + " commented on a " + story + ".";
                case NotificationActivity.LikeDirect:
                case NotificationActivity.LikeMultiple: return who + " liked your " + story + ".";
                case NotificationActivity.MentionDirect:
                case NotificationActivity.MentionMultiple: return who + " mentioned you in a " + story + ".";
                case NotificationActivity.ProfileAddedFavorite: return who + " added you to favorites.";
                case NotificationActivity.ProfileRemovedFavorite: return who + " removed you from favorites.";
                case NotificationActivity.ProfileUpdated: return string.Format("@[Info({0}):{1}] updated the profile.", note.TargetId, DisplayName(note.TargetId).Replace("]", string.Empty));
                default: return who + " " + activity + ".";
            }
        }

        #endregion
    }
}
