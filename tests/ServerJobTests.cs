/*
 * Tests the news-feed plug-in against the in-process server that ServerFixture hosts for the
 * "Server" collection. ServerAccountTests call PulseModel and PulseController directly for
 * connection checks, sign-up, invitations and notification settings. NewsFeedActionTests send
 * query-string requests to NewsFeedView2's HttpListener on NewsFeedView2.HttpPort and read the
 * JSON replies as XElement trees. Both classes share the fixture's server, whose stored accounts
 * and posts outlive each test, and the process-wide controller. Each constructor therefore calls
 * Configure before doing anything, and Dispose signs out so no session carries into the next test.
 */
using System;
using System.Linq;
using System.Net;
using System.Runtime.Serialization.Json;
using System.Xml;
using System.Xml.Linq;
using Melretro.Newsfeed.Plugins;
using Melretro.Newsfeed.Plugins.UI;
using Melretro.Newsfeed.Plugins.UI.Views;
using Melretro.Newsfeed.Shared.DataModel;
using Xunit;

namespace Melretro.Newsfeed.Tests
{
    /// <summary>
    /// Connection, sign-up and settings, through PulseController and PulseModel
    /// against the news-feed server stand-in.
    /// </summary>
    [Collection("Server")]
    public class ServerAccountTests : IDisposable
    {
        /// <summary>
        /// One instance serves the whole collection, so accounts and posts made by earlier tests
        /// are still on the server here.
        /// </summary>
        private readonly ServerFixture _server;

        public ServerAccountTests(ServerFixture server)
        {
            _server = server;
            // Re-points the singleton controller at the fixture's current port, which Restart
            // changes.
            _server.Configure();
        }

        public void Dispose()
        {
            // LogOut runs only when someone is signed in, because some tests here never sign in.
            if (PulseController.Default.IsLoggedIn)
                PulseController.Default.LogOut();
        }

        [Fact]
        public void ConnectionTest_PassesWhileTheServerRuns_FailsOnceItStops()
        {
            string message;
            // The out message doubles as the assertion's failure text, so a failed connection
            // shows its reason.
            Assert.True(PulseModel.Default.TestPulsePlatformConnection(out message), message);

            _server.Host.Stop();
            try
            {
                Assert.False(PulseModel.Default.TestPulsePlatformConnection(out message));
                Assert.Contains("failed", message);
            }
            finally
            {
                // The restart sits in finally so that later tests in the collection still find a
                // running server even if an assertion above fails; Restart keeps the stored
                // accounts but moves to a fresh port.
                _server.Restart();
            }
            Assert.True(PulseModel.Default.TestPulsePlatformConnection(out message), message);
        }

        [Fact]
        public void SignUp_TakenAddressOrProfileName_IsRefusedWithTheReason()
        {
            User created = _server.SignUp("Bea", "Ray");

            // The test uses Name as the account's address; upper-casing it must still be refused,
            // so address matching is case-insensitive. The refusal reason is read from the inner
            // exception's message.
            Exception e = Assert.Throws<Exception>(() => PulseModel.Default.CreateUser("Bo", "Ray", created.Name.ToUpperInvariant(), "unusedname"));
            Assert.Contains(created.Name.ToUpperInvariant(), e.InnerException.Message);
            // A new address with a taken profile name is refused too, and the reason names that
            // profile name.
            e = Assert.Throws<Exception>(() => PulseModel.Default.CreateUser("Bo", "Ray", "unused@example.com", created.ShortName));
            Assert.Contains(created.ShortName, e.InnerException.Message);
        }

