/*
 * Checks the text helpers without a server by feeding them hand-built data and comparing the exact
 * strings they return. StoryCommentToJson renders mentions and likes, JsonObject writes values,
 * and ProcessText maps markup to link positions. ProcessLongWord inserts break points, and
 * DirectoriesToJson writes a directory page. NewsFeedView2.CurrentUser is a static that the
 * comment tests set first, because it decides whether a like counts as the reader's own.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using Melretro.Newsfeed.Plugins.Helpers;
using Melretro.Newsfeed.Plugins.UI.Views;
using Melretro.Newsfeed.Shared.DataModel;
using Xunit;

namespace Melretro.Newsfeed.Tests
{
    /// <summary>The rules that turn stories, directory data and activity text into the JSON and links the feed pages read.</summary>
    public class JsonRulesTests
    {
        /// <summary>
        /// Fixed ids: FromUserId 9 is what appears as the second argument of DoAppAction. The likes
        /// are the ids of the users who liked the comment.
        /// </summary>
        private static StoryComment Comment(string text, params int[] likes)
        {
            return new StoryComment { CommentId = 7, PostId = 3, FromUserId = 9, FromUserName = "Ann", Text = text, Likes = likes };
        }

        [Fact]
        public void CommentJson_TurnsUserMentionsIntoWallLinksAndMarksTheCurrentUsersLike()
        {
            // User 5 is in the likes list, so LikesThis is 1 and LikesText reads "You like this".
            NewsFeedView2.CurrentUser = new User { Id = 5 };
            string json = StoryUtility.StoryCommentToJson(Comment("Ask @[12:Bob Lee] about \"it\"", 5));

            // The mention @[12:Bob Lee] becomes a span that opens user 12's wall. The quotes in
            // the text and in the onclick are escaped for JSON, which is where the backslashes
            // come from.
            Assert.Contains("onclick=\\\"ViewWall('12');\\\"", json);
            Assert.Contains(">Bob Lee</span> about \\\"it\\\"", json);
            Assert.Contains("\"LikesThis\":1", json);
            Assert.Contains("\"LikesText\":\"You like this\"", json);
        }

        [Fact]
        public void CommentJson_TurnsApplicationMentionsIntoActionsCarryingTheirVariable()
        {
            NewsFeedView2.CurrentUser = new User { Id = 5 };
            var comment = Comment("Open @[ShowServer:SQL01] now");
            // Vars maps each mention name to a value. The action carries ShowServer's value
            // SQL01-data, not the SQL01 shown in the text.
            comment.Vars = "<Vars><Var name=\"ShowServer\">SQL01-data</Var></Vars>";

            string json = StoryUtility.StoryCommentToJson(comment);

            Assert.Contains("DoAppAction('0','9','ShowServer','SQL01-data')", json);
            // With no likes, LikesThis is 0 and LikesText is empty.
            Assert.Contains("\"LikesThis\":0", json);
            Assert.Contains("\"LikesText\":\"\"", json);
        }

        [Fact]
        public void JsonObject_WritesNullAsNull_AndNumbersWithAPointWhateverTheCulture()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // German culture writes 0.5 as 0,5, so running under it shows that the number is
            // written with a point whatever the culture. The thread's culture is restored in
            // finally so later tests on the thread are not affected.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                var json = new JsonObject();
                json["Ratio"] = 0.5;
                json["Title"] = null;
                Assert.Equal("{ \"Ratio\":0.5,\"Title\":null }", json.ToJsonString());
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ActivityText_EveryMarkupIsItsOwnLink_AtItsPlaceInTheDisplayText()
        {
            // Each of the two identical mentions gets its own link. "Ann and " is 8 characters
            // long, so the second link begins at 8 in DisplayText, not at its place in the raw
            // markup.
            ActivityTextData twice = ActivityHelper.ProcessText("@[7:Ann] and @[7:Ann]");
            Assert.Equal("Ann and Ann", twice.DisplayText);
            Assert.Equal(new[] { 0, 8 }, twice.LinkValues.Select(link => link.Begin));

            // With nested markup, LinkValues lists the inner link before the outer one. The outer
            // link's text includes the inner link's display text.
            ActivityTextData nested = ActivityHelper.ProcessText("See @[Disk:SQL01 on @[7:Ann]] now");
            Assert.Equal("See SQL01 on Ann now", nested.DisplayText);
            Assert.Equal(new[] { "Ann", "SQL01 on Ann" }, nested.LinkValues.Select(nested.GetLinkText));
        }

        [Fact]
        public void LongWordsGetBreakOpportunitiesEveryThirtyCharacters()
        {
            // With 65 characters, each of the two full runs of 30 is followed by <wbr/>, leaving 5
            // at the end. A short word comes back unchanged.
            string word = new string('a', 65);
            Assert.Equal(new string('a', 30) + "<wbr/>" + new string('a', 30) + "<wbr/>aaaaa", StoryUtility.ProcessLongWord(word));
            Assert.Equal("short", StoryUtility.ProcessLongWord("short"));
        }

        [Fact]
        public void DirectoryJson_MarksFollowedItemsAndReportsAtLeastOnePage()
        {
            var objects = new List<IDirectoryObject> { new User { Id = 4, Alias = "Bob" }, new Asset { Id = 8, Name = "SQL01" } };
            var followings = new List<Following> { new Following { ObjectId = 8 } };

            // HasMore true is passed straight through, and a page count of 0 is reported as 1.
            // Only the asset with id 8 matches the Following's ObjectId, so only index 1 is marked
            // as followed.
            string json = DirectoryUtility.DirectoriesToJson(objects, followings, null, true, 0);

            Assert.StartsWith("{\"HasMore\": true,\"TotalPages\": 1,\"List\":[{\"Index\":0,\"IsFollowing\":false,", json);
            Assert.Contains("{\"Index\":1,\"IsFollowing\":true,\"IsFavorite\":false,", json);
            // An empty list with null followings gives an empty List, and the given page count of
            // 3 is kept.
            Assert.Equal("{\"HasMore\": false,\"TotalPages\": 3,\"List\":[]}", DirectoryUtility.DirectoriesToJson(new List<IDirectoryObject>(), null, null, false, 3));
        }
    }
}
