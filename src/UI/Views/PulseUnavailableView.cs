using System;
using System.Windows.Forms;

using TracerX;

namespace Melretro.Newsfeed.Plugins.UI.Views
{
    /// <summary>
    /// Shown while the Newsfeed server cannot be reached. It remembers the screen that was asked
    /// for and goes there as soon as a connection test succeeds again.
    /// </summary>
    internal partial class PulseUnavailableView : PulseBaseView
    {
        private static readonly Logger Log = Logger.GetLogger(typeof(PulseUnavailableView));

        private PulseViewType _requestedViewType;

        public PulseUnavailableView()
        {
            InitializeComponent();
        }

        #region Public Methods

        public void SetRequestedView(PulseViewType requestedViewType)
        {
            _requestedViewType = requestedViewType;
        }

        /// <summary>
        /// Tests the connection again. While it fails the view stays; once it succeeds the
        /// requested screen is shown. ShowView(PulseViewType) handles only LearnMore, SignIn and
        /// NewsFeed, so every other request (the shared view's inner screens, or none) goes back to
        /// the news feed, which ShowView in turn routes to SignIn when nobody is signed in.
        /// </summary>
        public void RefreshView()
        {
            string message;
            if (!PulseModel.Default.TestPulsePlatformConnection(out message))
            {
                Log.Debug(message);
                return;
            }

            PulseViewType viewType = _requestedViewType;
            if (viewType != PulseViewType.LearnMore && viewType != PulseViewType.SignIn)
                viewType = PulseViewType.NewsFeed;

            PulseController.Default.ShowView(viewType);
        }

        public override void ShowHelp()
        {
            Shared.ApplicationHelper.ShowHelpTopic("Start Help.htm");
        }

        #endregion

        #region Event Handlers

        private void _retryLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            RefreshView();
        }

        #endregion
    }
}
