// Stand-in for the shared assembly Melretro.Newsfeed.Shared, written from the plug-in's callers.
// The server's remoting interface. Its object URI is the interface's full name:
// tcp://server:port/Melretro.Newsfeed.Shared.Interface.IPulseRemotingService.
// Story lists page with cursors: a first-page call returns up to numStories stories, puts the ids
// of up to numCursors stories of the list (the first page included) into cursorIds, and sets
// fetchTime to the time of the fetch; later pages are fetched by id with GetStorySummaries. Each story carries at most maxComments of its newest comments (0: all).
using System;
using System.Collections.Generic;
using System.Security.Principal;
using Melretro.Newsfeed.Shared.DataModel;
using Melretro.Newsfeed.Shared.Security;

namespace Melretro.Newsfeed.Shared.Interface
{
    public interface IPulseRemotingService
    {
        /// <summary>Returns the server's version; the client uses the call as its connection test.</summary>
        string GetVersion();

        /// <summary>Returns facts about the server instance as a T (AdminInfo).</summary>
        T GetPulseAdminInfo<T>();

        /// <summary>Returns the server's public key as text.</summary>
        string GetServicePublicKey();

        /// <summary>Creates the user (Name = e-mail, ShortName = user name, FirstName, LastName) linked to the application under applicationUsername; returns it with its new Id.</summary>
        User ApplicationAddUser(int applicationId, User user, string applicationUsername);

        /// <summary>Returns the directory entry (User, Asset or Application) with this id, or null; includeDetails also fills the detail fields.</summary>
        IDirectoryObject GetDirectoryObject(int id, bool includeDetails);

        /// <summary>Returns the directory entry whose Name or ShortName is profileName (case-insensitive), or null.</summary>
        IDirectoryObject GetDirectoryObject(bool includeDetails, string profileName);

        /// <summary>Returns the directory entries for these ids, skipping unknown ids.</summary>
        IDirectoryObject[] GetDirectoryObject(int[] ids, bool includeDetails);

        /// <summary>Returns the user's counters: Favorites, BookmarkCount and NotificationCount.</summary>
        IDirectoryObjectEx GetDirectoryObjectEx(int userId, bool includeDetails);

        /// <summary>Returns the users (as T, User) linked to the application under applicationUsername.</summary>
        List<T> GetUsers<T>(int applicationId, string applicationUsername);

        /// <summary>Returns the application with this id as a T (Application), or null.</summary>
        T GetApplication<T>(int id);

        /// <summary>Returns the user with this id as a T (User), or null.</summary>
        T GetUser<T>(int id);

        /// <summary>Returns the user whose Name (e-mail) or ShortName is pulseAccountName (case-insensitive) as a T (User), or null.</summary>
        T GetUser<T>(string pulseAccountName);

        /// <summary>Stores the user's profile fields (Title, WorkPhone, MobilePhone, names, Alias, ShortName).</summary>
        void UpdateUser(User user);

        /// <summary>Stores the user's profile fields and the user's picture (original and 50x50 copy).</summary>
        void UpdateUser(User user, ImageType imageType, byte[] originalImage, byte[] scaledImage);

        /// <summary>Stores Alias, ShortName and OwnerId of the directory entry, on behalf of userId.</summary>
        void UpdateObject(int userId, IDirectoryObject directoryObject);

        /// <summary>Stores Alias, ShortName and OwnerId of the directory entry and its picture (original and 50x50 copy), on behalf of userId.</summary>
        void UpdateObject(int userId, IDirectoryObject directoryObject, ImageType imageType, byte[] originalImage, byte[] scaledImage);

        /// <summary>True when the server can send e-mail (invitations, notifications).</summary>
        bool IsSmtpConfigured { get; }

        /// <summary>Returns the user's notification settings (defaults when none were stored).</summary>
        NotificationConfig GetUserNotificationConfig(int userId);

        /// <summary>Stores the user's notification settings.</summary>
        void SetUserNotificationConfig(int userId, NotificationConfig config);

