/*
 * Declares the internal ActivityViewType and ActivityMouseMoveResult enums, whose default values
 * are TopNews and None.
 */
namespace Melretro.Newsfeed.Plugins.UI
{
    internal enum ActivityViewType
    {
        TopNews,
        MostRecentActivity,
        MostRecentPosts,
        MostRecentComments,
        MostRecentUpdates,
        Wall,
        Bookmarked,
        Story
    };

    internal enum ActivityMouseMoveResult
    {
        None,
        RedrawDefault,
        RedrawIsLink,
        RedrawIsTextBox
    }
}
