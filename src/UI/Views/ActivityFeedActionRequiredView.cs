/*
 * Shows either an information panel or a log-in prompt for the last account, chosen by Initialize
 * from whether there is a current user and a non-empty last account. The action button repeats
 * that test on click and either starts a background sign-in or asks the controller for more
 * information. The sign-in runs checks on a BackgroundWorker and returns a SignInResult, which the
 * completion handler turns into a view change, a message box or a controller log-in. On load, two
 * clickable ranges are added to the information label by finding fixed phrases in its text, and
 * clicks are matched back to help pages through the same phrases.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using System.Net.Mail;
using Melretro.Newsfeed.Plugins.Properties;
using Melretro.Newsfeed.Plugins.UI.Dialogs;
using Melretro.Newsfeed.Plugins.UI.Objects;
using Melretro.Newsfeed.Shared.DataModel;
using Infragistics.Win;
using Melretro.Newsfeed.Plugins.Helpers;

namespace Melretro.Newsfeed.Plugins.UI.Views
{
    internal partial class ActivityFeedActionRequiredView : UserControl
    {
        /// <summary>
        /// Set by Initialize and read by the click handler, LogIn and the completion handler, so
        /// Initialize must run before the button is usable.
        /// </summary>
        private string _lastLoginAccount;
        /// <summary>
        /// Created on first sign-in and replaced by SignIn while a previous run is still busy.
        /// </summary>
        private BackgroundWorker _signInWorker;

        #region Constructors

        public ActivityFeedActionRequiredView()
        {
            InitializeComponent();

            _actionButton.DrawFilter = new HideFocusRectangleDrawFilter();
            // Runs after InitializeComponent so the helper finds the child controls already
            // created.
            AdaptFontSize();
            
        }

        #endregion

        #region Public Methods

        public void Initialize(string lastLoginAccount)
        {
            _lastLoginAccount = lastLoginAccount;

            if (PulseModel.Default.CurrentUser == null && (!string.IsNullOrEmpty(_lastLoginAccount)))
            {
                _actionButton.Text = "Log In";
                // This Appearance is the object assigned in the designer, so changing its
                // background recolours the button in place.
                _actionButton.Appearance.ImageBackground = Properties.Resources.GreenButtonBackground;
                _actionButton.Visible = true;
                _lastLoginLabel.Text = lastLoginAccount;
                _lastLoginLabel.Visible = true;
                informationLinkLabel.Visible = false;
            }
            else
            {
                _actionButton.Text = "Learn More";
                _actionButton.Appearance.ImageBackground = Properties.Resources.BlueButtonBackground;
                _actionButton.Visible = false;
                _lastLoginLabel.Visible = false;
                informationLinkLabel.Visible = true;
            }

        }

        #endregion

        #region Event Handlers

        private void _actionButton_Click(object sender, EventArgs e)
        {
            // Same test as in Initialize, but evaluated at click time, so if a user has logged in
            // since Initialize the visible "Log In" button signals more information instead.
            if (PulseModel.Default.CurrentUser == null && (!string.IsNullOrEmpty(_lastLoginAccount)))
            {
                LogIn();
            }
            else
            {
                PulseController.Default.SignalMoreInfoRequested();
            }
        }

        /// <summary>
        /// Runs on a worker thread and checks in order: connection, Newsfeed account, disabled
        /// flag, application user; the first failure sets Result and stops, so every path leaves a
        /// SignInResult.
        /// </summary>
        private void _signInWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            var emailAddress = e.Argument as string;

            // make sure we can connect
            string error;
            if (!PulseModel.Default.TestPulsePlatformConnection(out error))
            {
                e.Result = SignInResult.TestConnectionFailed;
                return;
            }

            // verify pulse user account exists
            var pulseUser = PulseModel.Default.GetPulseUser(emailAddress);
            if (pulseUser == null)
            {
                e.Result = SignInResult.NoPulseAccount;
                return;
            }

            // verify account is active
            if (pulseUser.IsDisabled)
            {
                e.Result = SignInResult.PulseAccountDisabled;
                return;
            }

            //verify application user exists
            var applicationUser = PulseModel.Default.GetApplicationUser(emailAddress);
            // Reaching this line means the connection, account and disabled checks all passed.
            e.Result = (applicationUser == null) ? SignInResult.NoApplicationUser : SignInResult.Success;
        }

        /// <summary>
        /// Runs on the thread that started the worker; Error is checked before Result because
        /// reading Result after a failed run rethrows the exception.
        /// </summary>
        private void _signInWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // ignore when canceled; a replaced run was told to cancel, and its result is dropped
            if (e.Cancelled || ((BackgroundWorker)sender).CancellationPending) return;

            // handle error
            if (e.Error != null)
            {
                ApplicationMessageBox.ShowError(
                this,
                "An error occurred while signing in to the Newsfeed.",
                e.Error);
            }               
            else
            {
                // The cast holds because DoWork assigns a SignInResult on every path that finishes
                // without an exception.
                switch ((SignInResult)e.Result)
                {
                    case SignInResult.TestConnectionFailed:
                        PulseController.Default.ShowView(PulseViewType.PulseUnavailable);
                        break;
                    case SignInResult.NoPulseAccount:
                        ApplicationMessageBox.ShowInfo(
                            this,
                            "A Newsfeed account could not be found for the specified email address. " +
                            "Please make sure the email address is correct or sign up for the Newsfeed to get started.");
                        break;
                    case SignInResult.PulseAccountDisabled:
                        ApplicationMessageBox.ShowInfo(
                           this,
                           string.Format(
                               "The specified Newsfeed account has been disabled. " +
                               "Please contact the Newsfeed Administrator for further assistance."));
                        break;
                    case SignInResult.NoApplicationUser:
                        ApplicationMessageBox.ShowInfo(
                           this,
                           "The specified Newsfeed account has not been linked to this application.");
                        break;
                    case SignInResult.Success:
                        // Uses the field rather than the worker argument; they match unless
                        // Initialize changed the account while the checks ran.
                        PulseController.Default.LogIn(_lastLoginAccount, false);
                        break;
                }
            }
        }

        private void _newsfeedRequirementsLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            PulseController.Default.SignalApplicationActionRequested(0, 0,
                "ShowHelp", "SQLdm Mobile Requirements.htm");
        }

        private void _newsfeedInstallLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            PulseController.Default.SignalApplicationActionRequested(0, 0,
                "ShowHelp", "Install SQLdm Mobile.htm");
        }

        private void ActivityFeedActionRequiredView_Load(object sender, EventArgs e)
        {
            string text = informationLinkLabel.Text;
            // LinkArea is (0, 0) in the designer, so these are the only clickable ranges. Each
            // range starts where its phrase first appears in the resource text. The lengths are 30
            // for the requirements phrase and 18 for "how to install it.". Both phrases must
            // appear verbatim in the label text.
            informationLinkLabel.Links.Add(text.IndexOf(NewsfeedRequirementsLinkText), NewsfeedRequirementsLinkText.Length);
            informationLinkLabel.Links.Add(text.IndexOf(HowToInstallLinkText), HowToInstallLinkText.Length);
        }

        /// <summary>
        /// The link's Start and Length cut the clicked phrase back out of the label, e.g. a
        /// requirements link of length 30 yields "Melretro Newsfeed requirements", which selects
        /// the requirements page.
        /// </summary>
        private void informationLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs eventArgs)
        {
            LinkLabel.Link link = eventArgs.Link;

            var linkText = informationLinkLabel.Text.Substring(link.Start, link.Length);
            if (HowToInstallLinkText.Equals(linkText))
            {
                PulseController.Default.SignalApplicationActionRequested(0, 0,
                "ShowHelp", "Install SQLdm Mobile.htm");
            }
            else if (NewsfeedRequirementsLinkText.Equals(linkText))
            {
                PulseController.Default.SignalApplicationActionRequested(0, 0,
                    "ShowHelp", "SQLdm Mobile Requirements.htm");
            }
        }

        #endregion

        #region Private Members

        /// <summary>
        /// CancelAsync only sets CancellationPending; DoWork never checks it, so the old run still
        /// finishes, but its completion is dropped. That also happens when the address then fails
        /// validation.
        /// </summary>
        private void LogIn()
        {
            if (_signInWorker != null && _signInWorker.IsBusy)
            {
                _signInWorker.CancelAsync();
            }

            if (!IsValidEmailAddress(_lastLoginAccount))
            {
                ApplicationMessageBox.ShowInfo(
                    this,
                    ("The specified email address is invalid. " +
                    "Please provide a valid email address."));

                return;
            }

            SignIn(_lastLoginAccount);
        }

        /// <summary>
        /// Null and empty are rejected first because MailAddress throws argument exceptions for
        /// them, which the FormatException handler would not catch.
        /// </summary>
        private bool IsValidEmailAddress(string emailAddress)
        {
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

        private void SignIn(string emailAddress)
        {
            // RunWorkerAsync throws on a busy worker, so a busy one is replaced by a fresh worker;
            // the old one keeps its handlers and still completes.
            if (_signInWorker == null || _signInWorker.IsBusy)
            {
                _signInWorker = new BackgroundWorker
                {
                    WorkerSupportsCancellation = true
                };
                _signInWorker.DoWork += _signInWorker_DoWork;
                _signInWorker.RunWorkerCompleted += _signInWorker_RunWorkerCompleted;
            }

            _signInWorker.RunWorkerAsync(emailAddress);
        }

        #region Adapt Font Size
        /// <summary>
        /// Adapt controls font size to system DPI-setting
        /// </summary>
        private void AdaptFontSize()
        {
            //select control type to addapt font
            AutoScaleFontHelper.Default.AutoScaleControl(this, AutoScaleFontHelper.ControlType.Container);
        }
        #endregion

        #endregion

        #region Nested Types

        /// <summary>
        /// One value per outcome of the DoWork checks, turned into a UI reaction by the completion
        /// handler.
        /// </summary>
        private enum SignInResult
        {
            Success,
            TestConnectionFailed,
            NoPulseAccount,
            NoApplicationUser,
            PulseAccountDisabled
        }

        #endregion
        /// <summary>
        /// Used both to locate the link in the label text on load and to recognise it on click, so
        /// it must match the resource text exactly.
        /// </summary>
        private const string HowToInstallLinkText = "how to install it.";

        private const string NewsfeedRequirementsLinkText = "Melretro Newsfeed requirements";
    }
}