        [Fact]
        public void InvitedAddress_OnceSignedUp_AndItsInviterFollowEachOther()
        {
            User ann = _server.SignUp("Ann", "Vale");
            Assert.True(PulseController.Default.LogIn(ann.Name, false));
            // The invited address embeds Ann's id so it cannot clash with addresses made by other
            // tests on the shared server.
            PulseModel.Default.SendPulseInvitation(new[] { "invited" + ann.Id + "@example.com" }, null);

            // A new account is not signed in by CreateUser, so the next line signs Carl in before
            // checking whom he follows.
            User carl = PulseModel.Default.CreateUser("Carl", "Moss", "invited" + ann.Id + "@example.com", "invited" + ann.Id);
            Assert.True(PulseController.Default.LogIn(carl.Name, false));
            Assert.True(PulseController.Default.GetFollowing(ann.Id));
            // Signing in as Ann switches the controller's user, so GetFollowing now answers from
            // her side.
            Assert.True(PulseController.Default.LogIn(ann.Name, false));
            Assert.True(PulseController.Default.GetFollowing(carl.Id));
        }

        [Fact]
        public void NotificationSettings_NewAccountHasThemOn_ChangesRoundTrip()
        {
            User user = _server.SignUp("Dee", "Ann");
            NotificationConfig config = PulseModel.Default.GetUserNotificationSettings(user.Id);
            Assert.True(config.Enabled);
            Assert.True(config.Likes);

            config.Likes = false;
            // 42 is just an asset id used to check that the ignored list round-trips.
            config.IgnoredAssets.Add(42);
            PulseModel.Default.UpdateUserNotificationSettings(user.Id, config);

            NotificationConfig stored = PulseModel.Default.GetUserNotificationSettings(user.Id);
            Assert.False(stored.Likes);
            // Mentions was not touched, so it must stay on; the update does not reset flags it did
            // not change.
            Assert.True(stored.Mentions);
            Assert.Equal(new[] { 42 }, stored.IgnoredAssets);
            // An unknown user id yields null, not a default config.
            Assert.Null(PulseModel.Default.GetUserNotificationSettings(-5));
        }
    }

    /// <summary>
    /// The news feed's actions, requested from NewsFeedView2's HttpListener the way its pages
    /// request them, with a fresh signed-in user ("me") and a colleague ("other") for each test.
    /// </summary>
    [Collection("Server")]
    public class NewsFeedActionTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets two fresh accounts.
        /// </summary>
        private readonly User _me;
        private readonly User _other;

        public NewsFeedActionTests(ServerFixture server)
        {
            // Configure runs before sign-up, since SignUp goes through the singleton model.
            server.Configure();
            _me = server.SignUp("Dan", "Fox");
            _other = server.SignUp("Eve", "Gray");
            // Sign-in must succeed before any request, because every action below is sent to the
            // feed view's listener.
            Assert.True(PulseController.Default.LogIn(_me.Name, false));
        }

        /// <summary>Signing out disposes the feed view, which stops its HttpListener.</summary>
        public void Dispose()
        {
            PulseController.Default.LogOut();
        }

        internal static byte[] Send(string format, params object[] args)
        {
            // Proxy = null sends the localhost request directly; DownloadData throws on a failed
            // request, which fails the test.
            using (var client = new WebClient { Proxy = null })
                return client.DownloadData(string.Format("http://localhost:{0}/?{1}", NewsFeedView2.HttpPort, string.Format(format, args)));
        }

        /// <summary>Sends a request whose handling ends in a call that the view runs on its window's thread, pumping that thread meanwhile.</summary>
        internal static void SendPumpingMessages(string format, params object[] args)
        {
            // Send runs on a pool thread while this thread pumps its message queue with DoEvents
            // until the reply arrives; without pumping, the view's call onto its window's thread
            // would wait on a blocked thread.
            var sent = System.Threading.Tasks.Task.Run(() => Send(format, args));
            while (!sent.IsCompleted)
                System.Windows.Forms.Application.DoEvents();
        }

        private static XElement Get(string format, params object[] args)
        {
            // The JSON reader exposes each object member as a child element named after its key
            // and each array entry as a child element; Max quotas lift the reader's size limits.
            using (XmlDictionaryReader reader = JsonReaderWriterFactory.CreateJsonReader(Send(format, args), XmlDictionaryReaderQuotas.Max))
                return XElement.Load(reader);
        }

