/*
 * Turns grouped notification summaries into JSON for the notifications web page.
 * NotificationSummariesToJson writes an outer List of groups, and each group writes its own List
 * of summaries. Each summary carries a local time, its text, an icon name and a DisplayText in
 * which inline markers such as @[12:Name] have become clickable HTML spans. DisplayText is
 * HTML-encoded before the spans are added and is JSON-escaped afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Melretro.Newsfeed.Shared.DataModel;
using Melretro.Newsfeed.Shared.Services;
using Melretro.Newsfeed.Plugins.Objects;
using TracerX;

namespace Melretro.Newsfeed.Plugins.UI.Views
{
    public static class NotificationUtility
    {
        private static readonly Logger Log = Logger.GetLogger(typeof(NotificationUtility));

        public static string NotificationSummariesToJson(List<NotificationSummaryGroup> objects)
        {
            StringBuilder response = new StringBuilder();
            response.Append("{");
            response.Append("\"List\":[");

            for (int i = 0; i < objects.Count; i++)
            {
                response.Append(NotificationSummaryListToJson(i, objects[i]));
                if (i < objects.Count - 1)
                {
                    response.Append(",");
                }
            }

            response.Append("]}");
            return response.ToString();
        }

        /// <summary>
        /// The group's Index counts groups, while the summaries inside restart their own Index at 0
        /// within each group.
        /// </summary>
        public static string NotificationSummaryListToJson(int idx, NotificationSummaryGroup group)
        {
            StringBuilder response = new StringBuilder();
            response.Append("{");
            response.Append(string.Format("\"Index\":{0},", idx));
            response.Append(string.Format("\"SummaryGroup\":\"{0}\",", group.GroupName));
            response.Append("\"List\":[");
            for (int i = 0; i < group.SummaryList.Count; i++)
            {
                response.Append(NotificationSummaryToJson(i, group.SummaryList[i]));
                if (i < group.SummaryList.Count - 1)
                {
                    response.Append(",");
                }
            }
            response.Append("]}");
            return response.ToString();
        }

        public static string NotificationSummaryToJson(int idx, NotificationSummary summary)
        {
            StringBuilder response = new StringBuilder();
            response.Append("{");
            response.Append(string.Format("\"Index\":{0},", idx));
            // The UTC time is converted to the machine's local zone and written as hour, minutes
            // and the AM/PM designator, lower-cased. In a culture that uses AM/PM, 14:05 local
            // becomes "2:05pm".
            response.Append(string.Format("\"LastUpdate\":\"{0}\",", summary.UTCLastUpdate.ToLocalTime().ToString("h:mmtt").ToLower()));
            response.Append(string.Format("\"Text\":\"{0}\",", StoryUtility.EscapeJson(summary.Text)));
            response.Append(string.Format("\"DisplayText\":\"{0}\",", StoryUtility.EscapeJson(ProcessTextLinks(summary))));

            // Activities not listed below keep the generic notificationsicon. Several related
            // activities share one icon; for example, all six comment kinds map to Comment16.
            string image = "notificationsicon";
            switch (summary.NotificationActivity)
            {
                case NotificationActivity.AcceptInvite:
                    image = "InviteAccepted16";
                    break;
                case NotificationActivity.Follower:
                case NotificationActivity.ObjectFollower:
                    image = "Follower16";
                    break;
                case NotificationActivity.PostDirect:
                case NotificationActivity.PostMine:
                    image = "Post16";
                    break;
                case NotificationActivity.CommentDirect:                
                case NotificationActivity.CommentMultiple:
                case NotificationActivity.CommentMine:
                case NotificationActivity.CommentFollowing:
                case NotificationActivity.CommentRelated:
                case NotificationActivity.CommentObjectFollower:
                    image = "Comment16";
                    break;
                case NotificationActivity.LikeDirect:
                case NotificationActivity.LikeMultiple:
                    image = "Like16";
                    break;
                case NotificationActivity.MentionDirect:
                case NotificationActivity.MentionMultiple:
                    image = "Mention16";
                    break;
                case NotificationActivity.ApplicationMonitoringDisabled:
                case NotificationActivity.ApplicationInvalidCallback:
                    image = "ApplicationUpdate16";
                    break;
                case NotificationActivity.ProfileAddedFavorite:
                case NotificationActivity.ProfileRemovedFavorite:
                case NotificationActivity.ProfileUpdated:
                    image = "Profile16";
                    break;
            }
            response.Append(string.Format("\"ImageName\":\"{0}\"", image));
            response.Append("}");
            return response.ToString();
        }

        /// <summary>
        /// Works in a fixed order: HTML-encode the text (null becomes empty), then replace each
        /// marker form. Encoding first turns any &lt; or &amp; already in the text into entities
        /// before the spans are added. The marker characters @ [ ] : ( ) and digits are unchanged
        /// by HtmlEncode, so the patterns still match.
        /// </summary>
        private static string ProcessTextLinks(NotificationSummary summary)
        {
            // Plain id marker: @[42:Ann] becomes a span calling ViewWall('42') and showing Ann.
            // Only digits may follow the bracket before the colon, so named forms such as
            // @[Post(7):x] never match here. Name is lazy and stops at the first ].
            Regex _regex = new Regex(@"@\[(?<Id>\d*?):(?<Name>.*?)]",
                   RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace | RegexOptions.CultureInvariant);
            // IgnoreCase lets post( or POST( match as well. The Id inside the parentheses is
            // passed to ViewStory.
            Regex _regexPost = new Regex(@"@\[Post\((?<Id>\d*?)\):(?<Name>.*?)]",
                   RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace | RegexOptions.CultureInvariant);
            Regex _regexComment = new Regex(@"@\[Comment\((?<Id>\d*?)\):(?<Name>.*?)]",
                   RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace | RegexOptions.CultureInvariant);
            Regex _regexInfo = new Regex(@"@\[Info\((?<Id>\d*?)\):(?<Name>.*?)]",
                   RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace | RegexOptions.CultureInvariant);
            Regex _regexList = new Regex(@"@\[ObjectList\((?<Id>\d*?)\):(?<Name>.*?)]",
                   RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace | RegexOptions.CultureInvariant);

            string result = WebUtility.HtmlEncode(summary.Text ?? string.Empty);
            string newString = string.Empty;

            newString = "<span class=\"actionlink\" onclick=\"ViewWall('${Id}');\" onmouseover=\"$(this).addClass('hoverlinkactive');\" onmouseout=\"$(this).removeClass('hoverlinkactive');\">${Name}</span>";
            result = _regex.Replace(result, newString);

            newString = "<span class=\"actionlink\" onclick=\"ViewStory('${Id}');\" onmouseover=\"$(this).addClass('hoverlinkactive');\" onmouseout=\"$(this).removeClass('hoverlinkactive');\">${Name}</span>";
            result = _regexPost.Replace(result, newString);

            // Comment markers lose their link and keep only their Name text.
            newString = "${Name}";
            result = _regexComment.Replace(result, newString);
            
            newString = "<span class=\"actionlink\" onclick=\"ViewProfile('${Id}');\" onmouseover=\"$(this).addClass('hoverlinkactive');\" onmouseout=\"$(this).removeClass('hoverlinkactive');\">${Name}</span>";
            // Info markers link to ViewProfile with their Id.
            result = _regexInfo.Replace(result, newString);

            // Every ObjectList marker in the text gets the same data attribute: all of
            // summary.ObjectList joined by commas, whatever Id the marker holds. The ${{Name}}
            // escapes the braces for string.Format, so the regex receives ${Name}.
            newString = string.Format("<span class=\"actionlink\" onclick=\"ViewList(this);\" onmouseover=\"$(this).addClass('hoverlinkactive');\" onmouseout=\"$(this).removeClass('hoverlinkactive');\" data='{0}'>${{Name}}</span>", GetListToString(summary.ObjectList));            
            result = _regexList.Replace(result, newString);
            
            return result;
        }

        /// <summary>
        /// Joins ids with commas and no spaces. [3, 7, 9] gives "3,7,9", and an empty list gives an
        /// empty string.
        /// </summary>
        private static string GetListToString(IList<int> data)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < data.Count; i++)
            {
                sb.Append(data[i]);
                if (i < data.Count - 1)
                {
                    sb.Append(",");
                }
            }
            return sb.ToString();
        }
    }
}
