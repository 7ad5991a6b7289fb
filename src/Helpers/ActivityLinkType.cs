/*
 * Defines two link kinds, with Object as 0 and Metric as 1.
 */
namespace Melretro.Newsfeed.Plugins.Helpers
{
    public enum ActivityLinkType
    {
        Object,
        Metric
    }
}
