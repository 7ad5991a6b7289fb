/*
 * Lists log levels whose implicit values rise from Error (0) to Verbose (3).
 */
namespace Melretro.Newsfeed.Plugins.Objects
{
    public enum LogLevel
    {
        Error,
        Warning,
        Debug,
        Verbose
    }
}
