// Stand-in for the shared assembly Melretro.Newsfeed.Shared, written from the plug-in's callers.
// Enums of the data model: each holds the names the plug-in uses.
using System.ComponentModel;

namespace Melretro.Newsfeed.Shared.DataModel
{
    public enum ImageType { Png }

    public enum Permission { None, Write, Full }

    public enum AssetType { Server, Servers }

    /// <summary>Kind of directory entry; the plural names are used as directory queries.</summary>
    public enum DirectoryType { User, Users, Asset, Assets, Application, Server }

    public enum DirectoryObjectType { User }

    public enum FollowFilter { None, Following, Unfollowed }

    public enum FavoriteFilter { None, Favorite, Unfavorited }

    public enum MostRecentFilter { All, People, Applications, Assets }

    public enum StoryOrder { ByNewest, ByPost, ByComment, ByUpdate }

    public enum WallFilter { All }

    public enum ActivityFilter { All }

    public enum ActivityType { Comment, Update, Mention }

    public enum PostSearchFilter { Contained }

    public enum FollowSearchFilter { Comment, Post }

    public enum Importance { Critical, Warning, Informational }

    /// <summary>
    /// What a notification is about. The setting-style names carry the label text shown in the
    /// notification settings; the summary-style names classify the notifications a user receives.
    /// </summary>
    public enum NotificationActivity
    {
        [Description("Someone accepts my invitation")] Invite,
        [Description("Someone follows me")] Follow,
        [Description("Someone follows a server I own")] AdminAsset,
        [Description("Someone posts on my wall")] AfterPostOnMyWall,
        [Description("Someone comments on a post on my wall")] AfterCommentOnMyWall,
        [Description("Someone posts on the wall of a server I own")] AfterPostOnAssetWall,
        [Description("Someone comments on a post on the wall of a server I own")] AfterCommentOnAssetWall,
        [Description("Someone comments on my post")] CommentOnMyPost,
        [Description("Someone comments after me")] AfterMyComment,
        [Description("Someone comments on a story I like")] AfterCommentOnStoryILike,
        [Description("Someone comments on a story I follow")] AfterCommentOnStoryIFollow,
        [Description("Someone likes my post or comment")] Like,
        [Description("Someone mentions me")] Mention,
        [Description("Someone mentions a server I own")] AssetMention,
        [Description("Someone comments on a story I am mentioned in")] AfterCommentOnMentionedStory,
        [Description("An application posts an update about a server I own")] AppProfileAdminAsset,
        [Description("An application posts an update on a story I bookmarked")] AppProfileBookmarkedStory,
        [Description("A user I follow updates the profile")] UserProfileFollowUser,
        [Description("An application posts an update about a server I follow")] AppProfileFollowAsset,
        [Description("Invitation accepted")] AcceptInvite,
        [Description("New follower")] Follower,
        [Description("New follower of an object")] ObjectFollower,
        [Description("Post to me")] PostDirect,
        [Description("Post on my wall")] PostMine,
        [Description("Comment to me")] CommentDirect,
        [Description("Several comments")] CommentMultiple,
        [Description("Comment on my post")] CommentMine,
        [Description("Comment on a story I follow")] CommentFollowing,
        [Description("Comment on a related story")] CommentRelated,
        [Description("Comment on an object I follow")] CommentObjectFollower,
        [Description("Several likes")] LikeMultiple,
        [Description("Like of my post or comment")] LikeDirect,
        [Description("Mention of me")] MentionDirect,
        [Description("Several mentions")] MentionMultiple,
        [Description("Application monitoring disabled")] ApplicationMonitoringDisabled,
        [Description("Application callback invalid")] ApplicationInvalidCallback,
        [Description("Added as a favorite")] ProfileAddedFavorite,
        [Description("Removed from favorites")] ProfileRemovedFavorite,
        [Description("Profile updated")] ProfileUpdated,
    }
}
