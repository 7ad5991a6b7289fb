namespace Melretro.Newsfeed.Plugins.UI
{
    internal class Constants
    {
        public const int DefaultStoryCount = 25;
        public const int DefaultSummaryCount = 2;
        public const int DefaultMaxStoryCount = 200;
        public const string WebLink_Facebook = @"http://www.facebook.com/ExampleVendor";
        public const string WebLink_Twitter  = @"http://www.twitter.com/Example_Vendor";
    }
}