        /// <summary>Returns a principal for the account linked to the application under applicationUsername whose name is pulseAccountName; throws when there is none.</summary>
        IPrincipal AuthenticateUser(int applicationId, string applicationUsername, string pulseAccountName);

        /// <summary>As AuthenticateUser above, vouched for by the principal of the calling process (second chance for service accounts).</summary>
        IPrincipal AuthenticateUser(int applicationId, string applicationUsername, string pulseAccountName, SQLdmPrincipal principal);

        /// <summary>Returns the user's rights on each asset of the application.</summary>
        List<ApplicationAsset> GetApplicationAssets(int userId, int applicationId);

        /// <summary>Sends (records) an invitation from the user to each e-mail address, with the optional message.</summary>
        void AddInvitation(int userId, ICollection<string> emailAddresses, string message);

        /// <summary>Makes the user follow each of the objects (T: Follower).</summary>
        void AddFollowing<T>(int userId, ICollection<int> objectIds);

        /// <summary>Makes the user follow the object (T: Follower).</summary>
        void AddFollowing<T>(int userId, int objectId);

        /// <summary>Makes the user stop following the object (T: Follower).</summary>
        void DeleteFollowing<T>(int userId, int objectId);

        /// <summary>Returns one page (all when page/pageSize are null) of directory entries of the type (null: all), whose names contain filter (null/empty: all); hasMorePages tells whether more follow. T: DefaultDirectoryObjectFactory.</summary>
        List<IDirectoryObject> GetDirectory<T>(int? userId, DirectoryType? type, string filter, int? page, int? pageSize, out bool hasMorePages);

        /// <summary>As above, also filtered on whether userId follows the entries (null or None: all); totalPages is the number of pages.</summary>
        List<IDirectoryObject> GetDirectory<T>(int? userId, DirectoryType? type, FollowFilter? follow, string filter, int? page, int? pageSize, out bool hasMorePages, out int totalPages);

        /// <summary>As above, filtered on whether userId marked the entries as favourite (None: all); totalPages is the number of pages.</summary>
        List<IDirectoryObject> GetDirectory<T>(int? userId, DirectoryType? type, FavoriteFilter favorite, string filter, int page, int pageSize, ref bool hasMorePages, ref int totalPages);

        /// <summary>Returns the picture of the object (its default picture when it has none, and then sets isDefault).</summary>
        ImageData GetImage(int objectId, ref bool isDefault);

        /// <summary>Returns the picture with this image id (ImageId of a directory entry).</summary>
        ImageData GetImageId(int imageId, ref bool isDefault);

        /// <summary>Returns the default picture for this kind of object.</summary>
        ImageData GetDefaultImage(DirectoryObjectType objectType);

        /// <summary>Stores the picture of the object.</summary>
        void SetImage(int objectId, ImageData image);

        /// <summary>Returns the user's news: stories on walls of, and by, what the user follows, narrowed by the filter, newest activity first (cursor paging).</summary>
        List<Story> GetMostRecentNews(int userId, int numStories, int numCursors, int maxComments, MostRecentFilter filter, ref int[] cursorIds, ref DateTime fetchTime);

        /// <summary>Returns the stories with these ids (storyIds), or the stories of these posts (postIds), with their comments as of fetchTime (null: now).</summary>
        List<Story> GetStorySummaries(int userId, int[] storyIds, int maxComments, int[] postIds, DateTime? fetchTime);

        /// <summary>Returns the stories with the most activity (comments, likes) first (cursor paging).</summary>
        List<Story> GetTopNews(int userId, int numStories, int numCursors, int maxComments, ref int[] cursorIds);

        /// <summary>Returns the stories on the object's wall, in the order (cursor paging).</summary>
        List<Story> GetWall(int userId, int objectId, int numStories, int numCursors, int maxComments, StoryOrder order, WallFilter filter, ref int[] cursorIds, ref DateTime fetchTime);

        /// <summary>Returns the stories the user bookmarked, in the order (cursor paging).</summary>
        List<Story> GetBookmarkedStories(int userId, int numStories, int numCursors, int maxComments, StoryOrder order, ref int[] cursorIds, ref DateTime fetchTime);

