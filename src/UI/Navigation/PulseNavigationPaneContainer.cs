/*
 * Hosts the navigation pane that matches the controller's active view. Each pane kind is created
 * on first need, added once to Controls and later brought to the front, so several panes can be
 * stacked here while only the last one shown is active. A connection change or a logout disposes
 * every pane, so later view changes build fresh ones. Handlers added in the constructor are
 * removed in the designer part's Dispose.
 */
using System;
using System.Windows.Forms;
using Melretro.Newsfeed.Plugins.Objects;

namespace Melretro.Newsfeed.Plugins.UI.Navigation
{
    public partial class PulseNavigationPaneContainer : UserControl
    {
        #region Fields
        private PromptNavigationPane _promptNavigationPane;
        private NewsFeedNavigationPane2 _newsFeedNavigationPane;
        private ProfileNavigationPane _profileNavigationPane;
        private AccountSettingsNavigationPane _accountSettingsNavigationPane;
        /// <summary>
        /// RefreshNavigationPane forwards to this pane; it is null until a pane is shown and
        /// becomes null again after InitializeViews.
        /// </summary>
        private BaseNavigationPane _activeNavigationPane;
        #endregion

        #region Constructors
        public PulseNavigationPaneContainer()
        {
            InitializeComponent();
            PulseController.Default.ActiveViewChanged += PulseController_ActiveViewChanged;
            PulseController.Default.LoggedOut += PulseController_LoggedOut;
            PulseController.Default.PulseConnectionChanged += PulseController_PulseConnectionChanged;
        }
        #endregion

        /// <summary>
        /// This only disposes the panes; nothing is shown again until the next ActiveViewChanged.
        /// </summary>
        private void PulseController_PulseConnectionChanged(object sender, PulseConnectionChangedEventArgs e)
        {
            InitializeViews();
        }

        private void PulseController_LoggedOut(object sender, EventArgs e)
        {
            InitializeViews();
            // The sign-in view is already showing, so its pane is built again now.
            ShowNavigationPaneForActiveView();
        }

        /// <summary>
        /// Disposing a control also removes it from this container's Controls, so old panes leave
        /// the layout.
        /// </summary>
        private void InitializeViews()
        {
            // Nothing keeps pointing at a pane that is disposed below.
            _activeNavigationPane = null;
            if (_promptNavigationPane != null)
            {
                _promptNavigationPane.Dispose();
                _promptNavigationPane = null;
            }
            if (_newsFeedNavigationPane != null)
            {
                _newsFeedNavigationPane.Dispose();
                _newsFeedNavigationPane = null;
            }
            if (_profileNavigationPane != null)
            {
                _profileNavigationPane.Dispose();
                _profileNavigationPane = null;
            }
            if (_accountSettingsNavigationPane != null)
            {
                _accountSettingsNavigationPane.Dispose();
                _accountSettingsNavigationPane = null;
            }
        }

        /// <summary>
        /// Does nothing while no pane is active.
        /// </summary>
        public void RefreshNavigationPane(bool isBackgroundRefresh)
        {
            if (_activeNavigationPane != null)
            {
                _activeNavigationPane.RefreshPane(isBackgroundRefresh);
            }
        }

        /// <summary>
        /// The three prompt views share one PromptNavigationPane and differ only in its text. A
        /// view type not listed here changes nothing, so the previous pane, if any, stays in front.
        /// </summary>
        private void ShowNavigationPaneForActiveView()
        {
            var viewType = PulseController.Default.GetActiveViewType();
            switch (viewType)
            {
                case PulseViewType.PulseUnavailable:
                    ShowPromptNavigationPane("Newsfeed Status");
                    break;
                case PulseViewType.LearnMore:
                    ShowPromptNavigationPane("What is Newsfeed?");
                    break;
                case PulseViewType.SignIn:
                    ShowPromptNavigationPane("Sign In");
                    break;
                case PulseViewType.NewsFeed:
                    ShowNewsFeedNavigationPane();
                    break;
                case PulseViewType.Profile:
                    ShowProfileNavigationPane();
                    break;
                case PulseViewType.AccountSettings:
                    ShowAccountSettingsNavigationPane();
                    break;
            }
        }

        /// <summary>
        /// Size and docking are set only when the pane is first added; later calls just bring it
        /// forward. Every show ends with a foreground refresh, which reloads the news feed pane's
        /// page.
        /// </summary>
        private void ShowNavigationPane(BaseNavigationPane navigationPane)
        {
            if (navigationPane == null)
            {
                return;
            }

            SuspendLayout();
            if (!Controls.Contains(navigationPane))
            {
                navigationPane.Size = Size;
                navigationPane.Dock = DockStyle.Fill;
                Controls.Add(navigationPane);
            }
            navigationPane.BringToFront();
            _activeNavigationPane = navigationPane;
            ResumeLayout();

            RefreshNavigationPane(false);
        }

        private void ShowPromptNavigationPane(string promptText)
        {
            if (_promptNavigationPane == null)
            {
                _promptNavigationPane = new PromptNavigationPane();
            }
            // The text is updated even when the pane is reused; switching from Sign In to What is
            // Newsfeed? relabels the same pane.
            _promptNavigationPane.PromptText = promptText;

            ShowNavigationPane(_promptNavigationPane);
        }

        private void ShowNewsFeedNavigationPane()
        {
            if (_newsFeedNavigationPane == null)
            {
                _newsFeedNavigationPane = new NewsFeedNavigationPane2();
            }

            ShowNavigationPane(_newsFeedNavigationPane);
        }

        private void ShowProfileNavigationPane()
        {
            if (_profileNavigationPane == null)
            {
                _profileNavigationPane = new ProfileNavigationPane();
            }

            ShowNavigationPane(_profileNavigationPane);
        }

        private void ShowAccountSettingsNavigationPane()
        {
            if (_accountSettingsNavigationPane == null)
            {
                _accountSettingsNavigationPane = new AccountSettingsNavigationPane();
            }
            // The selection is set on every show, so returning to account settings highlights the
            // option for the current sub-view.
            _accountSettingsNavigationPane.ShowSelectedOption(PulseController.Default.GetActiveAccountSettingsView());

            ShowNavigationPane(_accountSettingsNavigationPane);
        }

        #region Event Handlers
        private void PulseController_ActiveViewChanged(object sender, EventArgs e)
        {
            ShowNavigationPaneForActiveView();
        }
        #endregion
    }
}
