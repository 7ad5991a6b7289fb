/*
 * Fetches each feed page as a signed-in user through NewsFeedActionTests.Send and checks the HTML
 * that comes back. Before each test the constructor configures the shared server fixture, signs a
 * new user up and logs in, so every page is served for that user's id. The theory checks each
 * page's globals, leftover placeholders and action names. The fact checks that a chosen search
 * type is carried into later pages.
 */
using System.Text;
using Melretro.Newsfeed.Plugins.UI;
using Melretro.Newsfeed.Shared.DataModel;
using Xunit;

namespace Melretro.Newsfeed.Tests
{
    /// <summary>
    /// The feed pages as NewsFeedView2's listener serves them to a signed-in user: every placeholder
    /// is filled in, the globals are set, and each page names the actions it calls.
    /// </summary>
    [Collection("Server")]
    public class PageTests
    {
        /// <summary>
        /// The signed-in user whose id must appear as currentUserId in every page.
        /// </summary>
        private readonly User _me;

        public PageTests(ServerFixture server)
        {
            server.Configure();
            _me = server.SignUp("Gil", "Hart");
            Assert.True(PulseController.Default.LogIn(_me.Name, false));
        }

        /// <summary>The page; a new user's first news feed is the loading page, so ask twice.</summary>
        private string Page(string query)
        {
            NewsFeedActionTests.Send(query, _me.Id);
            // Only the second reply is decoded, as UTF-8; the first is dropped unread.
            return Encoding.UTF8.GetString(NewsFeedActionTests.Send(query, _me.Id));
        }

        /// <summary>
        /// Each case gives a query, one global assignment the page must contain, and a
        /// pipe-separated list of strings that must all appear in it.
        /// </summary>
        [Theory]
        [InlineData("action=loadnewsfeed", "sortby = \"", "'gettopnews'|'getmostrecentnews'|'gettimelinenews'|'getmorenews'|'addpost'|'loadisenselist'|'commentonstory'|'getcomments'|'like'|'addbookmark'|'followstory'|'removestory'|'promptuser'")]
        [InlineData("action=loadwall&data={0}", "objecttype = \"user\";", "'getwallfeed'|'gettimelinewallfeed'|'addfollow'|'addfavorite'|'getfollowers'|'getfollowings'|'loadfavoritesforuser'|'saveinfo'|'chooseimage'")]
        [InlineData("action=loadnavpane", "notificationscount = ", "function RefreshCounts(|'getnavcounts'|'navigate'|'invitecoworkers'|'editsettings'|'editnotificationsettings'")]
        [InlineData("action=loadnewsfeedsearch&data=disk", "searchterm = \"disk\";", "'getstories'|'loadpeoplelist'|'loadassetlist'|'loadapplicationlist'")]
        [InlineData("action=loadnotifications", "currentUserId = ", "'loadnotificationslist'|'editnotificationsettings'|ViewStory")]
        [InlineData("action=loadpeopledirectory", "currentUserId = ", "'loadpeoplelist'|'addfollow'|filter2")]
        public void Page_HasItsPlaceholdersReplaced_ItsGlobalsSet_AndNamesItsActions(string query, string global, string actions)
        {
            string html = Page(query);

            Assert.Contains("<html>", html);
            Assert.Contains("currentUserId = " + _me.Id + ";", html);
            Assert.Contains(global, html);
            // None of these markers or relative ./ script and image sources may remain in a served
            // page.
            Assert.DoesNotContain("//{INITBLOCK}", html);
            Assert.DoesNotContain("src='./", html);
            Assert.DoesNotContain("src=\"./", html);
            Assert.DoesNotContain("//NewsFeed", html);
            Assert.Contains("jQuery", html);
            foreach (string action in actions.Split('|'))
                Assert.Contains(action, html);
        }

        [Fact]
        public void SearchPages_CarryTheChosenSearchTypeAsOneScriptString()
        {
            // Choosing a type navigates the feed view, which runs on its window's thread.
            NewsFeedActionTests.SendPumpingMessages("action=loadnewsfeedsearchbytype&searchtype={0}&data=disk", System.Uri.EscapeDataString("people\";x=\""));

            // The search type holds a quote and ;x=, and both pages must show it escaped inside
            // one quoted script string. The type chosen by the earlier request is kept for later
            // pages, in the search page and in the search navigation pane alike.
            Assert.Contains("searchtype = \"people\\\";x=\\\"\";", Page("action=loadnewsfeedsearch&data=disk"));
            Assert.Contains("type = \"people\\\";x=\\\"\";", Page("action=loadnavpanesearch"));
        }
    }
}
