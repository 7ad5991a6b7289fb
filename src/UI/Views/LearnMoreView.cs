using System;
using System.Windows.Forms;

using Melretro.Newsfeed.Plugins.Objects;
using Melretro.Newsfeed.Plugins.UI.Controls.GettingStarted;
using Melretro.Newsfeed.Plugins.UI.Dialogs;

using TracerX;

namespace Melretro.Newsfeed.Plugins.UI.Views
{
    /// <summary>
    /// Shown while no Newsfeed server is configured. It says what the news feed is and, as far as
    /// the application's setup info allows, lets an application administrator configure the
    /// connection: through the application's ConfigurePulseHandler, or through the configuration
    /// control the application supplied, which is shown inside this view.
    /// </summary>
    internal partial class LearnMoreView : PulseBaseView
    {
        private static readonly Logger Log = Logger.GetLogger(typeof(LearnMoreView));

        private const string DefaultConfigurationText =
            "The Newsfeed has not been configured for this application yet. " +
            "Please contact your Newsfeed administrator to set it up.";

        public LearnMoreView()
        {
            InitializeComponent();
            UpdateConfigurationOptions();
        }

        #region Public Methods

        public override void ShowHelp()
        {
            Shared.ApplicationHelper.ShowHelpTopic("Start Help.htm");
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Asks the application to configure the connection through its ConfigurePulseHandler.
        /// When the handler hands back server info, the connection is set and the sign-in screen
        /// shown. Returns true if the connection was configured.
        /// </summary>
        internal static bool ConfigurePulse(IWin32Window owner)
        {
            if (!PulseModel.Default.ApplicationWillConfigure)
                return false;

            var args = new ConfigurePulseEventArgs();
            try
            {
                PulseModel.Default.ApplicationSetupInfo.ConfigurePulseHandler(owner, args);
            }
            catch (Exception ex)
            {
                Log.Error("The application failed to configure the Newsfeed connection.", ex);
                ApplicationMessageBox.ShowError(owner, "An error occurred while configuring the Newsfeed connection.", ex);
                return false;
            }

            if (!args.Configured)
                return false;

            PulseModel.Default.SetPulsePlatformConnectionInfo(args.ServerInfo);
            PulseController.Default.ShowView(PulseViewType.SignIn);
            return true;
        }

        #endregion

        #region Event Handlers

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // The setup info can be replaced by the host at any time, so it is read again on show.
            if (Visible)
                UpdateConfigurationOptions();
        }

        private void _configureButton_Click(object sender, EventArgs e)
        {
            ConfigurePulse(this);
        }

        private void _gettingStartedLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (var dialog = new PulseGettingStartedDialog(null, GettingStartedPage.WhatIsPulse))
            {
                dialog.ShowDialog(this);
            }
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Only an application administrator is offered the configuration; everybody else reads
        /// the application's configuration text.
        /// </summary>
        private void UpdateConfigurationOptions()
        {
            var setupInfo = PulseModel.Default.ApplicationSetupInfo;
            bool isAdmin = setupInfo != null && setupInfo.UserIsApplicationAdmin;

            _configurationLabel.Text = (setupInfo != null && setupInfo.ConfigurationText.Length > 0)
                ? setupInfo.ConfigurationText : DefaultConfigurationText;

            _configureButton.Visible = isAdmin && PulseModel.Default.ApplicationWillConfigure;

            bool showControl = isAdmin && PulseModel.Default.AppProvidesConfigurationView;
            if (showControl && !_configurationPanel.Controls.Contains(setupInfo.ConfigurationControl))
            {
                _configurationPanel.Controls.Clear();
                setupInfo.ConfigurationControl.Dock = DockStyle.Fill;
                _configurationPanel.Controls.Add(setupInfo.ConfigurationControl);
            }
            else if (!showControl)
            {
                _configurationPanel.Controls.Clear();
            }
            _configurationPanel.Visible = showControl;
        }

        #endregion
    }
}
