using System;
using System.ComponentModel;
using System.Net.Mail;
using System.Windows.Forms;

using Melretro.Newsfeed.Plugins.Helpers;
using Melretro.Newsfeed.Plugins.UI.Controls.GettingStarted;
using Melretro.Newsfeed.Plugins.UI.Dialogs;
using Melretro.Newsfeed.Plugins.UI.Objects;

using TracerX;

namespace Melretro.Newsfeed.Plugins.UI.Views
{
    /// <summary>
    /// The main-area sign-in screen. It checks the account the same way the docked Log In button
    /// does (ActivityFeedActionRequiredView) and then signs in through the controller.
    /// </summary>
    internal partial class SignInView : PulseBaseView
    {
        private static readonly Logger Log = Logger.GetLogger(typeof(SignInView));

        private BackgroundWorker _signInWorker;
        private bool _keepUserLoggedIn;

        #region Constructors

        public SignInView()
        {
            InitializeComponent();

            _logInButton.DrawFilter = new HideFocusRectangleDrawFilter();
            AdaptFontSize();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Fills the e-mail box with the last account. Without reinitialize, whatever the user has
        /// already typed is kept, so a failed sign-in does not wipe the box.
        /// </summary>
        public void Initialize(string lastLoginAccount, bool reinitialize)
        {
            if (reinitialize || _emailTextBox.Text.Length == 0)
            {
                _emailTextBox.Text = lastLoginAccount ?? string.Empty;
                _keepLoggedInCheckBox.Checked = PulseController.Default.KeepUserLoggedIn;
            }
        }

        public override void ShowHelp()
        {
            Shared.ApplicationHelper.ShowHelpTopic("Start Help.htm");
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// The checks the sign-in worker runs, in the order the docked copy of this flow runs them:
        /// connection, account, account state, link to this application.
        /// </summary>
        internal static SignInResult CheckAccount(string emailAddress)
        {
            // make sure we can connect
            string error;
            if (!PulseModel.Default.TestPulsePlatformConnection(out error))
            {
                Log.Debug(error);
                return SignInResult.TestConnectionFailed;
            }

            // verify pulse user account exists
            var pulseUser = PulseModel.Default.GetPulseUser(emailAddress);
            if (pulseUser == null)
                return SignInResult.NoPulseAccount;

            // verify account is active
            if (pulseUser.IsDisabled)
                return SignInResult.PulseAccountDisabled;

            //verify application user exists
            var applicationUser = PulseModel.Default.GetApplicationUser(emailAddress);
            return (applicationUser == null) ? SignInResult.NoApplicationUser : SignInResult.Success;
        }

        /// <summary>
        /// The text shown for each failed check; Success and TestConnectionFailed have none.
        /// </summary>
        internal static string GetResultMessage(SignInResult result)
        {
            switch (result)
            {
                case SignInResult.NoPulseAccount:
                    return "A Newsfeed account could not be found for the specified email address. " +
                           "Please make sure the email address is correct or sign up for the Newsfeed to get started.";
                case SignInResult.PulseAccountDisabled:
                    return "The specified Newsfeed account has been disabled. " +
                           "Please contact the Newsfeed Administrator for further assistance.";
                case SignInResult.NoApplicationUser:
                    return "The specified Newsfeed account has not been linked to this application.";
            }
            return null;
        }

        #endregion

        #region Event Handlers

        private void _logInButton_Click(object sender, EventArgs e)
        {
            // A sign-in that is still running is asked to stop; its completion is then dropped.
            if (_signInWorker != null && _signInWorker.IsBusy)
            {
                _signInWorker.CancelAsync();
            }

            string emailAddress = _emailTextBox.Text.Trim();
            if (!IsValidEmailAddress(emailAddress))
            {
                ApplicationMessageBox.ShowInfo(
                    this,
                    ("The specified email address is invalid. " +
                    "Please provide a valid email address."));
                return;
            }

            // The check box is read now, so a change while the worker runs does not count.
            _keepUserLoggedIn = _keepLoggedInCheckBox.Checked;

            // A busy BackgroundWorker cannot be started again, so a fresh one replaces it.
            if (_signInWorker == null || _signInWorker.IsBusy)
            {
                _signInWorker = new BackgroundWorker
                {
                    WorkerSupportsCancellation = true
                };
                _signInWorker.DoWork += _signInWorker_DoWork;
                _signInWorker.RunWorkerCompleted += _signInWorker_RunWorkerCompleted;
            }

            _logInButton.Enabled = false;
            _signInWorker.RunWorkerAsync(emailAddress);
        }

        private void _signInWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            var emailAddress = e.Argument as string;
            e.Result = new object[] { emailAddress, CheckAccount(emailAddress) };
        }

        private void _signInWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _logInButton.Enabled = true;

            // ignore when canceled; a replaced run was told to cancel, and its result is dropped
            if (e.Cancelled || ((BackgroundWorker)sender).CancellationPending) return;

            if (e.Error != null)
            {
                Log.Error("Sign in failed.", e.Error);
                ApplicationMessageBox.ShowError(
                    this,
                    "An error occurred while signing in to the Newsfeed.",
                    e.Error);
                return;
            }

            var result = (object[])e.Result;
            var emailAddress = (string)result[0];
            var signInResult = (SignInResult)result[1];

            switch (signInResult)
            {
                case SignInResult.TestConnectionFailed:
                    PulseController.Default.ShowView(PulseViewType.PulseUnavailable, PulseViewType.SignIn);
                    break;
                case SignInResult.Success:
                    PulseController.Default.LogIn(emailAddress, _keepUserLoggedIn);
                    // Tells why sign-in was asked for if a saved request is still waiting.
                    PulseController.Default.CheckSavedView();
                    break;
                default:
                    ApplicationMessageBox.ShowInfo(this, GetResultMessage(signInResult));
                    break;
            }
        }

        private void _signUpLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opening the dialog with no mode lets it pick the steps from the current state.
            using (var dialog = new PulseGettingStartedDialog(null, GettingStartedPage.SignUp))
            {
                dialog.ShowDialog(this);
            }
        }

        private void _emailTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                _logInButton_Click(sender, EventArgs.Empty);
            }
        }

        #endregion

        #region Private Members

        internal static bool IsValidEmailAddress(string emailAddress)
        {
            // MailAddress rejects null and empty input with exceptions other than FormatException,
            // so those two cases are filtered out first.
            if (string.IsNullOrEmpty(emailAddress))
            {
                return false;
            }
            try
            {
                new MailAddress(emailAddress);
                return true;
            }
            catch (FormatException)
            {
                return false;
            }
        }

        #region Adapt Font Size
        /// <summary>
        /// Adapt controls font size to system DPI-setting
        /// </summary>
        private void AdaptFontSize()
        {
            AutoScaleFontHelper.Default.AutoScaleControl(this, AutoScaleFontHelper.ControlType.Container);
        }
        #endregion

        #endregion

        #region Nested Types

        /// <summary>
        /// The outcome of the account checks.
        /// </summary>
        internal enum SignInResult
        {
            Success,
            TestConnectionFailed,
            NoPulseAccount,
            NoApplicationUser,
            PulseAccountDisabled
        }

        #endregion
    }
}
