/*
 * Builds JSON text by hand for news feed stories and their comments, with HTML fragments for
 * mentions, likes, follows and expandable text embedded as string values. StorytoJson and
 * StoryCommentToJson first rewrite Text and the user names on the object passed in, adding <wbr/>
 * break markers. Those changes stay on the object after the call. Every later helper then reads
 * the marked text. The current user's id is read from NewsFeedView2.CurrentUser for the likes and
 * follows fields. Story is passed wherever a StoryComment is taken, so the comment helpers serve
 * both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Melretro.Newsfeed.Shared.DataModel;
using Melretro.Newsfeed.Shared.Common;
using System.Text.RegularExpressions;
using System.Xml;
using System.Collections;
using System.Web;

namespace Melretro.Newsfeed.Plugins.UI.Views
{
    public static class StoryUtility
    {
        
        #region Methods



        /// <summary>
        /// Wraps each StorytoJson result in one array with commas only between items; an empty list
        /// gives "[]" and a null list throws on Count.
        /// </summary>
        public static string StoriesToJson(List<Story> stories)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("[");
            for (int i = 0; i < stories.Count; i++)
            {
                builder.Append(StorytoJson(stories[i]));
                if (i < stories.Count - 1)
                    builder.Append(",");
            }
            builder.Append("]");

            return builder.ToString();
        }

        /// <summary>
        /// Placeholder for a story that could not be returned; Valid is a quoted string here ("0")
        /// just as it is ("1") in StorytoJson.
        /// </summary>
        public static string MissingStoryToJson(int postId)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("{");
            builder.Append("\"Valid\":\"0\",");
            builder.Append(string.Format("\"PostId\":{0}", postId));
            builder.Append("}");

            return builder.ToString();
        }

        public static string StorytoJson(Story story)
        {
            // The name is saved before ProcessLongWord adds <wbr/> markers, so FromUserNameRaw
            // carries the unmarked value while FromUserName carries the marked one.
            string rawFromUserName = story.FromUserName;
            // This mutates the caller's story, and Text, ShortText and ExpandoText below all read
            // the marked text, so these three lines must run before any field that uses it.
            story.Text = StoryUtility.ProcessForLongWords(story.Text);
            story.FromUserName = StoryUtility.ProcessLongWord(story.FromUserName);
            story.ToUserName = StoryUtility.ProcessLongWord(story.ToUserName);
            // Filled by GetShortText through its out parameter, so the ShortText line must stay
            // before the HasTwoLines line.
            bool hasTwoLines = false;
            StringBuilder builder = new StringBuilder();
            builder.Append("{");
            builder.Append("\"Valid\":\"1\",");
            // Values without EscapeJson are written with their ToString form; numeric ids and
            // counts are unquoted, while these enum-like fields are quoted.
            builder.Append(string.Format("\"ActivityType\":\"{0}\",", story.Activity));
            builder.Append(string.Format("\"ApplicationId\":{0},", story.ApplicationId));
            builder.Append(string.Format("\"ApplicationName\":\"{0}\",", EscapeJson(story.ApplicationName)));
            builder.Append(string.Format("\"CommentId\":{0},", story.CommentId));
            builder.Append(string.Format("\"CorrelationId\":\"{0}\",", story.CorrelationId));
            builder.Append(string.Format("\"FromUserId\":{0},", story.FromUserId));
            builder.Append(string.Format("\"FromImageId\":{0},", story.FromImageId));
            builder.Append(string.Format("\"FromUserName\":\"{0}\",", EscapeJson(story.FromUserName)));
            builder.Append(string.Format("\"FromUserNameRaw\":\"{0}\",", EscapeJson(rawFromUserName)));
            // Cast to int yet placed in quotes, so the JSON holds a string such as "2" rather than
            // a number.
            builder.Append(string.Format("\"FromObjectType\":\"{0}\",", (int)story.FromObjectType));
            builder.Append(string.Format("\"Importance\":\"{0}\",", story.Importance));
            builder.Append(string.Format("\"IsBookmarked\":{0},", BoolToJson(story.IsBookmarked)));
            builder.Append(string.Format("\"IsPrivate\":{0},", BoolToJson(story.IsPrivate)));
            builder.Append(string.Format("\"NumberComments\":{0},", story.NumberComments));
            builder.Append(string.Format("\"NumberFollowers\":{0},", story.NumberFollowers));
            builder.Append(string.Format("\"NumberLikes\":{0},", story.NumberLikes));
            builder.Append(string.Format("\"NumberUpdates\":{0},", story.NumberUpdates));
            // Sum of comments and updates, e.g. 3 comments and 2 updates give 5.
            builder.Append(string.Format("\"TotalComments\":{0},", story.NumberComments + story.NumberUpdates));
            builder.Append(string.Format("\"PostId\":{0},", story.PostId));
            builder.Append(string.Format("\"Text\":\"{0}\",", EscapeJson(ProcessAtMentions(story))));
            // GetShortText and GetExpandoText return already escaped text, so no EscapeJson call
            // wraps them.
            builder.Append(string.Format("\"ShortText\":\"{0}\",", GetShortText(story, out hasTwoLines)));
            builder.Append(string.Format("\"HasTwoLines\":{0},", BoolToJson(hasTwoLines)));
            builder.Append(string.Format("\"ExpandoText\":\"{0}\",", GetExpandoText(story)));
            builder.Append(string.Format("\"ToUserId\":{0},", story.ToUserId));
            builder.Append(string.Format("\"ToUserName\":\"{0}\",", EscapeJson(story.ToUserName)));

            // A manual enumerator writes the comma only before the second and later items; a null
            // Comments collection yields an empty array.
            builder.Append("\"Comments\":[");
            if (story.Comments != null)
            {
                IEnumerator<StoryComment> enumerator = story.Comments.GetEnumerator();
                if (enumerator.MoveNext())
                {
                    builder.Append(StoryCommentToJson(enumerator.Current));
                    while (enumerator.MoveNext())
                    {
                        builder.Append(",");
                        builder.Append(StoryCommentToJson(enumerator.Current));
                    }
                }
            }
            builder.Append("],");
            
            builder.Append(string.Format("\"Likes\":{0},", ArrayToString(story.Likes)));
            // Written as 1 or 0, not as a JSON boolean, unlike IsFollowing.
            builder.Append(string.Format("\"LikesThis\":{0},", DoesLikeThis(NewsFeedView2.CurrentUser.Id, story.Likes)));
            builder.Append(string.Format("\"LikesText\":\"{0}\",", EscapeJson(GetLikesText(NewsFeedView2.CurrentUser.Id, story.Likes, story.CommentId))));
            builder.Append(string.Format("\"IsFollowing\":{0},", BoolToJson(DirectoryUtility.IsFollowing(story.Follows, NewsFeedView2.CurrentUser.Id))));
            builder.Append(string.Format("\"Follows\":{0},", ArrayToString(story.Follows)));
            builder.Append(string.Format("\"FollowsText\":\"{0}\",", EscapeJson(GetFollowsText(NewsFeedView2.CurrentUser.Id, story.Follows, story.CommentId))));
            // When the date is null the null argument formats as an empty string, giving "";
            // otherwise the time is converted to the server's local zone and formatted with the
            // current culture.
            builder.Append(string.Format("\"UTCLastActivity\":\"{0}\",", story.UTCLastActivity.HasValue ? story.UTCLastActivity.Value.ToLocalTime() : story.UTCLastActivity));
            builder.Append(string.Format("\"UTCLastComment\":\"{0}\",", story.UTCLastComment.HasValue ? story.UTCLastComment.Value.ToLocalTime() : story.UTCLastComment));
            builder.Append(string.Format("\"UTCLastUpdate\":\"{0}\",", story.UTCLastUpdate.HasValue ? story.UTCLastUpdate.Value.ToLocalTime() : story.UTCLastUpdate));
            // The last property carries no trailing comma, keeping the object well formed.
            builder.Append(string.Format("\"UTCPublished\":\"{0}\"", story.UTCPublished.ToLocalTime()));
            builder.Append("}");

            return builder.ToString();
        }

        /// <summary>
        /// Same array wrapping as StoriesToJson, applied to StoryCommentToJson.
        /// </summary>
        public static string StoryCommentsToJson(List<StoryComment> comments)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("[");
            for (int i = 0; i < comments.Count; i++)
            {
                builder.Append(StoryCommentToJson(comments[i]));
                if (i < comments.Count - 1)
                    builder.Append(","); // comma on all but the last
            }
            builder.Append("]");

            return builder.ToString();
        }

        /// <summary>
        /// Placeholder for a comment that could not be returned, keyed by CommentId instead of
        /// PostId.
        /// </summary>
        public static string MissingCommentToJson(int commentId)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("{");
            builder.Append("\"Valid\":\"0\",");
            builder.Append(string.Format("\"CommentId\":{0}", commentId));
            builder.Append("}");

            return builder.ToString();
        }

        /// <summary>
        /// Same steps as StorytoJson for the fields a comment has, including the mutation of Text
        /// and FromUserName on the object passed in.
        /// </summary>
        public static string StoryCommentToJson(StoryComment comment)
        {
            string rawFromUserName = comment.FromUserName;
            comment.Text = StoryUtility.ProcessForLongWords(comment.Text);
            comment.FromUserName = StoryUtility.ProcessLongWord(comment.FromUserName);
            StringBuilder builder = new StringBuilder();
            builder.Append("{");
            builder.Append("\"Valid\":\"1\",");
            builder.Append(string.Format("\"ActivityType\":\"{0}\",", comment.Activity));
            builder.Append(string.Format("\"CommentId\":{0},", comment.CommentId));
            builder.Append(string.Format("\"FromUserId\":{0},", comment.FromUserId));
            builder.Append(string.Format("\"FromImageId\":{0},", comment.FromImageId));
            builder.Append(string.Format("\"FromUserName\":\"{0}\",", EscapeJson(comment.FromUserName)));
            builder.Append(string.Format("\"FromUserNameRaw\":\"{0}\",", EscapeJson(rawFromUserName)));
            builder.Append(string.Format("\"FromObjectType\":\"{0}\",", (int)comment.FromObjectType));
            builder.Append(string.Format("\"Importance\":\"{0}\",", comment.Importance));
            builder.Append(string.Format("\"NumberLikes\":{0},", comment.NumberLikes));
            builder.Append(string.Format("\"PostId\":{0},", comment.PostId));
            builder.Append(string.Format("\"Text\":\"{0}\",", EscapeJson(ProcessAtMentions(comment))));
            builder.Append(string.Format("\"ExpandoText\":\"{0}\",", GetExpandoText(comment)));
            builder.Append(string.Format("\"Likes\":{0},", ArrayToString(comment.Likes)));
            builder.Append(string.Format("\"LikesThis\":{0},", DoesLikeThis(NewsFeedView2.CurrentUser.Id, comment.Likes)));
            builder.Append(string.Format("\"LikesText\":\"{0}\",", EscapeJson(GetLikesText(NewsFeedView2.CurrentUser.Id, comment.Likes, comment.CommentId))));
            builder.Append(string.Format("\"UTCPublished\":\"{0}\"", comment.UTCPublished.ToLocalTime()));
            builder.Append("}");

            return builder.ToString();
        }

        /// <summary>
        /// Membership test returned as 1 or 0 for direct use in JSON; a null likes array throws.
        /// </summary>
        private static int DoesLikeThis(int currentUserId, int[] likes)
        {
            return Array.Exists<int>(likes, x => x == currentUserId) ? 1 : 0;
        }
        private static string ProcessAtMentions(StoryComment comment)
        {
            return ProcessAtMentions(comment, true, true);
        }
        /// <summary>
        /// Runs two passes over comment.Text and then normalises line breaks; the original Text is
        /// not changed. The first pass turns user mentions into clickable spans. For "@[42:Ann
        /// Lee]", ':' is at index 4, so the id is the 2 chars from index 2, "42", and the name is
        /// the 7 chars between ':' and ']', "Ann Lee".
        /// </summary>
        private static string ProcessAtMentions(StoryComment comment, bool withLineBreakReplacement, bool useLinks)
        {
            if (string.IsNullOrEmpty(comment.Text))
                return string.Empty;

            Regex r = new Regex(@"@\[[0-9]+:[a-zA-Z0-9/\s\\_\-']+\]", RegexOptions.IgnoreCase);
            MatchCollection matches = null;

            string href = string.Empty;
            string id = string.Empty;
            string name = string.Empty;
            int pos = 0;
            Dictionary<string, bool> matched = new Dictionary<string, bool>();
            string text = comment.Text;

            matches = r.Matches(text);
            foreach (Match m in matches)
            {
                // Replace swaps every copy of a mention at once, so the dictionary skips repeats
                // of the same mention text.
                if (!matched.ContainsKey(m.Value))
                {
                    matched.Add(m.Value, true);
                    pos = m.Value.IndexOf(":");
                    id = m.Value.Substring(2, pos - 2);
                    name = m.Value.Substring(pos + 1, m.Value.Length - pos - 2);
                    name = ProcessLongWord(name);
                    href = string.Format("<span class=\"actionlink\" onclick=\"ViewWall('{0}');\" onmouseover=\"$(this).addClass('hoverlinkactive');\" onmouseout=\"$(this).removeClass('hoverlinkactive');\">{1}</span>", id, name);
                    // With useLinks false only the display name is kept, which GetShortText uses
                    // for plain text.
                    if (!useLinks)
                        href = name;
                    text = text.Replace(m.Value, href);
                }
            }
            // Template that both finds the placeholders written below, with empty first, second
            // and fourth arguments, and builds their filled-in form.
            string running_app_target = "DoAppAction('{0}','{1}','{2}','{3}')";

            // Now handle any app mentions
            Regex ra = new Regex(@"@\[(?<Action>.*?):(?<Name>.*?)]", RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace | RegexOptions.CultureInvariant);
            // Only @[x:y] text left by the first pass is found here; it is rewritten only when the
            // comment carries Vars, otherwise it stays as typed.
            matches = ra.Matches(text);
            if (matches.Count > 0 && !String.IsNullOrEmpty(comment.Vars))
            {
                // ${Action} and ${Name} are the regex's named-group substitutions, so each match
                // becomes a span calling DoAppAction with only the action filled in.
                href = "<span class=\"actionlink\" onclick=\"DoAppAction('','','${Action}','');\" onmouseover=\"$(this).addClass('hoverlinkactive');\" onmouseout=\"$(this).removeClass('hoverlinkactive');\">${Name}</span>";
                if (!useLinks)
                    href = "${Name}";
                // Matches were collected at 352 before this replace, so the loop below can still
                // read each action from them.
                text = ra.Replace(text, href);
                if (useLinks)
                {
                    // Vars must be XML whose first node is a Vars element holding Var elements
                    // with a name attribute. Invalid XML throws from LoadXml. A repeated name
                    // throws from Add, and a missing attribute throws on Value.
                    Dictionary<string, string> Vars = new Dictionary<string, string>();
                    XmlDocument xmldoc = new XmlDocument();
                    // With no resolver, external resources referenced by the XML are not fetched.
                    xmldoc.XmlResolver = null;
                    xmldoc.LoadXml(comment.Vars);
                    XmlNode vars = xmldoc.FirstChild;
                    if (vars.Name == "Vars" && vars.HasChildNodes)
                    {
                        foreach (XmlNode child in vars.ChildNodes)
                        {
                            if (child.Name == "Var")
                            {
                                Vars.Add(child.Attributes["name"].Value, child.InnerText);
                            }
                        }
                    }
                    foreach (Match m in matches)
                    {
                        // The action text doubles as the variable key, e.g. action "open" with a
                        // Var named "open" holding "7" turns DoAppAction('','','open','') into
                        // DoAppAction('0','<FromUserId>','open','7').
                        pos = m.Value.IndexOf(":");
                        id = m.Value.Substring(2, pos - 2);
                        if (Vars.TryGetValue(id, out name))
                        {
                            text = text.Replace(String.Format(running_app_target, String.Empty, String.Empty, id, String.Empty), String.Format(running_app_target, 0, comment.FromUserId, id, name));
                        }
                    }
                }
            }

            // Each \r\n becomes <br/>, then any remaining run of two or more breaks collapses to
            // one <br />; single \n or \r stay and are escaped later by EscapeJson.
            if (withLineBreakReplacement)
            {
                text = text.Replace("\r\n", "<br/>");
                text = Regex.Replace(text, @"(?:\r\n|\r(?!\n)|(?!<\r)\n){2,}", "<br />");
            }
            else
            {
                // Same reduction, but to spaces, giving single-line text for the short preview.
                text = text.Replace("\r\n", " ");
                text = Regex.Replace(text, @"(?:\r\n|\r(?!\n)|(?!<\r)\n){2,}", " ");
            }
            return text;
        }

        /// <summary>
        /// Convert a bool value to a Json bool value
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public static string BoolToJson(bool val)
        {
            // "True" and "False" lowered to the JSON literals true and false.
            return val.ToString().ToLower();
        }

        /// <summary>
        /// Escapse Json special characters into properly encoded format.
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static string EscapeJson(string text)
        {
            if (string.IsNullOrEmpty(text))
                return string.Empty;

            // Backslashes are doubled first so the backslashes added by the later escapes are not
            // doubled again; null or empty input gives an empty string.
            text = text.Replace(@"\", @"\\");
            text = text.Replace("\b", @"\b");
            text = text.Replace("\t", @"\t");
            text = text.Replace("\n", @"\n");
            text = text.Replace("\f", @"\f");
            text = text.Replace("\r", @"\r");
            text = text.Replace("'", @"'");
            text = text.Replace("\"", @"\""");

            return text;
        }

        /// <summary>
        /// Builds a bracketed list from each element's ToString, e.g. {3,8} gives [3,8]; a null
        /// array throws on Length.
        /// </summary>
        public static string ArrayToString<T>(T[] array)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("[");
            for (int i = 0; i < array.Length; i++)
            {
                builder.Append(array[i].ToString());
                if (i < array.Length - 1)
                    builder.Append(",");
            }
            builder.Append("]");

            return builder.ToString();
        }

        /// <summary>
        /// Builds the likes sentence as HTML. The cases depend on the like count and whether the
        /// current user is among them. For user 5 and likes {5,9,12} it gives "You and 2 others
        /// like this", with data '9,12' listing the other ids. An empty array gives "".
        /// </summary>
        private static string GetLikesText(int currentUserId, int[] likes, int objectid)
        {
            if (likes.Length == 0)
                return string.Empty;

            string likesText = string.Empty;
            bool doesLikeThis = (DoesLikeThis(currentUserId, likes) == 1);
            if (doesLikeThis)
            {
                if (likes.Length == 1)
                    likesText = "You like this";
                else if (likes.Length == 2)
                {
                    // With exactly two likes including the current user, the other entry is the
                    // one named.
                    int id = likes[0] == currentUserId ? likes[1] : likes[0];
                    // The name goes through ProcessLongWord so a long name gets break markers like
                    // the other displayed names.
                    string name = ProcessLongWord(PulseModel.Default.GetPulseUserName(id));
                    likesText = string.Format("You and <span class='actionlink' onclick='ViewWall({0});' data='{0}'>{1}</span> like this", id, name);
                }
                else
                    likesText = string.Format("You and <span class='actionlink' onclick='ViewLikesList(this);' data='{0}'>{1} others</span> like this",
                        GetArrayToString(currentUserId, likes), likes.Length - 1);
            }
            else
            {
                if (likes.Length == 1)
                {
                    int id = likes[0];
                    string name = ProcessLongWord(PulseModel.Default.GetPulseUserName(id));
                    likesText = string.Format("<span class='actionlink' onclick='ViewWall({0});' data='{0}'>{1}</span> likes this", id, name);
                }
                else
                    likesText = string.Format("<span class='actionlink' onclick='ViewLikesList(this);' data='{0}'>{1} others</span> like this",
                        GetArrayToString(currentUserId, likes), likes.Length);
            }
            return likesText;
        }

        /// <summary>
        /// Same case structure as GetLikesText for followers, with DirectoryUtility.IsFollowing
        /// choosing the "You" branches; every link here calls ViewFollowsList, including the
        /// single-id cases.
        /// </summary>
        private static string GetFollowsText(int currentUserId, int[] followings, int objectid)
        {
            if (followings.Length == 0)
                return string.Empty;

            string followsText = string.Empty;
            bool doesFollow = DirectoryUtility.IsFollowing(followings, currentUserId);
            if (doesFollow)
            {
                if (followings.Length == 1)
                    followsText = "You follow this";
                else if (followings.Length == 2)
                {
                    // Picks the id that is not the current user's out of the two followers.
                    int id = followings[0] == currentUserId ? followings[1] : followings[0];
                    string name = ProcessLongWord(PulseModel.Default.GetPulseUserName(id));
                    followsText = string.Format("You and <span class='actionlink' onclick='ViewFollowsList(this);' data='{0}'>{1}</span> follow this", id, name);
                }
                else
                    followsText = string.Format("You and <span class='actionlink' onclick='ViewFollowsList(this);' data='{0}'>{1} others</span> follow this",
                        GetArrayToString(currentUserId, followings), followings.Length - 1);
            }
            else
            {
                if (followings.Length == 1)
                {
                    int id = followings[0];
                    string name = ProcessLongWord(PulseModel.Default.GetPulseUserName(id));
                    followsText = string.Format("<span class='actionlink' onclick='ViewFollowsList(this);' data='{0}'>{1}</span> follows this", id, name);
                }
                else
                    followsText = string.Format("<span class='actionlink' onclick='ViewFollowsList(this);' data='{0}'>{1} others</span> follow this",
                        GetArrayToString(currentUserId, followings), followings.Length);
            }
            return followsText;
        }

        /// <summary>
        /// Comma-separated ids without brackets, skipping the current user, e.g. (5, {5,9,12})
        /// gives "9,12" and (5, {5}) gives "".
        /// </summary>
        private static string GetArrayToString(int currentUserId, int[] data)
        {
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < data.Length; i++)
            {
                if (data[i] != currentUserId)
                {
                    if (builder.Length > 0)
                        builder.Append(",");
                    builder.Append(data[i]);
                }
            }

            return builder.ToString();
        }

        /// <summary>
        /// Makes a preview whose length, together with the name prefix, fits 65 characters per
        /// line. When it does not fit, a &lt;br/&gt; is inserted at 65 minus the prefix length. The
        /// result is escaped here. A prefix of 10 characters with 70 characters of text gives 80
        /// &gt; 65, so the break goes at index 55.
        /// </summary>
        private static string GetShortText(Story story, out bool hasTwoLines)
        {
            hasTwoLines = false;
            if (string.IsNullOrEmpty(story.Text))
                return string.Empty;

            string text = story.Text;
            string shortText = text;
            int maxLength = 65;
            // The recipient name is added only when the sender and recipient differ. When called
            // from StorytoJson these names already hold <wbr/> markers, which count toward the
            // length.
            string namePrefix = (story.FromUserName + (story.FromUserId == story.ToUserId ? "" : story.ToUserName) + ": ");
            int nameLength = namePrefix.Length;

            // Mentions are rendered as plain names with breaks turned to spaces, so the length is
            // measured on visible text.
            text = ProcessAtMentions(story, false, false);
            // ProcessAtMentions modifies the text and could add emphasize span tags => text length isn't the actual length,
            // so we need to replace tags back with their original values
            text = text.Replace("<span class=\"emphasize\">Good</span>", "Good");
            text = text.Replace("<span class=\"emphasize\">Info</span>", "Info");
            text = text.Replace("<span class=\"emphasize\">Warning</span>", "Warning");
            text = text.Replace("<span class=\"emphasize\">Critical</span>", "Critical");

            shortText = text;
            // The length test guarantees the insert index is above zero and no larger than the
            // text length, so Insert cannot go out of range.
            if(text.Length + nameLength > maxLength && nameLength < maxLength)
            {
                shortText = text.Insert(maxLength - nameLength, "<br/>");
                hasTwoLines = true;
            }
            return EscapeJson(shortText);
        }

        /// <summary>
        /// Text up to 300 characters is returned processed and escaped. Longer text is cut at the
        /// end of the first token that reaches 300, and the rest is put in a hidden span behind a
        /// Show More link keyed by CommentId.
        /// </summary>
        private static string GetExpandoText(StoryComment story)
        {
            if (string.IsNullOrEmpty(story.Text))
                return string.Empty;

            int maxLength = 300;
            int pos = 0;
            if (story.Text.Length <= maxLength)
                return EscapeJson(ProcessAtMentions(story));

            // The first alternative treats a whole @[...] mention as one token, so the cut falls
            // between tokens rather than inside a mention.
            Regex r = new Regex(@"(@\[[\d\w\s()\$/:\\_\-']*\]*\S)|([\S]+)", RegexOptions.IgnoreCase | RegexOptions.Multiline);
            MatchCollection matches = r.Matches(story.Text);
            foreach (Match m in matches)
            {
                // A token starting at 295 with length 10 gives pos 305 and stops the loop; if none
                // reaches 300, pos is the end of the last token.
                pos = m.Index + m.Length;
                if (pos >= maxLength)
                    break;

            }
            string mouseEvent = " onmouseover=\"$(this).addClass('hoverlinkactive');\" onmouseout=\"$(this).removeClass('hoverlinkactive');\" ";
            string showMoreHtml = string.Format("<span id='more{0}' onclick='ExpandText({0});' class='actionlink' {2}><br/>Show More</span>" +
                "<span id='expando{0}' style='display: none;'>&nbsp;{1}</span>",
                story.CommentId, story.Text.Substring(pos), mouseEvent);

            string displayText = story.Text.Substring(0, pos) + showMoreHtml;
            // ProcessAtMentions reads only comment.Text, so the assembled HTML is swapped in for
            // the call and the original text put back afterwards.
            string saved = story.Text;
            story.Text = displayText;
            displayText = EscapeJson(ProcessAtMentions(story));
            story.Text = saved;
            return displayText;
        }

        /// <summary>
        /// Inserts &lt;wbr/&gt; every 30 characters, ignoring spaces; text of 30 or fewer
        /// characters is returned unchanged and null gives "".
        /// </summary>
        public static string ProcessLongWord(string text)
        {
            if (string.IsNullOrEmpty(text))
                return string.Empty;

            int charCount = 30;
            List<int> indices = new List<int>();
            if (text.Length <= charCount)
                return text;

            int iCurrentIndex = charCount;
            int iLastIndex = text.Length - 1;
            // Positions are 30, 60 and so on below the last index, so no marker lands at the very
            // end; length 65 gives 30 and 60, length 60 gives only 30.
            while (iCurrentIndex <= iLastIndex)
            {
                indices.Add(iCurrentIndex);
                iCurrentIndex = iCurrentIndex + charCount;
            }
            // Insertion runs from the highest position down so earlier positions are not shifted
            // by the markers already added.
            for (int i = indices.Count - 1; i >= 0; i--)
                text = text.Insert(indices[i], "<wbr/>");

            return text;
        }

        /// <summary>
        /// Like ProcessLongWord, but only within whitespace-separated tokens longer than 30
        /// characters, skipping tokens that start with @ or with the emphasize class fragment.
        /// </summary>
        private static string ProcessForLongWords(string text)
        {
            if (string.IsNullOrEmpty(text))
                return string.Empty;

            int charCount = 30;
            // we don't want to cut url and @mention link html
            Regex regex = new Regex(@"(@\[[\d\w\s()\$/:\\_\-']*\]*\S)|([\S]+)", RegexOptions.IgnoreCase | RegexOptions.Multiline);
            string val = string.Empty;
            List<int> indices = new List<int>();
            MatchCollection matches = regex.Matches(text);
            foreach (Match match in matches)
            {
                val = match.Value;
                if (val.Length > charCount && !val.StartsWith("@") && !val.StartsWith("class=\"emphasize\">"))
                {
                    // Markers go every 30 characters inside the token but not at its end, e.g. a
                    // 70-character token at index 10 gets markers at 40 and 70.
                    int iCurrentIndex = match.Index + charCount;
                    int iLastIndex = match.Index + match.Length;
                    while (iCurrentIndex < iLastIndex)
                    {
                        indices.Add(iCurrentIndex);
                        iCurrentIndex = iCurrentIndex + charCount;
                    }
                }
            }
            // Inserted in reverse order so the collected positions, taken from the unmodified
            // text, stay valid.
            for (int i = indices.Count - 1; i >= 0; i--)
                text = text.Insert(indices[i], "<wbr/>");

            return text;
        }


        #endregion
    }

    

    
}
