/*
 * Shows an account menu: a header with the current user's name and picture, and four text items
 * that highlight on hover and turn clicks into public events. RefreshProfileInfo sets the name at
 * once and loads the picture on a BackgroundWorker. That worker's DoWork fetches the image off the
 * UI thread, and its completion handler puts the image into the picture box. All four items share
 * one highlight helper.
 */
namespace Melretro.Newsfeed.Plugins.UI.Controls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class AccountMenuControl : UserControl
    {
        public AccountMenuControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads PulseModel.Default.CurrentUser directly, so a current user must be set before this
        /// is called.
        /// </summary>
        public void RefreshProfileInfo()
        {
            _profileNameLinkLabel.Text = PulseModel.Default.CurrentUser.FullName;
            // RunWorkerAsync throws InvalidOperationException on a busy worker, so a running load
            // is asked to cancel and a fresh worker wired to the same handlers replaces it. The
            // old worker finishes on its own, and its completion sees CancellationPending and
            // drops its image.
            if (_loadProfilePictureWorker.IsBusy)
            {
                _loadProfilePictureWorker.CancelAsync();
                _loadProfilePictureWorker = new BackgroundWorker();
                _loadProfilePictureWorker.WorkerSupportsCancellation = true;
                _loadProfilePictureWorker.DoWork += _loadProfilePictureWorker_DoWork;
                _loadProfilePictureWorker.RunWorkerCompleted += _loadProfilePictureWorker_RunWorkerCompleted;
            }
            _loadProfilePictureWorker.RunWorkerAsync();    
        }

        /// <summary>
        /// Hot gives an orange fill, a saddle-brown border and white text. Cold restores the white
        /// panel and border and the 50,50,50 gray text set in the designer, so each enter and leave
        /// pair returns an item to its starting look.
        /// </summary>
        private static void HotTrackMenuItem(GradientPanel panel, Label label, bool isHot)
        {
            panel.BackColor = isHot ? Color.FromArgb(228, 108, 10) : Color.White;
            panel.BorderColor = isHot ? Color.SaddleBrown : Color.White;
            label.ForeColor = isHot ? Color.White : Color.FromArgb(50, 50, 50);
        }

        private void _editFollowingLabel_MouseEnter(object sender, EventArgs e)
        {
            HotTrackMenuItem(_editFollowingPanel, _editFollowingLabel, true);
        }

        private void _editFollowingLabel_MouseLeave(object sender, EventArgs e)
        {
            HotTrackMenuItem(_editFollowingPanel, _editFollowingLabel, false);
        }

        private void _accountSettingsLabel_MouseEnter(object sender, EventArgs e)
        {
            HotTrackMenuItem(_accountSettingsPanel, _accountSettingsLabel, true);
        }

        private void _accountSettingsLabel_MouseLeave(object sender, EventArgs e)
        {
            HotTrackMenuItem(_accountSettingsPanel, _accountSettingsLabel, false);
        }

        private void _helpLabel_MouseEnter(object sender, EventArgs e)
        {
            HotTrackMenuItem(_helpPanel, _helpLabel, true);
        }

        private void _helpLabel_MouseLeave(object sender, EventArgs e)
        {
            HotTrackMenuItem(_helpPanel, _helpLabel, false);
        }

        private void _logoutLabel_MouseEnter(object sender, EventArgs e)
        {
            HotTrackMenuItem(_logoutPanel, _logoutLabel, true);
        }

        private void _logoutLabel_MouseLeave(object sender, EventArgs e)
        {
            HotTrackMenuItem(_logoutPanel, _logoutLabel, false);
        }

        /// <summary>
        /// Each click handler raises its event with this control as sender and EventArgs.Empty;
        /// with no subscribers the null check makes the click do nothing.
        /// </summary>
        private void _profileNameLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (ProfileClicked != null)
                this.ProfileClicked(this, EventArgs.Empty);
        }

        private void _editFollowingLabel_Click(object sender, EventArgs e)
        {
            if(EditFollowingClicked != null)
                this.EditFollowingClicked(this, EventArgs.Empty);
        }

        private void _accountSettingsLabel_Click(object sender, EventArgs e)
        {
            if (AccountSettingsClicked != null)
                this.AccountSettingsClicked(this, EventArgs.Empty);
        }

        private void _helpLabel_Click(object sender, EventArgs e)
        {
            if (HelpClicked != null)
                this.HelpClicked(this, EventArgs.Empty);
        }

        private void _logoutLabel_Click(object sender, EventArgs e)
        {
            if (LogoutClicked != null)
                this.LogoutClicked(this, EventArgs.Empty);
        }

    /// <summary>
    /// Runs on a worker thread, so it touches no controls and hands the image back only through
    /// e.Result.
    /// </summary>
    private void _loadProfilePictureWorker_DoWork(object sender, DoWorkEventArgs e)
    {
      e.Result = PulseModel.Default.GetCurrentUserImage();
    }

    private void _loadProfilePictureWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      // Cancelled is only true when DoWork sets e.Cancel. A replaced worker was told to cancel,
      // so its late result is dropped and cannot overwrite the newer picture.
      if (e.Cancelled || ((BackgroundWorker)sender).CancellationPending)
        return;
      // A result that is not an Image, null included, leaves the current picture in place.
      if (e.Result is Image)
        _profilePicture.Image = (e.Result as Image);
    }
  }
}
