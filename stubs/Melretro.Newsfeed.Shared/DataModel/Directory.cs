// Stand-in for the shared assembly Melretro.Newsfeed.Shared, written from the plug-in's callers.
// Directory entries (users, assets, applications) as they travel through IPulseRemotingService.
using System;

namespace Melretro.Newsfeed.Shared.DataModel
{
    /// <summary>An entry of the directory: a user, an asset (server) or an application.</summary>
    public interface IDirectoryObject
    {
        int Id { get; }
        string Name { get; }
        string Alias { get; set; }
        string ShortName { get; set; }
        int ImageId { get; }
        bool IsDeleted { get; }
        bool IsDisabled { get; }
        int? OwnerId { get; }
    }

    /// <summary>Counters kept for a user beside the directory entry.</summary>
    public interface IDirectoryObjectEx
    {
        Favorite[] Favorites { get; }
        int BookmarkCount { get; }
        int NotificationCount { get; }
    }

    /// <summary>Fields common to users, assets and applications.</summary>
    [Serializable]
    public abstract class DirectoryObjectBase : IDirectoryObject
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Alias { get; set; }
        public string ShortName { get; set; }
        public int ImageId { get; set; }
        public bool IsDeleted { get; set; }
        public bool IsDisabled { get; set; }
        public int? OwnerId { get; set; }
    }

    /// <summary>A person; Name holds the e-mail address and ShortName the user name.</summary>
    [Serializable]
    public class User : DirectoryObjectBase
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string FullName { get { return ((FirstName ?? string.Empty) + " " + (LastName ?? string.Empty)).Trim(); } }
        public string Title { get; set; }
        public string WorkPhone { get; set; }
        public string MobilePhone { get; set; }
    }

    [Serializable]
    public class Asset : DirectoryObjectBase
    {
        public AssetType AssetType { get; set; }
    }

    [Serializable]
    public class Application : DirectoryObjectBase
    {
        public string ApplicationType { get; set; }
        public string EndPoint { get; set; }
    }

    [Serializable]
    public class UserEx : IDirectoryObjectEx
    {
        public Favorite[] Favorites { get; set; }
        public int BookmarkCount { get; set; }
        public int NotificationCount { get; set; }
    }

    /// <summary>
    /// Type argument of IPulseRemotingService.GetDirectory: the server builds the entries it returns
    /// as the plain User, Asset and Application classes above.
    /// </summary>
    [Serializable]
    public class DefaultDirectoryObjectFactory
    {
    }

    /// <summary>Facts about the server instance.</summary>
    [Serializable]
    public class AdminInfo
    {
    }

    /// <summary>A user's rights on one asset as an application sees it.</summary>
    [Serializable]
    public class ApplicationAsset
    {
        public int AppId { get; set; }
        public int PulseId { get; set; }
        public int? AppAssetId { get; set; }
        public Permission Rights { get; set; }
    }

    [Serializable]
    public class ImageData
    {
        public byte[] Data { get; set; }
        public ImageType ImageType { get; set; }
    }

    /// <summary>Per-user e-mail notification choices.</summary>
    [Serializable]
    public class NotificationConfig
    {
        public NotificationConfig()
        {
            IgnoredAssets = new System.Collections.Generic.List<int>();
        }

        public int UserId { get; set; }
        public bool Enabled { get; set; }
        public bool AcceptInvite { get; set; }
        public bool FollowUser { get; set; }
        public bool FollowOwnedAsset { get; set; }
        public bool PostWall { get; set; }
        public bool CommentWall { get; set; }
        public bool OwnedAssetPost { get; set; }
        public bool OwnedAssetComment { get; set; }
        public bool CommentOnYourPost { get; set; }
        public bool CommentAfter { get; set; }
        public bool CommentOnLikedStory { get; set; }
        public bool CommentOnBookmarkStory { get; set; }
        public bool Likes { get; set; }
        public bool Mentions { get; set; }
        public bool MentionsOwnedAsset { get; set; }
        public bool CommentsAfterMentions { get; set; }
        public bool OwnedAppUpdate { get; set; }
        public bool BookmarkedStoryAppUpdate { get; set; }
        public bool FollowingUserUpdates { get; set; }
        public bool FollowingAssetUpdates { get; set; }
        public bool PulseProductNews { get; set; }
        /// <summary>Ids of the assets whose notifications the user does not want.</summary>
        public System.Collections.Generic.List<int> IgnoredAssets { get; set; }
    }
}
