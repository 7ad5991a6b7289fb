// Stand-in for the shared assembly Melretro.Newsfeed.Shared, written from the plug-in's callers.
// Help topics and display times.
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;

namespace Melretro.Newsfeed.Shared
{
    /// <summary>
    /// Opens help topics. The ini file named by SetIniFileName has a [Help] section whose Url= key
    /// points at the folder or web address that holds the topic pages.
    /// </summary>
    public static class ApplicationHelper
    {
        private static string _iniFileName;

        /// <summary>Sets the ini file that names the help location; a relative name is looked up beside this assembly, then in the application folder.</summary>
        public static void SetIniFileName(string iniFileName)
        {
            _iniFileName = iniFileName;
        }

        /// <summary>Opens the help topic (a page name such as "Start Help.htm") in the system's browser; on any failure it just returns.</summary>
        public static void ShowHelpTopic(string topic)
        {
            try
            {
                string iniPath = FindIniFile();
                if (iniPath == null || string.IsNullOrEmpty(topic))
                    return;

                string location = ReadIniValue(iniPath, "Help", "Url");
                if (string.IsNullOrEmpty(location))
                    return;

                Uri baseUri;
                if (!Uri.TryCreate(location, UriKind.Absolute, out baseUri))
                {
                    // A folder, relative to the ini file when not rooted.
                    string folder = Path.Combine(Path.GetDirectoryName(iniPath), location);
                    baseUri = new Uri(Path.GetFullPath(folder));
                }

                string baseText = baseUri.AbsoluteUri;
                if (!baseText.EndsWith("/"))
                    baseText += "/";
                var address = new Uri(new Uri(baseText), Uri.EscapeDataString(topic));
                Process.Start(new ProcessStartInfo(address.AbsoluteUri) { UseShellExecute = true });
            }
            catch (Exception)
            {
                // Help is best effort.
            }
        }

        private static string FindIniFile()
        {
            if (string.IsNullOrEmpty(_iniFileName))
                return null;
            if (Path.IsPathRooted(_iniFileName))
                return File.Exists(_iniFileName) ? _iniFileName : null;

            string[] folders =
            {
                Path.GetDirectoryName(typeof(ApplicationHelper).Assembly.Location),
                AppDomain.CurrentDomain.BaseDirectory
            };
            foreach (string folder in folders)
            {
                if (string.IsNullOrEmpty(folder))
                    continue;
                string path = Path.Combine(folder, _iniFileName);
                if (File.Exists(path))
                    return path;
            }
            return null;
        }

        private static string ReadIniValue(string path, string section, string key)
        {
            string current = null;
            foreach (string rawLine in File.ReadAllLines(path))
            {
                string line = rawLine.Trim();
                if (line.Length == 0 || line[0] == ';' || line[0] == '#')
                    continue;
                if (line[0] == '[' && line.EndsWith("]"))
                {
                    current = line.Substring(1, line.Length - 2).Trim();
                    continue;
                }
                int eq = line.IndexOf('=');
                if (eq > 0 && string.Equals(current, section, StringComparison.OrdinalIgnoreCase)
                    && string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    return line.Substring(eq + 1).Trim().Trim('"');
                }
            }
            return null;
        }
    }

    public static class Utility
    {
        /// <summary>
        /// Says how long ago postTime was, seen at currentTime (both in the same time zone):
        /// "just now", "5 minutes ago", "3 hours ago", "yesterday at 4:05pm", "Monday at 4:05pm",
        /// "March 5 at 4:05pm", or "March 5, 2011 at 4:05pm".
        /// </summary>
        public static string DisplayTime(DateTime postTime, DateTime currentTime)
        {
            TimeSpan age = currentTime - postTime;
            CultureInfo culture = CultureInfo.CurrentCulture;
            string clock = postTime.ToString("h:mmtt", culture).ToLower(culture);

            if (age.TotalMinutes < 1)
                return "just now";
            if (age.TotalHours < 1)
                return Plural((int)age.TotalMinutes, "minute") + " ago";
            if (postTime.Date == currentTime.Date)
                return Plural((int)age.TotalHours, "hour") + " ago";
            if (postTime.Date == currentTime.Date.AddDays(-1))
                return "yesterday at " + clock;
            if (postTime.Date > currentTime.Date.AddDays(-7))
                return postTime.ToString("dddd", culture) + " at " + clock;
            if (postTime.Year == currentTime.Year)
                return postTime.ToString("MMMM d", culture) + " at " + clock;
            return postTime.ToString("MMMM d, yyyy", culture) + " at " + clock;
        }

        private static string Plural(int count, string unit)
        {
            return count == 1 ? "1 " + unit : count + " " + unit + "s";
        }
    }
}
