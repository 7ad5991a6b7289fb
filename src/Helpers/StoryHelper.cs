/*
 * Holds the StoryAction and StoryActionResult enums, which are numbered implicitly from zero in
 * declaration order.
 */
namespace Melretro.Newsfeed.Plugins.Helpers
{
    public enum StoryAction
    {
        ApplicationAction,
        Bookmark,
        DeleteComment,
        Comment,
        Follow,
        Like,
        Refresh,
        ShowAllComments,
        ShowAllCommentsAndUpdates,
        ShowAllUpdates,
        ShowLikes,
        ShowFollows,
        ShowObjectWall,
        TextLink,
        Unbookmark,
        Unfollow,
        Unlike
    }

    public enum StoryActionResult
    {
        /// <summary>
        /// Ok is zero, so an unset or default StoryActionResult reads as Ok.
        /// </summary>
        Ok,
        Failed,
        Deleted,
        CommentDeleted,
        Error
    }
}
