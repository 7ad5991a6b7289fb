/*
 * A user control that puts a header bar (home, profile, account drop-down and search box) above a
 * container panel that shows one child view at a time. The news feed and account settings views
 * are created on first need and brought forward by the private ShowView, which records the shown
 * one in _activeView. ActiveView, RefreshView and ShowHelp forward to that view. Header clicks and
 * account menu items mostly go through PulseController.Default instead of switching views here,
 * while the public ShowView maps a view type to a child view and sub-view. Logout and
 * connection-change events from the controller run InitializeViews, which drops the child views so
 * later requests build new ones.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Melretro.Newsfeed.Plugins.UI.Controls;
using Infragistics.Win;

using Melretro.Newsfeed.Shared;
using Melretro.Newsfeed.Plugins.Objects;
using PluginProperties = Melretro.Newsfeed.Plugins.Properties;
using Melretro.Newsfeed.Shared.DataModel;

namespace Melretro.Newsfeed.Plugins.UI.Views
{
    internal partial class PulseSharedView : UserControl
    {
        /// <summary>
        /// The view last brought to front by ShowView; it is null before any view is shown and
        /// after InitializeViews.
        /// </summary>
        PulseBaseView _activeView;
        NewsFeedView2 _newsFeedView;
        AccountSettingsView _accountSettingsView;
        /// <summary>
        /// One account menu serves for the control's lifetime; the constructor places it in the
        /// toolbar manager's popup container tool, and the Account drop-down button shows it.
        /// </summary>
        private readonly AccountMenuControl _accountMenuControl = new AccountMenuControl();


        public PulseSharedView()
        {
            InitializeComponent();

            // The key must match the tool that InitializeComponent adds and the button's
            // PopupItemKey. This line must run after InitializeComponent, because the tool does
            // not exist before that.
            _toolbarsManager.Tools["AccountMenuPopupControlContainer"].Control = _accountMenuControl;
            _accountMenuControl.ProfileClicked+=new EventHandler(_accountMenuControl_ProfileClicked);
            _accountMenuControl.EditFollowingClicked += new EventHandler(_accountMenuControl_EditFollowingClicked);
            _accountMenuControl.AccountSettingsClicked += new EventHandler(_accountMenuControl_AccountSettingsClicked);
            _accountMenuControl.HelpClicked += new EventHandler(_accountMenuControl_HelpClicked);
            _accountMenuControl.LogoutClicked += new EventHandler(_accountMenuControl_LogoutClicked);

            // Both controller events lead to InitializeViews, so the child views are rebuilt the
            // next time they are shown.
            PulseController.Default.LoggedOut += new EventHandler(PulseController_LoggedOut);
            PulseController.Default.PulseConnectionChanged += new EventHandler<PulseConnectionChangedEventArgs>(PulseController_PulseConnectionChanged);
       }

        void PulseController_PulseConnectionChanged(object sender, PulseConnectionChangedEventArgs e)
        {
            InitializeViews();
        }

        void PulseController_LoggedOut(object sender, EventArgs e)
        {
            InitializeViews();
        }

        /// <summary>
        /// Clears the active view, then disposes both child views and nulls their fields, so
        /// ShowNewsFeedView and ShowAccountsSettingsView create fresh instances next time.
        /// </summary>
        void InitializeViews()
        {
            _activeView = null;

            if (_newsFeedView != null)
            {
                _newsFeedView.Dispose();
                _newsFeedView = null;
            }

            if (_accountSettingsView != null)
            {
                _accountSettingsView.Dispose();
                _accountSettingsView = null;
            }

        }

        /// <summary>
        /// Only creates the news feed view when it is missing; it is neither added to the container
        /// nor made active here.
        /// </summary>
        public void Activate()
        {
            if (_newsFeedView == null)
            {
                _newsFeedView = new NewsFeedView2();
            }
        }

        public PulseBaseView ActiveView 
        { 
            get 
            { 
                return _activeView; 
            } 
        }


        /// <summary>
        /// Decides by the active view's runtime type and returns None when no view is active, for
        /// example right after InitializeViews.
        /// </summary>
        public PulseViewType GetActiveViewType()
        {
            if (ActiveView is NewsFeedView2)
            {
                return PulseViewType.NewsFeed;
            }
            else if (ActiveView is AccountSettingsView)
            {
                return PulseViewType.AccountSettings;
            }

            return PulseViewType.None;
        }

        public void RefreshView()
        {
            RefreshView(false);
        }

        /// <summary>
        /// Does nothing without an active view; otherwise passes the flag through unchanged.
        /// </summary>
        public void RefreshView(bool isBackgroundRefresh)
        {
            if (ActiveView != null)
            {
                ActiveView.RefreshView(isBackgroundRefresh);
            }
        }

        /// <summary>
        /// Falls back to the general start topic when no view is active.
        /// </summary>
        public void ShowHelp()
        {
            if (_activeView != null)
            {
                _activeView.ShowHelp();
            }
            else
            {
                ApplicationHelper.ShowHelpTopic("Start Help.htm"); 
            }
        }

        /// <summary>
        /// A click on the button body also opens the popup, not only a click on the drop-down
        /// arrow.
        /// </summary>
        private void _accountMenuButton_Click(object sender, EventArgs e)
        {
            _accountMenuButton.DropDown();
        }

        /// <summary>
        /// Closes the popup before navigating, so it does not stay over the new view; the
        /// controller is asked for the current user's wall.
        /// </summary>
        void _accountMenuControl_ProfileClicked(object sender, EventArgs e)
        {
            _accountMenuButton.CloseUp();
            PulseController.Default.ShowProfileView(PulseSubViews.PF_Wall, PulseModel.Default.CurrentUser.Id);
        }

        void _accountMenuControl_EditFollowingClicked(object sender, EventArgs e)
        {
            _accountMenuButton.CloseUp();
            PulseController.Default.ShowEditFollowingView();
        }


        void _accountMenuControl_AccountSettingsClicked(object sender, EventArgs e)
        {
            _accountMenuButton.CloseUp();
            PulseController.Default.ShowAccountSettingsView(AccountSettingsViewType.General);
        }

        void _accountMenuControl_HelpClicked(object sender, EventArgs e)
        {
            _accountMenuButton.CloseUp();
            ApplicationHelper.ShowHelpTopic("Start Help.htm");
        }

        /// <summary>
        /// The search text is cleared before logging out, so the next session starts with an empty
        /// box.
        /// </summary>
        void _accountMenuControl_LogoutClicked(object sender, EventArgs e)
        {
            _accountMenuButton.CloseUp();
            _searchTextBox.Text = string.Empty;
            PulseController.Default.LogOut();
        }

        /// <summary>
        /// Reloads the profile info each time just before the popup opens, so it reflects the
        /// current user.
        /// </summary>
        private void _accountMenuButton_DroppingDown(object sender, CancelEventArgs e)
        {
            _accountMenuControl.RefreshProfileInfo();
        }

        /// <summary>
        /// Five view types share the single news feed view and differ only in sub-view. The
        /// argument is forwarded for Profile, Search and StoryDetails. ShowNewsFeedView runs first
        /// so that _newsFeedView is not null when its ShowView is called.
        /// </summary>
        public void ShowView(PulseViewType viewType, object argument = null)
        {
            switch(viewType)
            {
                case PulseViewType.NewsFeed:
                    ShowNewsFeedView();
                    _newsFeedView.ShowView(PulseSubViews.NF_NewsFeed);
                    break;
                case PulseViewType.EditFollowing:
                    ShowNewsFeedView();
                    _newsFeedView.ShowView(PulseSubViews.NF_Users_Followed);
                    break;
                case PulseViewType.Profile:
                    ShowNewsFeedView();
                    _newsFeedView.ShowView(PulseSubViews.PF_Wall, argument);
                    break;
                case PulseViewType.AccountSettings:
                    // A null or non-enum argument falls back to General; for example,
                    // ShowView(PulseViewType.AccountSettings) with no argument opens the General
                    // page.
                    if (argument is AccountSettingsViewType)
                    {
                        ShowAccountsSettingsView((AccountSettingsViewType)argument);
                    }
                    else
                    {
                        ShowAccountsSettingsView(AccountSettingsViewType.General);
                    }
                    break;
                case PulseViewType.Search:
                    ShowNewsFeedView();
                    _newsFeedView.ShowView(PulseSubViews.NF_Search, argument);
                    break;
                case PulseViewType.StoryDetails:
                    ShowNewsFeedView();
                    _newsFeedView.ShowView(PulseSubViews.NF_Story, argument);
                    break;
                // These types leave whatever view is current in place.
                case PulseViewType.PulseUnavailable:
                case PulseViewType.ShowDefaultOrExisting:
                    break;
            }

        }


        /// <summary>
        /// Ignores null and the already active view, so showing it again does not cancel its
        /// refresh. Otherwise it cancels the outgoing view's refresh, adds the new view on first
        /// show (sized to the container and docked to fill), and brings it to front. Earlier views
        /// stay in the container behind it.
        /// </summary>
        private void ShowView(PulseBaseView view)
        {
            if (view != null && view != _activeView)
            {
                if (_activeView != null)
                {
                    _activeView.CancelRefresh();
                }

                _viewContainer.SuspendLayout();
                if (!_viewContainer.Controls.Contains(view))
                {
                    view.Size = _viewContainer.Size;
                    view.Dock = DockStyle.Fill;
                    _viewContainer.Controls.Add(view);
                }
                view.BringToFront();
                _viewContainer.ResumeLayout();

                _activeView = view;
            }
        }

        private void ShowNewsFeedView()
        {
            if (_newsFeedView == null)
            {
                _newsFeedView = new NewsFeedView2();
            }

            ShowView(_newsFeedView);
        }

        private void ShowAccountsSettingsView(AccountSettingsViewType type)
        {
            if (_accountSettingsView == null)
            {
                _accountSettingsView = new AccountSettingsView();
            }

            // The sub-page is selected before the view is brought forward.
            _accountSettingsView.ShowView(type);
            ShowView(_accountSettingsView);
        }
   
        private void _homeButton_Click(object sender, EventArgs e)
        {
            PulseController.Default.ShowNewsFeedView();
        }

        private void _logoImage_MouseClick(object sender, MouseEventArgs e)
        {
            PulseController.Default.ShowNewsFeedView();
        }

        /// <summary>
        /// Returns General when the settings view has not been created or was dropped by
        /// InitializeViews.
        /// </summary>
        public AccountSettingsViewType GetActiveAccountSettingsView()
        {
            if (_accountSettingsView == null)
            {
                return AccountSettingsViewType.General;
            }

            return _accountSettingsView.GetActiveView();
        }


        private void _logoImage_MouseEnter(object sender, EventArgs e)
        {

        }

        private void _logoImage_MouseLeave(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The profile button first switches to the news feed view, then navigates it to the
        /// current user's wall with the "loadwall" command.
        /// </summary>
        private void ultraButton1_Click(object sender, EventArgs e)
        {
            PulseController.Default.ShowNewsFeedView();
            PulseController.Default.NavigateNewsFeedTo("loadwall", PulseModel.Default.CurrentUser.Id); 
                
        }

        private void _searchTextBox_ValueChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Only the Return key starts a search; every other key is ignored.
        /// </summary>
        private void _searchTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
            {
                return;
            }

            ExecuteSearch();
        }

        private void _searchTextBox_MouseClick(object sender, MouseEventArgs e)
        {
            // The search icon is drawn at the right edge (ImageHAlign.Right in the designer), so a
            // click in the rightmost 23 pixels starts a search. With the designer width of 308,
            // that means X values of 285 or more.
            if (e.X >= _searchTextBox.Width - 23)
            {
                ExecuteSearch();
            }
        }

        /// <summary>
        /// Rejects empty or whitespace-only text with a message. Otherwise it passes the text
        /// untrimmed to the controller and then clears the box.
        /// </summary>
        void ExecuteSearch()
        {
            string searchText = _searchTextBox.Text;

            if (searchText.Trim().Length == 0)
            {
                MessageBox.Show("Please enter a query.");
                return;
            }

            PulseController.Default.ShowNewsFeedSearchView(searchText);
            _searchTextBox.Text = string.Empty;
        }
    }
}
