/*
 * Shows one of two settings panels for the current user, account or notifications, inside a fixed
 * header with a title, an icon and a help link. ShowView disposes whatever panel is showing,
 * builds a new one for PulseModel's current user id, docks it in the container and then records
 * which view is active. RefreshView and ShowHelp both read that recorded view. Each panel's Resize
 * event grows the content panel so the header, panel and footer fit, and the view's AutoScroll
 * then scrolls any overflow.
 */
using System;
using System.Drawing;
using Melretro.Newsfeed.Plugins.Helpers;
using Melretro.Newsfeed.Plugins.UI.Controls;
using Melretro.Newsfeed.Plugins.UI.Views;
using System.ComponentModel;
using System.Windows.Forms;
using Melretro.Newsfeed.Plugins.Properties;
using ApplicationHelper = Melretro.Newsfeed.Shared.ApplicationHelper;

namespace Melretro.Newsfeed.Plugins.UI.Views
{
    /// <summary>
    /// The AccountSettingsView class presents the user's account and notification settings UI.
    /// </summary>
    internal class AccountSettingsView : PulseBaseView
    {
        private const string _const_GeneralHeading = "My Account Settings";
        private const string _const_NotificationsHeading = "My Notification Settings";
        /// <summary>
        /// Holds the enum's default value until ShowView first succeeds.
        /// </summary>
        private AccountSettingsViewType _activeView;
        private AccountSettings _accountSettings;
        private NotificationSettings _notificationSettings;

        private IContainer components;
        private Panel _contentPanel;
        private GradientPanel _settingsContainer;
        private Panel _headerPanel;
        private Label _titleLabel;
        private Panel _footerPanel;
        private PictureBox _titlePictureBox;
        private PictureBox _helpPictureBox;
        private LinkLabel _helpLinkLabel;
        private FlowLayoutPanel flowLayoutPanel1;

        /// <summary>
        /// General Tab constructor.
        /// </summary>
        public AccountSettingsView()
            : base()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so every child control already exists when the
            // helper is passed this view.
            AdaptFontSize();
        }

        /// <summary>
        /// Returns current active tab.
        /// </summary>
        /// <returns></returns>
        public AccountSettingsViewType GetActiveView()
        {
            return _activeView;
        }

        /// <summary>
        /// Shows a new view.
        /// </summary>
        /// <param name="argument"></param>
        public void ShowView(object argument)
        {
            // Arguments of any other type are ignored, leaving the shown panel and _activeView
            // unchanged.
            if (argument is AccountSettingsViewType)
            {
                _settingsContainer.SuspendLayout();
                // The settings control being replaced is disposed, so handles don't pile up.
                foreach (Control settingsControl in new System.Collections.ArrayList(_settingsContainer.Controls))
                    settingsControl.Dispose();
                // The children were walked through an ArrayList copy above because disposing a
                // control removes it from this collection while it is being enumerated.
                _settingsContainer.Controls.Clear();

                // An enum value other than these two leaves the container empty but still becomes
                // _activeView, so each later RefreshView calls ShowView again.
                switch ((AccountSettingsViewType)argument)
                {
                    case AccountSettingsViewType.General:
                        _titlePictureBox.Image = Resources.GeneralSettings16;
                        _titleLabel.Text = _const_GeneralHeading;
                        _accountSettings = new AccountSettings(PulseModel.Default.CurrentUser.Id);
                        _accountSettings.Resize += new EventHandler(SettingsControl_Resize);
                        _accountSettings.Dock = DockStyle.Fill;
                        // The handler is called once by hand so the content panel fits the new
                        // control's starting height; later height changes arrive through the
                        // Resize event.
                        SettingsControl_Resize(_accountSettings, new EventArgs());
                        _settingsContainer.Controls.Add(_accountSettings);
                        break;
                    case AccountSettingsViewType.Notifications:
                        _titlePictureBox.Image = Resources.NotificationSettings16;
                        _titleLabel.Text = _const_NotificationsHeading;
                        _notificationSettings = new NotificationSettings(PulseModel.Default.CurrentUser.Id);
                        _notificationSettings.Resize += new EventHandler(SettingsControl_Resize);
                        _notificationSettings.Dock = DockStyle.Fill;
                        SettingsControl_Resize(_notificationSettings, new EventArgs());
                        _settingsContainer.Controls.Add(_notificationSettings);
                        break;
                }

                _settingsContainer.ResumeLayout();
                // Set only after the new control is in place, so RefreshView finds
                // _notificationSettings assigned whenever this is Notifications.
                _activeView = (AccountSettingsViewType)argument;
            }
        }

