/*
 * Declares the view, sub-view and internal selection enums, all valued implicitly by declaration
 * order. System.ComponentModel supplies DescriptionAttribute, which attaches display text to
 * individual members.
 */
using System.ComponentModel;

namespace Melretro.Newsfeed.Plugins.UI
{
    #pragma warning disable 1591

    public enum AccountSettingsViewType
    {
        General,
        Notifications
    }

    /// <summary>
    /// Values run from None (0) to StoryDetails (11); ShowDefaultOrExisting is 8 here but 22 in
    /// PulseSubViews, because the two are separate types.
    /// </summary>
    public enum PulseViewType
    {
        None,
        LearnMore,
        SignIn,
        GettingStarted,
        NewsFeed,
        Profile,
        AccountSettings,
        PulseUnavailable,
        ShowDefaultOrExisting,
        EditFollowing,
        Search,
        StoryDetails
    }

    /// <summary>
    /// Members are grouped by name prefix, but the groups are not contiguous in value: PF_Wall is
    /// 21, ShowDefaultOrExisting is 22, then NF_Search is 23.
    /// </summary>
    public enum PulseSubViews
    {
        None,
        [Description("What is Melretro Newsfeed?")]
        GS_WhatIsPulse,
        [Description("How can I use Newsfeed?")]
        GS_Examples,
        [Description("Configure Newsfeed")]
        GS_Admin_ConfigurePulse,
        [Description("Choose Newsfeed Activity")]
        GS_Admin_AppNotifications,
        [Description("Sign up")]
        GS_SignUp,
        [Description("Follow Servers")]
        GS_SignUp_Follow,
        [Description("Begin Using Newsfeed")]
        GS_Finished,
        [Description("Newsfeed")]
        NF_NewsFeed,
        [Description("SQL Servers")]
        NF_Servers,
        [Description("SQL Servers I am following")]
        NF_Servers_Followed,
        [Description("SQL Servers I am not following")]
        NF_Servers_NotFollowed,
        [Description("Colleagues")]
        NF_Users,
        [Description("Colleagues I am following")]
        NF_Users_Followed,
        [Description("Colleagues following me")]
        NF_Users_Followers,
        [Description("Applications")]
        NF_Applications,
        [Description("Favorites")]
        NF_Favorites,
        [Description("Favorite SQL Servers")]
        NF_Favorites_Servers,
        [Description("Favorite Colleagues")]
        NF_Favorites_Users,
        [Description("Favorite Applications")]
        NF_Favorites_Applications,
        [Description("Bookmarked Stories")]
        NF_Bookmarks,
        [Description("Wall")]
        PF_Wall,
        /// <summary>
        /// This is the only member besides None without a Description, so it has no display text.
        /// </summary>
        ShowDefaultOrExisting,
        [Description("Search all objects")]
        NF_Search,
        [Description("Story details")]
        NF_Story
    }

    /// <summary>
    /// NotFollowed is the only member here with a Description.
    /// </summary>
    internal enum SelectionListType
    {
        All,
        Followed,
        [Description("Not followed")]
        NotFollowed,
        Followers
    }

    internal enum SelectionType
    {
        Follow,
        Unfollow,
        Favorite,
        Bookmark,
        Select
    }

    #pragma warning restore 1591
}
