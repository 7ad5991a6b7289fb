/*
 * Borderless, always-on-top teaser form centred on screen that closes on either choice and reports
 * which one was made through LearnMoreClicked.
 */
using System;
using System.Windows.Forms;
using Melretro.Newsfeed.Plugins.Properties;
using Melretro.Newsfeed.Plugins.UI.Objects;
using Infragistics.Win;
using Infragistics.Win.Misc;

namespace Melretro.Newsfeed.Plugins.UI.Dialogs
{
    public partial class PulseTeaserDialog : Form
    {
        #region Fields
        private bool _learnMoreClicked;
        #endregion

        public PulseTeaserDialog()
        {
            InitializeComponent();
            Icon = Resources.AppIcon;

            _learnMoreButton.DrawFilter = new HideFocusRectangleDrawFilter();
        }

        #region Properties
        /// <summary>
        /// False until Learn More is clicked; read it after the dialog closes, since closing any
        /// other way leaves it false.
        /// </summary>
        public bool LearnMoreClicked
        {
            get { return _learnMoreClicked; }
        }
        #endregion

        #region Event Handlers
        private void _notNowLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Close();
        }

        private void _learnMoreButton_Click(object sender, EventArgs e)
        {
            _learnMoreClicked = true;
            Close();
        }
        #endregion
    }
}