        public override void ShowHelp()
        {
            // Any value other than Notifications, including the default, opens the account
            // settings topic.
            if (_activeView == AccountSettingsViewType.Notifications)
            {
                ApplicationHelper.ShowHelpTopic("Change Notification Settings.htm");
            }
            else
            {
                ApplicationHelper.ShowHelpTopic("Change Account Settings.htm");
            }
        }

        /// <summary>
        /// Refreshes the view.
        /// </summary>
        /// <remarks>
        /// This will only do something if the current view is Notifications since that is the only 
        /// one with data other than user defined settings.
        /// </remarks>
        public override void RefreshView(bool isBackgroundRefresh)
        {
            // The container is empty before the first ShowView, so this builds the panel for the
            // current _activeView.
            if (_settingsContainer.Controls.Count == 0)
            {
                ShowView(_activeView);
            }

            if (_activeView == AccountSettingsViewType.Notifications)
            {
                _notificationSettings.RefreshView();
            }
        }

        private void SettingsControl_Resize(object sender, EventArgs e)
        {
            // Grows the content panel but never lets it be shorter than this view. For example,
            // with a view height of 719, a header of 60 and a footer of 37, a control of 800 gives
            // 897, while a control of 500 gives 597, which is raised to 719.
            _contentPanel.Height = Math.Max(this.Height, _headerPanel.Height + ((UserControl)sender).Height + _footerPanel.Height);
        }