        private static int Int(XElement json, string name)
        {
            // Values arrive as element text, so numbers are parsed here; a missing element throws
            // instead of returning a default.
            return int.Parse(json.Element(name).Value);
        }

        private static int[] Ids(XElement stories)
        {
            // Keeps the reply's order, so assertions on the result check the feed's order.
            return stories.Elements().Select(s => Int(s, "PostId")).ToArray();
        }

        private int Post(int from, int to, string text)
        {
            // The text is escaped so spaces and '&' survive inside the query string.
            return Int(Get("action=addpost&fromuserid={0}&touserid={1}&post={2}", from, to, Uri.EscapeDataString(text)), "PostId");
        }

        private XElement Story(int postId)
        {
            // The story is always read as _me, so per-user fields such as IsBookmarked and
            // IsFollowing describe this test's user.
            return Get("action=getstory&foruserid={0}&postid={1}", _me.Id, postId);
        }

        [Fact]
        public void AddPost_IsStoredOnTheTargetsWall()
        {
            // Posts from me onto the colleague's wall; the reply echoes the stored text.
            XElement added = Get("action=addpost&fromuserid={0}&touserid={1}&post={2}", _me.Id, _other.Id, Uri.EscapeDataString("Hello Eve"));
            Assert.Equal("Hello Eve", added.Element("Text").Value);

            XElement stored = Story(Int(added, "PostId"));
            // Valid comes back as the text "1" for an existing story.
            Assert.Equal("1", stored.Element("Valid").Value);
            Assert.Equal("Hello Eve", stored.Element("Text").Value);
            Assert.Equal(_me.Id, Int(stored, "FromUserId"));
            Assert.Equal(_other.Id, Int(stored, "ToUserId"));
            Assert.Equal("Eve Gray", stored.Element("ToUserName").Value);
        }

        [Fact]
        public void CommentOnStory_IsAddedToTheStory()
        {
            int postId = Post(_other.Id, _other.Id, "Deploy done");
            XElement comment = Get("action=commentonstory&storyid={0}&fromuserid={1}&text={2}", postId, _me.Id, Uri.EscapeDataString("Nice work"));
            Assert.Equal("1", comment.Element("Valid").Value);

            XElement story = Story(postId);
            Assert.Equal(1, Int(story, "NumberComments"));
            XElement stored = story.Element("Comments").Elements().Single();
            Assert.Equal(Int(comment, "CommentId"), Int(stored, "CommentId"));
            Assert.Equal("Nice work", stored.Element("Text").Value);
        }

        [Fact]
        public void Like_ThenUnlike_CountsTheLiker()
        {
            int postId = Post(_other.Id, _other.Id, "Patched SQL01");
            // commentid and postid both carry the post id, which targets the story itself rather
            // than one of its comments.
            XElement liked = Get("action=like&fromuserid={0}&commentid={1}&postid={1}&islike=1", _me.Id, postId);
            Assert.Equal("ok", liked.Element("Result").Value);
            Assert.Equal(1, Int(liked.Element("Story"), "NumberLikes"));
            // LikesThis is 1 because the liker is the user the reply is for.
            Assert.Equal(1, Int(liked.Element("Story"), "LikesThis"));

            XElement unliked = Get("action=like&fromuserid={0}&commentid={1}&postid={1}&islike=0", _me.Id, postId);
            Assert.Equal(0, Int(unliked.Element("Story"), "NumberLikes"));
        }

        [Fact]
        public void AddBookmark_ThenRemove_MarksTheStory()
        {
            int postId = Post(_other.Id, _other.Id, "Read this later");
            // isaddbookmark=1 adds the bookmark and 0 below removes it; both reply "ok".
            Assert.Equal("ok", Get("action=addbookmark&postid={0}&fromuserid={1}&isaddbookmark=1", postId, _me.Id).Element("Result").Value);
            Assert.Equal("true", Story(postId).Element("IsBookmarked").Value);

            Assert.Equal("ok", Get("action=addbookmark&postid={0}&fromuserid={1}&isaddbookmark=0", postId, _me.Id).Element("Result").Value);
            Assert.Equal("false", Story(postId).Element("IsBookmarked").Value);
        }

