/*
 * Side menu with two account settings options. ShowSelectedOption syncs the highlight from the
 * active sub-view, and each click asks the controller to switch to that view.
 */
using System.Windows.Forms;
using Melretro.Newsfeed.Plugins.UI.Views;

namespace Melretro.Newsfeed.Plugins.UI.Navigation
{
    internal partial class AccountSettingsNavigationPane : BaseNavigationPane
    {
        #region Constructors
        public AccountSettingsNavigationPane()
        {
            InitializeComponent();
        }
        #endregion

        public void ShowSelectedOption(AccountSettingsViewType type)
        {
            _generalSettingsOption.SetSelected(type == AccountSettingsViewType.General);
            _notificationSettingsOption.SetSelected(type == AccountSettingsViewType.Notifications);
        }

        #region Event Handlers
        /// <summary>
        /// The clicked option is not selected here; ShowSelectedOption highlights it when the
        /// container shows this pane for the new view.
        /// </summary>
        private void _generalSettingsOption_MouseClick(object sender, MouseEventArgs e)
        {
            _notificationSettingsOption.SetSelected(false);
            PulseController.Default.ShowAccountSettingsView();
        }

        private void _notificationSettingsOption_MouseClick(object sender, MouseEventArgs e)
        {
            _generalSettingsOption.SetSelected(false);
            PulseController.Default.ShowAccountSettingsView(AccountSettingsViewType.Notifications);
        }
        #endregion
    }
}