        private void _helpLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowHelp();
        }

        private void _helpPictureBox_Click(object sender, EventArgs e)
        {
            ShowHelp();
        }

        private void AdaptFontSize()
        {
            //update font size for this control
            AutoScaleFontHelper.Default.AutoScaleControl(this, AutoScaleFontHelper.ControlType.Container);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // PulseBaseView's Dispose calls CancelRefresh when disposing before the UserControl
            // disposes its child controls.
            base.Dispose(disposing);
        }

        /// <summary>
        /// The content panel sits at x 53 and holds a header docked top (60 high), a footer docked
        /// bottom (37 high) and the settings container filling the space between them.
        /// </summary>
        private void InitializeComponent()
        {
            this._contentPanel = new System.Windows.Forms.Panel();
            this._settingsContainer = new Melretro.Newsfeed.Plugins.UI.Controls.GradientPanel();
            this._footerPanel = new System.Windows.Forms.Panel();
            this._headerPanel = new System.Windows.Forms.Panel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this._helpLinkLabel = new System.Windows.Forms.LinkLabel();
            this._helpPictureBox = new System.Windows.Forms.PictureBox();
            this._titlePictureBox = new System.Windows.Forms.PictureBox();
            this._titleLabel = new System.Windows.Forms.Label();
            this._contentPanel.SuspendLayout();
            this._headerPanel.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._helpPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._titlePictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // _contentPanel
            // 
            this._contentPanel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this._contentPanel.Controls.Add(this._settingsContainer);
            this._contentPanel.Controls.Add(this._footerPanel);
            this._contentPanel.Controls.Add(this._headerPanel);
            this._contentPanel.Location = new System.Drawing.Point(53, 0);
            this._contentPanel.Name = "_contentPanel";
            this._contentPanel.Size = new System.Drawing.Size(795, 719);
            this._contentPanel.TabIndex = 0;
            // 
            // _settingsContainer
            // 
            this._settingsContainer.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this._settingsContainer.BackColor2 = System.Drawing.Color.White;
            this._settingsContainer.BorderColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this._settingsContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this._settingsContainer.FillStyle = Melretro.Newsfeed.Plugins.UI.Controls.GradientPanelFillStyle.Solid;
            this._settingsContainer.Location = new System.Drawing.Point(0, 60);
            this._settingsContainer.Name = "_settingsContainer";
            this._settingsContainer.Padding = new System.Windows.Forms.Padding(1);
            this._settingsContainer.Size = new System.Drawing.Size(795, 622);
            this._settingsContainer.TabIndex = 2;
            // 
            // _footerPanel
            // 
            this._footerPanel.BackColor = System.Drawing.Color.White;
            this._footerPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._footerPanel.Location = new System.Drawing.Point(0, 682);
            this._footerPanel.Name = "_footerPanel";
            this._footerPanel.Size = new System.Drawing.Size(795, 37);
            this._footerPanel.TabIndex = 7;
            // 
            // _headerPanel
            // 
            this._headerPanel.Controls.Add(this.flowLayoutPanel1);
            this._headerPanel.Controls.Add(this._titlePictureBox);
            this._headerPanel.Controls.Add(this._titleLabel);
            this._headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this._headerPanel.Location = new System.Drawing.Point(0, 0);
            this._headerPanel.Name = "_headerPanel";
            this._headerPanel.Size = new System.Drawing.Size(795, 60);
            this._headerPanel.TabIndex = 1;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.Controls.Add(this._helpLinkLabel);
            this.flowLayoutPanel1.Controls.Add(this._helpPictureBox);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(683, 19);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(109, 35);
            this.flowLayoutPanel1.TabIndex = 4;
            // 
            // _helpLinkLabel
            // 
            this._helpLinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._helpLinkLabel.AutoSize = true;
            this._helpLinkLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._helpLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this._helpLinkLabel.LinkColor = System.Drawing.Color.FromArgb(109, 132, 180);
            this._helpLinkLabel.Location = new System.Drawing.Point(3, 4);
            this._helpLinkLabel.Name = "_helpLinkLabel";
            this._helpLinkLabel.Size = new System.Drawing.Size(28, 14);
            this._helpLinkLabel.TabIndex = 3;
            this._helpLinkLabel.TabStop = true;
            this._helpLinkLabel.Text = "Help";
            this._helpLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._helpLinkLabel_LinkClicked);
            // 
            // _helpPictureBox
            // 
            this._helpPictureBox.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this._helpPictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this._helpPictureBox.Image = Melretro.Newsfeed.Plugins.Properties.Resources.Help16_2;
            this._helpPictureBox.Location = new System.Drawing.Point(37, 3);
            this._helpPictureBox.Name = "_helpPictureBox";
            this._helpPictureBox.Size = new System.Drawing.Size(16, 16);
            this._helpPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this._helpPictureBox.TabIndex = 2;
            this._helpPictureBox.TabStop = false;
            this._helpPictureBox.Click += new System.EventHandler(this._helpPictureBox_Click);
            // 
            // _titlePictureBox
            // 
            this._titlePictureBox.Image = Melretro.Newsfeed.Plugins.Properties.Resources.GeneralSettings16;
            this._titlePictureBox.Location = new System.Drawing.Point(16, 22);
            this._titlePictureBox.Name = "_titlePictureBox";
            this._titlePictureBox.Size = new System.Drawing.Size(16, 16);
            this._titlePictureBox.TabIndex = 1;
            this._titlePictureBox.TabStop = false;
            // 
            // _titleLabel
            // 
            this._titleLabel.AutoSize = true;
            this._titleLabel.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._titleLabel.Location = new System.Drawing.Point(38, 19);
            this._titleLabel.Name = "_titleLabel";
            this._titleLabel.Size = new System.Drawing.Size(200, 22);
            this._titleLabel.TabIndex = 0;
            this._titleLabel.Text = _const_GeneralHeading;
            // 
            // AccountSettingsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this._contentPanel);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "AccountSettingsView";
            this.Size = new System.Drawing.Size(901, 719);
            this._contentPanel.ResumeLayout(false);
            this._headerPanel.ResumeLayout(false);
            this._headerPanel.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._helpPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._titlePictureBox)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