        [Fact]
        public void FollowStory_AddsTheFollower()
        {
            int postId = Post(_other.Id, _other.Id, "Disk space low");
            Assert.Equal("ok", Get("action=followstory&userid={0}&postid={1}", _me.Id, postId).Element("Result").Value);

            XElement story = Story(postId);
            Assert.Equal("true", story.Element("IsFollowing").Value);
            // Follows lists the follower ids, here only mine.
            Assert.Equal(new[] { _me.Id }, story.Element("Follows").Elements().Select(e => int.Parse(e.Value)));
        }

        [Fact]
        public void MostRecentNews_HoldsFollowedWallsAndMyOwn_NewestFirst_Filtered_WithoutHiddenStories()
        {
            int othersPost = Post(_other.Id, _other.Id, "On my own wall");
            Assert.DoesNotContain(othersPost, Ids(Get("action=getmostrecentnews&id={0}&sortby=All", _me.Id)));

            PulseController.Default.SetFollowing(_other.Id, true);
            int myPost = Post(_me.Id, _me.Id, "Mine");
            // Newest first: my later post precedes theirs; People gives the same list and Assets
            // none, as neither story concerns an asset.
            Assert.Equal(new[] { myPost, othersPost }, Ids(Get("action=getmostrecentnews&id={0}&sortby=All", _me.Id)));
            Assert.Equal(new[] { myPost, othersPost }, Ids(Get("action=getmostrecentnews&id={0}&sortby=People", _me.Id)));
            Assert.Empty(Ids(Get("action=getmostrecentnews&id={0}&sortby=Assets", _me.Id)));

            // Removing someone else's story hides it from my news.
            Get("action=removestory&commentid={0}&creatorid={1}", othersPost, _other.Id);
            Assert.Equal(new[] { myPost }, Ids(Get("action=getmostrecentnews&id={0}&sortby=All", _me.Id)));
        }

        [Fact]
        public void FirstFeedAfterSignIn_OffersMore_WhileOneStoryIsLeft_AndMoreLoadsIt()
        {
            PulseController.Default.SetFollowing(_other.Id, true);
            // Twenty-one posts; posts[0] is the oldest.
            int[] posts = Enumerable.Range(1, 21).Select(i => Post(_other.Id, _other.Id, "Story " + i)).ToArray();

            // The loading page's request ends in a script call that the view runs on its window's thread.
            SendPumpingMessages("action=loadingpageloaddata");
            // The first feed holds the 20 newest, so 21 − 20 = 1 story is left: HasMore is true,
            // getmorenews returns only posts[0], and HasMore turns false.
            Assert.Equal(20, Ids(Get("action=gettopnews")).Length);
            Assert.Equal("true", Get("action=hasmore").Element("HasMore").Value);
            Assert.Equal(new[] { posts[0] }, Ids(Get("action=getmorenews&foruserid={0}", _me.Id)));
            Assert.Equal("false", Get("action=hasmore").Element("HasMore").Value);
        }

