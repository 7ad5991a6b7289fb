/*
 * Collects comma- or semicolon-separated email addresses and an optional message, then sends an
 * invitation through PulseModel.Default on a BackgroundWorker. The Send click validates and parses
 * the addresses into _emailAddresses, copies the message into _optionalMessage, disables the
 * inputs and starts the worker, which reads only those two fields. When the worker finishes, the
 * form either closes with DialogResult.OK or re-enables the inputs and shows the error. Closing
 * the form calls CancelAsync, and the completion handler then skips every UI update. The help
 * icon, the Help link and F1 all open the same help topic.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;


using TracerX;

using Melretro.Newsfeed.Plugins.Helpers;
using Melretro.Newsfeed.Plugins.Properties;
using Melretro.Newsfeed.Plugins.UI.Controls;
using ApplicationHelper = Melretro.Newsfeed.Shared.ApplicationHelper;
using Melretro.Newsfeed.Shared.Helpers;

namespace Melretro.Newsfeed.Plugins.UI.Dialogs
{
    public class PulseInviteDialog : Form
    {
        /// <summary>
        /// Used only by Initialize to record a failed setup; other errors are shown to the user
        /// instead.
        /// </summary>
        private static readonly Logger Log = Logger.GetLogger("PulseInviteDialog");

        /// <summary>
        /// Set on the UI thread before RunWorkerAsync and read in DoWork, so the worker never
        /// touches a control.
        /// </summary>
        private ICollection<string> _emailAddresses;
        private string _optionalMessage;

        private IContainer components;
        private Panel _headerPanel;
        private PictureBox pictureBox1;
        private Panel panel2;
        private PictureBox pictureBox2;
        private Infragistics.Win.Misc.UltraButton _sendButton;
        private Label label3;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label1;
        private Label label2;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor _emailAddressesTextBox;
        private RoundedPanel roundedPanel1;
        private Label _standardMessageLabel;
        private Panel panel1;
        private Label label4;
        private Label _optionalMessageLabel;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor _optionalMessageTextBox;
        private PictureBox _profilePicture;
        private Panel panel3;
        private BackgroundWorker _sendWorker;
        private MRG.Controls.UI.LoadingCircle _sendProgressControl;
        private PictureBox _helpPictureBox;
        private LinkLabel _helpLinkLabel;
        private Label label5;
        private TableLayoutPanel tableLayoutPanel2;

        public PulseInviteDialog()
        {
            InitializeComponent();

            // Overrides the radius of 5 set in InitializeComponent, so it must come after that
            // call.
            _sendProgressControl.InnerCircleRadius = 7;
            Initialize();
            // The minimum is taken from the designer size before AdaptFontSize runs, replacing the
            // designer's 590x516 minimum.
            MinimumSize = Size;
            AdaptFontSize();
        }

        #region UI Events
        /// <summary>
        /// Disables controls and shows the progress control while the e-mails are being sent.
        /// </summary>
        private void _sendButton_Click(object sender, EventArgs e)
        {
            // Trimming makes input that is only whitespace count as empty.
            var emailAddressesValue = _emailAddressesTextBox.Text.Trim();

            if (String.IsNullOrEmpty(emailAddressesValue))
            {
                ApplicationMessageBox.ShowInfo(this, "At least one email address must be specified.");
                return;
            }

            // The whole trimmed string, separators included, is checked in one call rather than
            // each address from ParseEmailAddresses.
            if (!SmtpAddressHelper.IsMailAddressValid(emailAddressesValue, false))
            {
                ApplicationMessageBox.ShowInfo(this, "One or more of the specified email addresses is invalid.");
                return;
            }

            // Retain the parsed e-mail addresses to send the invitation.
            _emailAddresses = ParseEmailAddresses();

            // Cache the value of the _optionalMessageTextBox control so the invitation can be sent in the
            // background worker thread.
            _optionalMessage = _optionalMessageTextBox.Text.Trim();

            // Disabling the button keeps a second click from calling RunWorkerAsync on a busy
            // worker, which throws InvalidOperationException.
            _sendProgressControl.Visible = _sendProgressControl.Active = true;
            _emailAddressesTextBox.Enabled = _optionalMessageTextBox.Enabled = _sendButton.Enabled = false;

            // Start the process of sending the invitation.
            _sendWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Ensures that the background worker has been told to stop.  We don't really
        /// have a way to abort an HTTP request, because the underlying framework doesn't
        /// support that.  Telling the worker to cancel will result in the OK dialog result
        /// being ignored.
        /// </summary>
        private void PulseInviteDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // CancelAsync needs WorkerSupportsCancellation, which InitializeComponent sets to
            // true. This handler also runs after the Close() on success, when the worker has
            // already finished and the flag changes nothing.
            _sendWorker.CancelAsync();
        }

        /// <summary>
        /// Shows help for the invite dialog.
        /// </summary>
        private void _helpPictureBox_Click(object sender, EventArgs e)
        {
            ShowHelp();
        }

        /// <summary>
        /// Shows help for the invite dialog.
        /// </summary>
        private void _helpLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowHelp();
        }

        /// <summary>
        /// Shows help for the invite dialog (this method is called when the F1 key is pressed).
        /// </summary>
        private void PulseInviteDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            ShowHelp();
        }
        #endregion

        #region Background Thread Event Handlers
        /// <summary>
        /// Sends the newsfeed invitations.
        /// </summary>
        private void _sendWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread. An exception here reaches RunWorkerCompleted as e.Error,
            // and cancellation cannot interrupt the call because the flag is read only after it
            // returns.
            PulseModel.Default.SendPulseInvitation(_emailAddresses, _optionalMessage);
            e.Cancel = _sendWorker.CancellationPending;
        }

        /// <summary>
        /// Enables all controls and hides the progress indicator control.  Closes the dialog
        /// with an OK result if no error occurred.  Shows an error message box otherwise.
        /// </summary>
        private void _sendWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A cancel only comes from FormClosing, so the dialog is already closing and no
            // control or DialogResult is updated. A send that failed after the close was asked
            // for is dropped too: it never reaches e.Cancel.
            if (e.Cancelled || _sendWorker.CancellationPending)
                return;

            // The worker was started from the UI thread, so this handler runs there and may touch
            // controls directly.
            _sendProgressControl.Visible = _sendProgressControl.Active = false;
            _emailAddressesTextBox.Enabled = _optionalMessageTextBox.Enabled = _sendButton.Enabled = true;

            // Close the dialog if no error occurred.
            if (e.Error == null)
            {
                // Close raises FormClosing, which calls CancelAsync on the already finished
                // worker.
                DialogResult = DialogResult.OK;
                Close();
                return;
            }

            // Show an error message box if the invitation could not be sent.
            ApplicationMessageBox.ShowError(this, "An error occurred while sending the Newsfeed invitation.", e.Error);
        }
        #endregion

        #region Helper Methods
        /// <summary>
        /// Initializes the dialog.
        /// </summary>
        private void Initialize()
        {
            // The catch keeps the dialog usable if the user lookup fails. Any label not yet
            // formatted keeps its placeholder, such as "{0} says:", and later steps are skipped.
            try
            {
                // Update the description of the message from the invitee to 
                // reflect the currently logged in user's name.
                _standardMessageLabel.Text = String.Format(_standardMessageLabel.Text,
                    PulseModel.Default.CurrentUser.FullName);

                // Update the optional message caption to show the current user's name.
                _optionalMessageLabel.Text = String.Format(_optionalMessageLabel.Text,
                    PulseModel.Default.CurrentUser.FullName);

                // Set the _profilePicture image.
                _profilePicture.Image = PulseModel.Default.GetCurrentUserImage();
            }
            catch (Exception ex)
            {
                Log.Error("The Newsfeed Invitation dialog failed to complete initialization.", ex);
            }
        }

        /// <summary>
        /// Splits the string of email addresses by comma and returns a collection of the
        /// individual email addresses.
        /// </summary>
        private ICollection<string> ParseEmailAddresses()
        {
            var result = new List<string>();

            string[] parsedAddresses = _emailAddressesTextBox.Text.Trim().Split(new[] { ',', ';' });

            foreach (string emailAddress in parsedAddresses)
            {
                if (!String.IsNullOrEmpty(emailAddress.Trim()))
                    result.Add(emailAddress.Trim());
            }

            return result;
        }
        #endregion

        private void AdaptFontSize()
        {
            // Rescales the fonts of this form and, treated as a container, its child controls.
            AutoScaleFontHelper.Default.AutoScaleControl(this, AutoScaleFontHelper.ControlType.Container);
        }

        private void ShowHelp()
        {
            // All three help handlers open this one topic.
            ApplicationHelper.ShowHelpTopic("Invite Coworkers.htm");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and nests the control tree. Layout is suspended on each container, and the
        /// ISupportInitialize controls stay inside BeginInit until every property is set, then all
        /// resume in one pass. It also wires the Click, LinkClicked, DoWork, RunWorkerCompleted,
        /// FormClosing and HelpRequested handlers used above.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance sendButtonAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance emailNullTextAppearance = new Infragistics.Win.Appearance();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PulseInviteDialog));
            Infragistics.Win.Appearance messageNullTextAppearance = new Infragistics.Win.Appearance();
            _headerPanel = new Panel();
            label5 = new Label();
            pictureBox1 = new PictureBox();
            panel2 = new Panel();
            pictureBox2 = new PictureBox();
            _sendButton = new Infragistics.Win.Misc.UltraButton();
            label3 = new Label();
            tableLayoutPanel1 = new TableLayoutPanel();
            label1 = new Label();
            label2 = new Label();
            _emailAddressesTextBox = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            panel1 = new Panel();
            _helpPictureBox = new PictureBox();
            _helpLinkLabel = new LinkLabel();
            _sendProgressControl = new MRG.Controls.UI.LoadingCircle();
            label4 = new Label();
            panel3 = new Panel();
            _sendWorker = new BackgroundWorker();
            roundedPanel1 = new RoundedPanel();
            tableLayoutPanel2 = new TableLayoutPanel();
            _standardMessageLabel = new Label();
            _optionalMessageTextBox = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            _optionalMessageLabel = new Label();
            _profilePicture = new PictureBox();
            _headerPanel.SuspendLayout();
            ((ISupportInitialize)pictureBox1).BeginInit();
            ((ISupportInitialize)pictureBox2).BeginInit();
            tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)_emailAddressesTextBox).BeginInit();
            panel1.SuspendLayout();
            ((ISupportInitialize)_helpPictureBox).BeginInit();
            panel3.SuspendLayout();
            roundedPanel1.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            ((ISupportInitialize)_optionalMessageTextBox).BeginInit();
            ((ISupportInitialize)_profilePicture).BeginInit();
            SuspendLayout();
            // 
            // _headerPanel
            // 
            _headerPanel.BackColor = System.Drawing.Color.Black;
            _headerPanel.Controls.Add(label5);
            _headerPanel.Controls.Add(pictureBox1);
            _headerPanel.Controls.Add(panel2);
            _headerPanel.Dock = DockStyle.Top;
            _headerPanel.Location = new System.Drawing.Point(0, 0);
            _headerPanel.Name = "_headerPanel";
            _headerPanel.Size = new System.Drawing.Size(654, 49);
            _headerPanel.TabIndex = 0;
            // 
            // label5
            // 
            label5.Dock = DockStyle.Fill;
            label5.Image = Resources.newsfeed_175x40;
            label5.Location = new System.Drawing.Point(0, 0);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(654, 47);
            label5.TabIndex = 3;
            label5.Text = "label5";
            // 
            // pictureBox1
            // 
            pictureBox1.Dock = DockStyle.Fill;
            pictureBox1.Location = new System.Drawing.Point(0, 0);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(654, 47);
            pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
            pictureBox1.TabIndex = 2;
            pictureBox1.TabStop = false;
            // 
            // panel2
            // 
            panel2.BackColor = System.Drawing.Color.FromArgb(228, 108, 10);
            panel2.Dock = DockStyle.Bottom;
            panel2.Location = new System.Drawing.Point(0, 47);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(654, 2);
            panel2.TabIndex = 0;
            // 
            // pictureBox2
            // 
            pictureBox2.Image = Resources.InvitePeople48;
            pictureBox2.Location = new System.Drawing.Point(12, 10);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new System.Drawing.Size(48, 48);
            pictureBox2.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBox2.TabIndex = 3;
            pictureBox2.TabStop = false;
            // 
            // _sendButton
            // 
            _sendButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            sendButtonAppearance.BackColor = System.Drawing.Color.FromArgb(255, 192, 57);
            sendButtonAppearance.BackColor2 = System.Drawing.Color.FromArgb(255, 146, 13);
            sendButtonAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            sendButtonAppearance.BorderColor = System.Drawing.Color.FromArgb(222, 110, 0);
            sendButtonAppearance.ForeColor = System.Drawing.Color.White;
            _sendButton.Appearance = sendButtonAppearance;
            _sendButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            _sendButton.Location = new System.Drawing.Point(567, 10);
            _sendButton.Name = "_sendButton";
            _sendButton.ShowFocusRect = false;
            _sendButton.ShowOutline = false;
            _sendButton.Size = new System.Drawing.Size(75, 23);
            _sendButton.TabIndex = 0;
            _sendButton.Text = "Send";
            _sendButton.UseAppStyling = false;
            _sendButton.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            _sendButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            _sendButton.Click += new EventHandler(_sendButton_Click);
            // 
            // label3
            // 
            label3.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanel1.SetColumnSpan(label3, 2);
            label3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label3.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
            label3.Location = new System.Drawing.Point(3, 0);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(573, 74);
            label3.TabIndex = 20;
            label3.Text = "Send an email to your coworkers and let them know about Newsfeed. When the people you invite sign up, they will automatically start following you and you'll be following them so you can stay in touch.";
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(label1, 0, 1);
            tableLayoutPanel1.Controls.Add(label2, 0, 2);
            tableLayoutPanel1.Controls.Add(_emailAddressesTextBox, 1, 1);
            tableLayoutPanel1.Controls.Add(roundedPanel1, 1, 2);
            tableLayoutPanel1.Controls.Add(label3, 0, 0);
            tableLayoutPanel1.Location = new System.Drawing.Point(63, 10);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 3;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 18.72958F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 9.487401F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 71.78301F));
            tableLayoutPanel1.Size = new System.Drawing.Size(579, 399);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // label1
            // 
            label1.Dock = DockStyle.Top;
            label1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label1.ForeColor = System.Drawing.Color.FromArgb(228, 108, 10);
            label1.Location = new System.Drawing.Point(3, 74);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(59, 23);
            label1.TabIndex = 0;
            label1.Text = "To";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            label2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            label2.AutoSize = true;
            label2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label2.ForeColor = System.Drawing.Color.FromArgb(228, 108, 10);
            label2.Location = new System.Drawing.Point(3, 111);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(59, 15);
            label2.TabIndex = 1;
            label2.Text = "Message";
            label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _emailAddressesTextBox
            // 
            _emailAddressesTextBox.Dock = DockStyle.Fill;
            _emailAddressesTextBox.Location = new System.Drawing.Point(68, 77);
            _emailAddressesTextBox.Multiline = true;
            _emailAddressesTextBox.Name = "_emailAddressesTextBox";
            _emailAddressesTextBox.NullText = "Enter email addresses separated with commas";
            emailNullTextAppearance.ForeColor = System.Drawing.SystemColors.GrayText;
            _emailAddressesTextBox.NullTextAppearance = emailNullTextAppearance;
            _emailAddressesTextBox.Size = new System.Drawing.Size(508, 31);
            _emailAddressesTextBox.TabIndex = 2;
            // 
            // panel1
            // 
            panel1.Controls.Add(_helpPictureBox);
            panel1.Controls.Add(_helpLinkLabel);
            panel1.Controls.Add(_sendProgressControl);
            panel1.Controls.Add(label4);
            panel1.Controls.Add(_sendButton);
            panel1.Dock = DockStyle.Bottom;
            panel1.Location = new System.Drawing.Point(0, 464);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(654, 45);
            panel1.TabIndex = 22;
            // 
            // _helpPictureBox
            // 
            _helpPictureBox.Cursor = Cursors.Hand;
            _helpPictureBox.Image = Resources.Help16_2;
            _helpPictureBox.Location = new System.Drawing.Point(12, 13);
            _helpPictureBox.Name = "_helpPictureBox";
            _helpPictureBox.Size = new System.Drawing.Size(16, 16);
            _helpPictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
            _helpPictureBox.TabIndex = 16;
            _helpPictureBox.TabStop = false;
            _helpPictureBox.Click += new EventHandler(_helpPictureBox_Click);
            // 
            // _helpLinkLabel
            // 
            _helpLinkLabel.AutoSize = true;
            _helpLinkLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            _helpLinkLabel.LinkBehavior = LinkBehavior.HoverUnderline;
            _helpLinkLabel.LinkColor = System.Drawing.Color.FromArgb(109, 132, 180);
            _helpLinkLabel.Location = new System.Drawing.Point(29, 15);
            _helpLinkLabel.Name = "_helpLinkLabel";
            _helpLinkLabel.Size = new System.Drawing.Size(28, 14);
            _helpLinkLabel.TabIndex = 17;
            _helpLinkLabel.TabStop = true;
            _helpLinkLabel.Text = "Help";
            _helpLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(_helpLinkLabel_LinkClicked);
            // 
            // _sendProgressControl
            // 
            _sendProgressControl.Active = false;
            _sendProgressControl.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            _sendProgressControl.Color = System.Drawing.Color.Gray;
            _sendProgressControl.InnerCircleRadius = 5;
            _sendProgressControl.Location = new System.Drawing.Point(522, 7);
            _sendProgressControl.Name = "_sendProgressControl";
            _sendProgressControl.NumberSpoke = 12;
            _sendProgressControl.OuterCircleRadius = 11;
            _sendProgressControl.RotationSpeed = 70;
            _sendProgressControl.Size = new System.Drawing.Size(39, 31);
            _sendProgressControl.SpokeThickness = 2;
            _sendProgressControl.StylePreset = MRG.Controls.UI.LoadingCircle.StylePresets.MacOSX;
            _sendProgressControl.TabIndex = 15;
            _sendProgressControl.Visible = false;
            // 
            // label4
            // 
            label4.BorderStyle = BorderStyle.Fixed3D;
            label4.Dock = DockStyle.Top;
            label4.Location = new System.Drawing.Point(0, 0);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(654, 2);
            label4.TabIndex = 0;
            // 
            // panel3
            // 
            panel3.BackColor = System.Drawing.Color.White;
            panel3.Controls.Add(pictureBox2);
            panel3.Controls.Add(tableLayoutPanel1);
            panel3.Dock = DockStyle.Fill;
            panel3.Location = new System.Drawing.Point(0, 49);
            panel3.Name = "panel3";
            panel3.Size = new System.Drawing.Size(654, 415);
            panel3.TabIndex = 23;
            // 
            // _sendWorker
            // 
            _sendWorker.WorkerSupportsCancellation = true;
            _sendWorker.DoWork += new DoWorkEventHandler(_sendWorker_DoWork);
            _sendWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_sendWorker_RunWorkerCompleted);
            // 
            // roundedPanel1
            // 
            roundedPanel1.BackColor = System.Drawing.Color.Transparent;
            roundedPanel1.BorderColor = System.Drawing.Color.FromArgb(242, 242, 242);
            roundedPanel1.Controls.Add(tableLayoutPanel2);
            roundedPanel1.Dock = DockStyle.Fill;
            roundedPanel1.FillColor = System.Drawing.Color.FromArgb(242, 242, 242);
            roundedPanel1.FillColor2 = System.Drawing.Color.Empty;
            roundedPanel1.Location = new System.Drawing.Point(68, 114);
            roundedPanel1.Name = "roundedPanel1";
            roundedPanel1.Radius = 5F;
            roundedPanel1.Size = new System.Drawing.Size(508, 282);
            roundedPanel1.TabIndex = 3;
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.BackColor = System.Drawing.Color.Transparent;
            tableLayoutPanel2.ColumnCount = 3;
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10F));
            tableLayoutPanel2.Controls.Add(_standardMessageLabel, 0, 0);
            tableLayoutPanel2.Controls.Add(_optionalMessageTextBox, 1, 3);
            tableLayoutPanel2.Controls.Add(_optionalMessageLabel, 0, 2);
            tableLayoutPanel2.Controls.Add(_profilePicture, 0, 3);
            tableLayoutPanel2.Dock = DockStyle.Fill;
            tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 5;
            tableLayoutPanel2.RowStyles.Add(new RowStyle());
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 5F));
            tableLayoutPanel2.RowStyles.Add(new RowStyle());
            tableLayoutPanel2.RowStyles.Add(new RowStyle());
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
            tableLayoutPanel2.Size = new System.Drawing.Size(508, 282);
            tableLayoutPanel2.TabIndex = 4;
            // 
            // _standardMessageLabel
            // 
            _standardMessageLabel.AutoSize = true;
            _standardMessageLabel.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            tableLayoutPanel2.SetColumnSpan(_standardMessageLabel, 2);
            _standardMessageLabel.Dock = DockStyle.Top;
            _standardMessageLabel.Location = new System.Drawing.Point(3, 0);
            _standardMessageLabel.Name = "_standardMessageLabel";
            _standardMessageLabel.Size = new System.Drawing.Size(492, 60);
            _standardMessageLabel.TabIndex = 0;
            _standardMessageLabel.Text = resources.GetString("_standardMessageLabel.Text");
            _standardMessageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _optionalMessageTextBox
            // 
            _optionalMessageTextBox.Dock = DockStyle.Fill;
            _optionalMessageTextBox.Location = new System.Drawing.Point(59, 83);
            _optionalMessageTextBox.Multiline = true;
            _optionalMessageTextBox.Name = "_optionalMessageTextBox";
            _optionalMessageTextBox.NullText = "Add an optional message...";
            messageNullTextAppearance.ForeColor = System.Drawing.SystemColors.GrayText;
            _optionalMessageTextBox.NullTextAppearance = messageNullTextAppearance;
            _optionalMessageTextBox.Size = new System.Drawing.Size(436, 150);
            _optionalMessageTextBox.TabIndex = 3;
            // 
            // _optionalMessageLabel
            // 
            _optionalMessageLabel.AutoSize = true;
            tableLayoutPanel2.SetColumnSpan(_optionalMessageLabel, 2);
            _optionalMessageLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            _optionalMessageLabel.Location = new System.Drawing.Point(3, 65);
            _optionalMessageLabel.Name = "_optionalMessageLabel";
            _optionalMessageLabel.Size = new System.Drawing.Size(57, 15);
            _optionalMessageLabel.TabIndex = 1;
            _optionalMessageLabel.Text = "{0} says:";
            // 
            // _profilePicture
            // 
            _profilePicture.Location = new System.Drawing.Point(3, 83);
            _profilePicture.Name = "_profilePicture";
            _profilePicture.Size = new System.Drawing.Size(50, 50);
            _profilePicture.SizeMode = PictureBoxSizeMode.StretchImage;
            _profilePicture.TabIndex = 2;
            _profilePicture.TabStop = false;
            // 
            // PulseInviteDialog
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            BackColor = System.Drawing.Color.White;
            ClientSize = new System.Drawing.Size(654, 509);
            Controls.Add(panel3);
            Controls.Add(panel1);
            Controls.Add(_headerPanel);
            Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(590, 516);
            Name = "PulseInviteDialog";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Invite Coworkers to use Newsfeed";
            FormClosing += new FormClosingEventHandler(PulseInviteDialog_FormClosing);
            HelpRequested += new HelpEventHandler(PulseInviteDialog_HelpRequested);
            _headerPanel.ResumeLayout(false);
            ((ISupportInitialize)pictureBox1).EndInit();
            ((ISupportInitialize)pictureBox2).EndInit();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((ISupportInitialize)_emailAddressesTextBox).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((ISupportInitialize)_helpPictureBox).EndInit();
            panel3.ResumeLayout(false);
            panel3.PerformLayout();
            roundedPanel1.ResumeLayout(false);
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            ((ISupportInitialize)_optionalMessageTextBox).EndInit();
            ((ISupportInitialize)_profilePicture).EndInit();
            ResumeLayout(false);
        }
    }
}