        /// <summary>Stores the post on ToUserId's wall and returns it as a story.</summary>
        Story AddPost(Post post);

        /// <summary>Records that the user likes the post or comment; returns the ids of the users who like it.</summary>
        int[] LikeComment(int userId, int commentId);

        /// <summary>Removes the user's like of the post or comment.</summary>
        void UnLikeComment(int userId, int commentId);

        /// <summary>Removes the user's like of the post or comment; returns the ids of the users who still like it.</summary>
        int[] ResetLikeComment(int userId, int commentId);

        /// <summary>Returns the story of the post as the user sees it, or null.</summary>
        Story GetStory(int userId, int postId);

        /// <summary>Returns the story of the post with up to maxComments comments (0: all), or null; hasMoreComments tells whether comments were left out.</summary>
        Story GetStory(int userId, int postId, int maxComments, ActivityFilter filter, out bool hasMoreComments);

        /// <summary>Bookmarks the post for the user.</summary>
        void AddBookmark(int userId, int postId);

        /// <summary>Removes the user's bookmark of the post.</summary>
        void DeleteBookmark(int userId, int postId);

        /// <summary>Deletes the comment.</summary>
        void DeleteComment(int commentId);

        /// <summary>Stores the comment on its post and returns it.</summary>
        StoryComment AddComment(Comment comment);

        /// <summary>Returns the stories whose text (or, by FollowSearchFilter, whose comments) contains search (cursor paging).</summary>
        List<Story> SearchStories(int userId, string search, PostSearchFilter postFilter, FollowSearchFilter followFilter, int numStories, int numCursors, int maxComments, ref int[] cursorIds, ref DateTime fetchTime);

        /// <summary>Returns the user's favourites as T (Favorite).</summary>
        List<T> GetFavorites<T>(int userId);

        /// <summary>Returns the objects the user follows as T (Following).</summary>
        List<T> GetFollowings<T>(int userId);

        /// <summary>Returns the followers of the object as T (Follower).</summary>
        List<T> GetFollowers<T>(int objectId);

        /// <summary>Makes the user follow the post's story; returns the ids of the story's followers.</summary>
        int[] FollowStory(int userId, int postId);

        /// <summary>Makes the user stop following the post's story; returns the ids of the story's followers.</summary>
        int[] UnfollowStory(int userId, int postId);

        /// <summary>Marks the object as the user's favourite (T: Favorite).</summary>
        void AddFavorite<T>(int userId, int objectId);

        /// <summary>Removes the object from the user's favourites.</summary>
        void DeleteFavorite(int userId, int objectId);

        /// <summary>Returns the user's notifications in the range before endUtc, grouped by local day (utcOffset), newest first.</summary>
        List<NotificationSummaryGroup> GetNotifications(int userId, TimeSpan utcOffset, DateTime endUtc, TimeSpan range);

        /// <summary>Returns, for each of slices equal time slices of [startUtc, endUtc), the number of stories on the object's wall; maxCount is the largest.</summary>
        int[] GetWallTimelineCounts(int userId, int objectId, WallFilter filter, DateTime startUtc, DateTime endUtc, int slices, ref int maxCount);

        /// <summary>Returns, for each of slices equal time slices of [startUtc, endUtc), the number of stories in the user's news; maxCount is the largest.</summary>
        int[] GetNewsTimelineCounts(int userId, int objectId, MostRecentFilter filter, DateTime startUtc, DateTime endUtc, int slices, ref int maxCount);

        /// <summary>As GetMostRecentNews, limited to stories published in [startUtc, endUtc).</summary>
        List<Story> GetNewsTimeline(int userId, DateTime startUtc, DateTime endUtc, int numStories, int numCursors, int maxComments, MostRecentFilter filter, ref int[] cursorIds, ref DateTime fetchTime);

        /// <summary>As GetWall, limited to stories published in [startUtc, endUtc).</summary>
        List<Story> GetWallTimeline(int userId, int objectId, DateTime startUtc, DateTime endUtc, int numStories, int numCursors, int maxComments, StoryOrder order, WallFilter filter, ref int[] cursorIds, ref DateTime fetchTime);
    }
}
