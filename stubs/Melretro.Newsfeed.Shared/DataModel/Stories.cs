// Stand-in for the shared assembly Melretro.Newsfeed.Shared, written from the plug-in's callers.
// Stories, comments, follows, favourites and notifications as they travel through IPulseRemotingService.
using System;
using System.Collections.Generic;

namespace Melretro.Newsfeed.Shared.DataModel
{
    /// <summary>One entry of a story: the post itself or a comment/update/mention on it.</summary>
    [Serializable]
    public class StoryComment
    {
        public ActivityType Activity { get; set; }
        public int CommentId { get; set; }
        public int PostId { get; set; }
        public int FromUserId { get; set; }
        public int FromImageId { get; set; }
        public string FromUserName { get; set; }
        /// <summary>The kind of directory object that wrote the entry.</summary>
        public DirectoryType FromObjectType { get; set; }
        public Importance Importance { get; set; }
        public int NumberLikes { get; set; }
        public string Text { get; set; }
        /// <summary>XML &lt;Vars&gt;&lt;Var name="id"&gt;value&lt;/Var&gt;&lt;/Vars&gt; for the @[action:name] tokens in Text, or null.</summary>
        public string Vars { get; set; }
        /// <summary>Ids of the users who like the entry.</summary>
        public int[] Likes { get; set; }
        public DateTime UTCPublished { get; set; }
    }

    /// <summary>A post with its counters and (some of) its comments.</summary>
    [Serializable]
    public class Story : StoryComment
    {
        public int ApplicationId { get; set; }
        public string ApplicationName { get; set; }
        public string CorrelationId { get; set; }
        public string ToUserName { get; set; }
        public int ToUserId { get; set; }
        public bool IsBookmarked { get; set; }
        public bool IsPrivate { get; set; }
        public int NumberComments { get; set; }
        public int NumberUpdates { get; set; }
        public int NumberFollowers { get; set; }
        public List<StoryComment> Comments { get; set; }
        /// <summary>Ids of the users who follow the story.</summary>
        public int[] Follows { get; set; }
        public DateTime? UTCLastActivity { get; set; }
        public DateTime? UTCLastComment { get; set; }
        public DateTime? UTCLastUpdate { get; set; }
    }

    /// <summary>A new post, sent to IPulseRemotingService.AddPost.</summary>
    [Serializable]
    public class Post
    {
        public int FromUserId { get; set; }
        public int ToUserId { get; set; }
        public bool IsPrivate { get; set; }
        public string Text { get; set; }
        public string Vars { get; set; }

        public static T CreateNew<T>(int fromUserId, int toUserId, bool isPrivate, string text, string vars) where T : Post, new()
        {
            return new T { FromUserId = fromUserId, ToUserId = toUserId, IsPrivate = isPrivate, Text = text, Vars = vars };
        }
    }

    /// <summary>A new comment, sent to IPulseRemotingService.AddComment.</summary>
    [Serializable]
    public class Comment
    {
        public int PostId { get; set; }
        public int FromUserId { get; set; }
        public string Text { get; set; }
    }

    /// <summary>An object (user, asset, application) that a user marked as favourite.</summary>
    [Serializable]
    public class Favorite
    {
        public int UserId { get; set; }
        public int ObjectId { get; set; }
        public int ObjectImageId { get; set; }
        public string ObjectAlias { get; set; }
        public string ObjectName { get; set; }
        /// <summary>"User", "Asset" or "Application".</summary>
        public string ObjectType { get; set; }
    }

    /// <summary>An object that a user follows.</summary>
    [Serializable]
    public class Following : Favorite
    {
    }

    /// <summary>A user (UserId) who follows an object (ObjectId).</summary>
    [Serializable]
    public class Follower
    {
        public int UserId { get; set; }
        public int UserImageId { get; set; }
        public string UserAlias { get; set; }
        public string UserName { get; set; }
        public int ObjectId { get; set; }
    }

    [Serializable]
    public class NotificationSummaryGroup
    {
        public NotificationSummaryGroup()
        {
            SummaryList = new List<NotificationSummary>();
        }

        public string GroupName { get; set; }
        public List<NotificationSummary> SummaryList { get; set; }
    }

    /// <summary>
    /// One notification. Text may hold @[id:Name], @[Post(id):Name], @[Comment(id):Name],
    /// @[Info(id):Name] and @[ObjectList(id):Name] tokens; ObjectList holds the ids such a list names.
    /// </summary>
    [Serializable]
    public class NotificationSummary
    {
        public NotificationSummary()
        {
            ObjectList = new List<int>();
        }

        public DateTime UTCLastUpdate { get; set; }
        public string Text { get; set; }
        public NotificationActivity NotificationActivity { get; set; }
        public List<int> ObjectList { get; set; }
    }
}