        [Fact]
        public void SearchStories_FindsTextInPostsOrComments()
        {
            // Suffixing my id keeps the words from matching posts made by other tests.
            string word = "zebra" + _me.Id, commentWord = "okapi" + _me.Id;
            int inPost = Post(_me.Id, _me.Id, "A " + word + " in the post");
            int inComment = Post(_me.Id, _me.Id, "Nothing here");
            // A feed loaded before the comment does not hide it from a later search.
            Get("action=getmostrecentnews&id={0}&sortby=All", _me.Id);
            // The comment word is letters and digits only, so it needs no escaping.
            Get("action=commentonstory&storyid={0}&fromuserid={1}&text={2}", inComment, _other.Id, commentWord);

            // Searching with the upper-cased word still finds the post, and CursorIds lists the
            // same story ids as Stories.
            XElement found = Get("action=getstories&searchfilter={0}&postfilter=posts", word.ToUpperInvariant());
            Assert.Equal(new[] { inPost }, Ids(found.Element("Stories")));
            Assert.Equal(new[] { inPost }, found.Element("CursorIds").Elements().Select(e => int.Parse(e.Value)));
            // The posts filter ignores comment text; the comments filter below finds the story
            // whose comment holds the word.
            Assert.Empty(Ids(Get("action=getstories&searchfilter={0}&postfilter=posts", commentWord).Element("Stories")));
            Assert.Equal(new[] { inComment }, Ids(Get("action=getstories&searchfilter={0}&postfilter=comments", commentWord).Element("Stories")));
        }

        [Fact]
        public void Notifications_ListWhatOthersDidToMyThings()
        {
            int postId = Post(_me.Id, _me.Id, "Maintenance tonight");
            Get("action=commentonstory&storyid={0}&fromuserid={1}&text=Thanks", postId, _other.Id);
            Get("action=like&fromuserid={0}&commentid={1}&postid={1}&islike=1", _other.Id, postId);
            // Sent without parsing, since only the follow's side effect matters here.
            Send("action=addfollow&foruserid={0}&followid={1}&isfollow=1", _other.Id, _me.Id);

            XElement today = Get("action=loadnotificationslist&foruserid={0}", _me.Id).Element("List").Elements().Single();
            Assert.Equal("Today", today.Element("SummaryGroup").Value);
            XElement[] list = today.Element("List").Elements().ToArray();
            // Newest first, the reverse of the order done: follow, like, then comment.
            Assert.Equal(new[] { "Follower16", "Like16", "Comment16" }, list.Select(n => n.Element("ImageName").Value));
            Assert.All(list, n => Assert.Contains("ViewWall('" + _other.Id + "')", n.Element("DisplayText").Value));
            Assert.All(list, n => Assert.Contains(">Eve Gray</span>", n.Element("DisplayText").Value));
            // The comment entry, last in the list, links to my post.
            Assert.Contains("ViewStory('" + postId + "')", list[2].Element("DisplayText").Value);
        }

        [Fact]
        public void DeletedStory_ActionsReportItDeleted()
        {
            int postId = Post(_me.Id, _me.Id, "Wrong server, sorry");
            Assert.Equal("ok", Get("action=removestory&commentid={0}&creatorid={1}", postId, _me.Id).Element("Result").Value);

            Assert.Equal("0", Story(postId).Element("Valid").Value);
            // Once removed, like, bookmark and follow reply "deleted", a late comment gets Valid
            // "0", and my feed omits the story.
            Assert.Equal("deleted", Get("action=like&fromuserid={0}&commentid={1}&postid={1}&islike=1", _me.Id, postId).Element("Result").Value);
            Assert.Equal("deleted", Get("action=addbookmark&postid={0}&fromuserid={1}&isaddbookmark=1", postId, _me.Id).Element("Result").Value);
            Assert.Equal("deleted", Get("action=followstory&userid={0}&postid={1}", _me.Id, postId).Element("Result").Value);
            Assert.Equal("0", Get("action=commentonstory&storyid={0}&fromuserid={1}&text=late", postId, _me.Id).Element("Valid").Value);
            Assert.DoesNotContain(postId, Ids(Get("action=getmostrecentnews&id={0}&sortby=All", _me.Id)));
        }

        [Fact]
        public void EmptySearch_FindsNothing()
        {
            Post(_me.Id, _me.Id, "Something to find");
            // The search filter is empty, and both CursorIds and Stories must come back empty even
            // though a post exists.
            XElement found = Get("action=getstories&searchfilter=&postfilter=posts");
            Assert.Empty(found.Element("CursorIds").Elements());
            Assert.Empty(found.Element("Stories").Elements());
        }
    }
}
