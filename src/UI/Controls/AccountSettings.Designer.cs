#pragma warning disable 1591

namespace Melretro.Newsfeed.Plugins.UI.Controls
{
    partial class AccountSettings
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            this._mainTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._emailChangePanel = new System.Windows.Forms.Panel();
            this._saveEmailProgressControl = new MRG.Controls.UI.LoadingCircle();
            this._emailTextBox = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.label6 = new System.Windows.Forms.Label();
            this._changeEmailButton = new Infragistics.Win.Misc.UltraButton();
            this._emailNameChangeDescriptionLabel = new System.Windows.Forms.Label();
            this._emailViewPanel = new System.Windows.Forms.Panel();
            this._emailLabel = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this._emailPanel = new System.Windows.Forms.Panel();
            this.label10 = new System.Windows.Forms.Label();
            this._showHideEmailLinkLabel = new System.Windows.Forms.LinkLabel();
            this.label3 = new System.Windows.Forms.Label();
            this._profileNameChangePanel = new System.Windows.Forms.Panel();
            this._saveProfileNameProgressControl = new MRG.Controls.UI.LoadingCircle();
            this._profileNameTextBox = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this._profileNameHeadingLabel = new System.Windows.Forms.Label();
            this._changeProfileNameButton = new Infragistics.Win.Misc.UltraButton();
            this._profileNameChangeDescriptionLabel = new System.Windows.Forms.Label();
            this._profileNameViewPanel = new System.Windows.Forms.Panel();
            this._profileNameLabel = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this._profileNamePanel = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this._showHideProfileNameLinkLabel = new System.Windows.Forms.LinkLabel();
            this.label2 = new System.Windows.Forms.Label();
            this._nameChangePanel = new System.Windows.Forms.Panel();
            this._saveNameProgressControl = new MRG.Controls.UI.LoadingCircle();
            this._displayNameTextBox = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.label4 = new System.Windows.Forms.Label();
            this._changeNameButton = new Infragistics.Win.Misc.UltraButton();
            this._lastNameTextBox = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this._lastNameHeadingLabel = new System.Windows.Forms.Label();
            this._firstNameTextBox = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this._firstNameHeadingLabel = new System.Windows.Forms.Label();
            this._nameChangeDescriptionLabel = new System.Windows.Forms.Label();
            this._namePanel = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this._showHideNameLinkLabel = new System.Windows.Forms.LinkLabel();
            this.label1 = new System.Windows.Forms.Label();
            this._nameViewPanel = new System.Windows.Forms.Panel();
            this._nameLabel = new System.Windows.Forms.Label();
            this._nameDescriptionlabel = new System.Windows.Forms.Label();
            this._initializeWorker = new System.ComponentModel.BackgroundWorker();
            this._saveWorker = new System.ComponentModel.BackgroundWorker();
            this._mainTableLayoutPanel.SuspendLayout();
            this._emailChangePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._emailTextBox)).BeginInit();
            this._emailViewPanel.SuspendLayout();
            this._emailPanel.SuspendLayout();
            this._profileNameChangePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._profileNameTextBox)).BeginInit();
            this._profileNameViewPanel.SuspendLayout();
            this._profileNamePanel.SuspendLayout();
            this._nameChangePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._displayNameTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._lastNameTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._firstNameTextBox)).BeginInit();
            this._namePanel.SuspendLayout();
            this._nameViewPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _mainTableLayoutPanel
            // 
            this._mainTableLayoutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this._mainTableLayoutPanel.AutoSize = true;
            this._mainTableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._mainTableLayoutPanel.ColumnCount = 1;
            this._mainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._mainTableLayoutPanel.Controls.Add(this._emailChangePanel, 0, 9);
            this._mainTableLayoutPanel.Controls.Add(this._emailViewPanel, 0, 8);
            this._mainTableLayoutPanel.Controls.Add(this._emailPanel, 0, 7);
            this._mainTableLayoutPanel.Controls.Add(this._profileNameChangePanel, 0, 6);
            this._mainTableLayoutPanel.Controls.Add(this._profileNameViewPanel, 0, 5);
            this._mainTableLayoutPanel.Controls.Add(this._profileNamePanel, 0, 4);
            this._mainTableLayoutPanel.Controls.Add(this._nameChangePanel, 0, 3);
            this._mainTableLayoutPanel.Controls.Add(this._namePanel, 0, 1);
            this._mainTableLayoutPanel.Controls.Add(this._nameViewPanel, 0, 2);
            this._mainTableLayoutPanel.Location = new System.Drawing.Point(49, 5);
            this._mainTableLayoutPanel.Name = "_mainTableLayoutPanel";
            this._mainTableLayoutPanel.RowCount = 10;
            this._mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this._mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._mainTableLayoutPanel.Size = new System.Drawing.Size(506, 675);
            this._mainTableLayoutPanel.TabIndex = 0;
            this._mainTableLayoutPanel.Resize += new System.EventHandler(this._mainTableLayoutPanel_Resize);
            // 
            // _emailChangePanel
            // 
            this._emailChangePanel.Controls.Add(this._saveEmailProgressControl);
            this._emailChangePanel.Controls.Add(this._emailTextBox);
            this._emailChangePanel.Controls.Add(this.label6);
            this._emailChangePanel.Controls.Add(this._changeEmailButton);
            this._emailChangePanel.Controls.Add(this._emailNameChangeDescriptionLabel);
            this._emailChangePanel.Location = new System.Drawing.Point(3, 555);
            this._emailChangePanel.Name = "_emailChangePanel";
            this._emailChangePanel.Size = new System.Drawing.Size(500, 117);
            this._emailChangePanel.TabIndex = 8;
            // 
            // _saveEmailProgressControl
            // 
            this._saveEmailProgressControl.Active = false;
            this._saveEmailProgressControl.Color = System.Drawing.Color.Gray;
            this._saveEmailProgressControl.InnerCircleRadius = 5;
            this._saveEmailProgressControl.Location = new System.Drawing.Point(320, 63);
            this._saveEmailProgressControl.Name = "_saveEmailProgressControl";
            this._saveEmailProgressControl.NumberSpoke = 12;
            this._saveEmailProgressControl.OuterCircleRadius = 11;
            this._saveEmailProgressControl.RotationSpeed = 70;
            this._saveEmailProgressControl.Size = new System.Drawing.Size(39, 31);
            this._saveEmailProgressControl.SpokeThickness = 2;
            this._saveEmailProgressControl.StylePreset = MRG.Controls.UI.LoadingCircle.StylePresets.MacOSX;
            this._saveEmailProgressControl.TabIndex = 14;
            this._saveEmailProgressControl.Visible = false;
            // 
            // _emailTextBox
            // 
            appearance1.BorderColor = System.Drawing.Color.DarkGray;
            this._emailTextBox.Appearance = appearance1;
            this._emailTextBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.RoundedSolid;
            this._emailTextBox.Location = new System.Drawing.Point(150, 34);
            this._emailTextBox.MaxLength = 255;
            this._emailTextBox.Name = "_emailTextBox";
            this._emailTextBox.Size = new System.Drawing.Size(304, 22);
            this._emailTextBox.TabIndex = 2;
            this._emailTextBox.UseAppStyling = false;
            this._emailTextBox.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this._emailTextBox.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this._emailTextBox.ValueChanged += new System.EventHandler(this._emailTextBox_ValueChanged);
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.Font = new System.Drawing.Font("Arial", 9F);
            this.label6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(108)))), ((int)(((byte)(10)))));
            this.label6.Location = new System.Drawing.Point(18, 38);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(126, 17);
            this.label6.TabIndex = 1;
            this.label6.Text = "Email Address";
            this.label6.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _changeEmailButton
            // 
            appearance2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(57)))));
            appearance2.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(146)))), ((int)(((byte)(13)))));
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(110)))), ((int)(((byte)(0)))));
            appearance2.ForeColor = System.Drawing.Color.White;
            this._changeEmailButton.Appearance = appearance2;
            this._changeEmailButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._changeEmailButton.Location = new System.Drawing.Point(150, 71);
            this._changeEmailButton.Name = "_changeEmailButton";
            this._changeEmailButton.ShowFocusRect = false;
            this._changeEmailButton.ShowOutline = false;
            this._changeEmailButton.Size = new System.Drawing.Size(165, 23);
            this._changeEmailButton.TabIndex = 3;
            this._changeEmailButton.Text = "Change Email";
            this._changeEmailButton.UseAppStyling = false;
            this._changeEmailButton.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this._changeEmailButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this._changeEmailButton.Click += new System.EventHandler(this._changeEmailButton_Click);
            // 
            // _emailNameChangeDescriptionLabel
            // 
            this._emailNameChangeDescriptionLabel.Font = new System.Drawing.Font("Arial", 9F);
            this._emailNameChangeDescriptionLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this._emailNameChangeDescriptionLabel.Location = new System.Drawing.Point(-2, 1);
            this._emailNameChangeDescriptionLabel.Name = "_emailNameChangeDescriptionLabel";
            this._emailNameChangeDescriptionLabel.Size = new System.Drawing.Size(494, 30);
            this._emailNameChangeDescriptionLabel.TabIndex = 0;
            this._emailNameChangeDescriptionLabel.Text = "Your email address is used to log in to Newsfeed and receive notifications";
            // 
            // _emailViewPanel
            // 
            this._emailViewPanel.Controls.Add(this._emailLabel);
            this._emailViewPanel.Controls.Add(this.label7);
            this._emailViewPanel.Location = new System.Drawing.Point(3, 524);
            this._emailViewPanel.Name = "_emailViewPanel";
            this._emailViewPanel.Size = new System.Drawing.Size(500, 25);
            this._emailViewPanel.TabIndex = 7;
            // 
            // _emailLabel
            // 
            this._emailLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._emailLabel.AutoEllipsis = true;
            this._emailLabel.Font = new System.Drawing.Font("Arial", 9F);
            this._emailLabel.ForeColor = System.Drawing.Color.DarkGray;
            this._emailLabel.Location = new System.Drawing.Point(216, 0);
            this._emailLabel.Name = "_emailLabel";
            this._emailLabel.Size = new System.Drawing.Size(286, 17);
            this._emailLabel.TabIndex = 1;
            this._emailLabel.Text = "Email";
            this._emailLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Arial", 9F);
            this.label7.ForeColor = System.Drawing.Color.DarkGray;
            this.label7.Location = new System.Drawing.Point(-2, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(185, 17);
            this.label7.TabIndex = 0;
            this.label7.Text = "Your email address";
            // 
            // _emailPanel
            // 
            this._emailPanel.Controls.Add(this.label10);
            this._emailPanel.Controls.Add(this._showHideEmailLinkLabel);
            this._emailPanel.Controls.Add(this.label3);
            this._emailPanel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._emailPanel.Location = new System.Drawing.Point(3, 483);
            this._emailPanel.Name = "_emailPanel";
            this._emailPanel.Size = new System.Drawing.Size(500, 35);
            this._emailPanel.TabIndex = 6;
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.Gainsboro;
            this.label10.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label10.Location = new System.Drawing.Point(0, 34);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(500, 1);
            this.label10.TabIndex = 3;
            // 
            // _showHideEmailLinkLabel
            // 
            this._showHideEmailLinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._showHideEmailLinkLabel.AutoSize = true;
            this._showHideEmailLinkLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._showHideEmailLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this._showHideEmailLinkLabel.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(89)))), ((int)(((byte)(152)))));
            this._showHideEmailLinkLabel.Location = new System.Drawing.Point(444, 17);
            this._showHideEmailLinkLabel.Name = "_showHideEmailLinkLabel";
            this._showHideEmailLinkLabel.Size = new System.Drawing.Size(48, 15);
            this._showHideEmailLinkLabel.TabIndex = 1;
            this._showHideEmailLinkLabel.TabStop = true;
            this._showHideEmailLinkLabel.Text = _const_Change;
            this._showHideEmailLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._showHideEmailLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._showHideEmailLinkLabel_LinkClicked);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(-2, 17);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(38, 15);
            this.label3.TabIndex = 0;
            this.label3.Text = "Email";
            // 
            // _profileNameChangePanel
            // 
            this._profileNameChangePanel.Controls.Add(this._saveProfileNameProgressControl);
            this._profileNameChangePanel.Controls.Add(this._profileNameTextBox);
            this._profileNameChangePanel.Controls.Add(this._profileNameHeadingLabel);
            this._profileNameChangePanel.Controls.Add(this._changeProfileNameButton);
            this._profileNameChangePanel.Controls.Add(this._profileNameChangeDescriptionLabel);
            this._profileNameChangePanel.Location = new System.Drawing.Point(3, 360);
            this._profileNameChangePanel.Name = "_profileNameChangePanel";
            this._profileNameChangePanel.Size = new System.Drawing.Size(500, 117);
            this._profileNameChangePanel.TabIndex = 5;
            // 
            // _saveProfileNameProgressControl
            // 
            this._saveProfileNameProgressControl.Active = false;
            this._saveProfileNameProgressControl.Color = System.Drawing.Color.Gray;
            this._saveProfileNameProgressControl.InnerCircleRadius = 5;
            this._saveProfileNameProgressControl.Location = new System.Drawing.Point(320, 68);
            this._saveProfileNameProgressControl.Name = "_saveProfileNameProgressControl";
            this._saveProfileNameProgressControl.NumberSpoke = 12;
            this._saveProfileNameProgressControl.OuterCircleRadius = 11;
            this._saveProfileNameProgressControl.RotationSpeed = 70;
            this._saveProfileNameProgressControl.Size = new System.Drawing.Size(39, 31);
            this._saveProfileNameProgressControl.SpokeThickness = 2;
            this._saveProfileNameProgressControl.StylePreset = MRG.Controls.UI.LoadingCircle.StylePresets.MacOSX;
            this._saveProfileNameProgressControl.TabIndex = 14;
            this._saveProfileNameProgressControl.Visible = false;
            // 
            // _profileNameTextBox
            // 
            appearance3.BorderColor = System.Drawing.Color.DarkGray;
            this._profileNameTextBox.Appearance = appearance3;
            this._profileNameTextBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.RoundedSolid;
            this._profileNameTextBox.Location = new System.Drawing.Point(150, 34);
            this._profileNameTextBox.MaxLength = 127;
            this._profileNameTextBox.Name = "_profileNameTextBox";
            this._profileNameTextBox.Size = new System.Drawing.Size(304, 22);
            this._profileNameTextBox.TabIndex = 2;
            this._profileNameTextBox.UseAppStyling = false;
            this._profileNameTextBox.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this._profileNameTextBox.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this._profileNameTextBox.ValueChanged += new System.EventHandler(this._profileNameTextBox_ValueChanged);
            // 
            // _profileNameHeadingLabel
            // 
            this._profileNameHeadingLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._profileNameHeadingLabel.Font = new System.Drawing.Font("Arial", 9F);
            this._profileNameHeadingLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(108)))), ((int)(((byte)(10)))));
            this._profileNameHeadingLabel.Location = new System.Drawing.Point(18, 38);
            this._profileNameHeadingLabel.Name = "_profileNameHeadingLabel";
            this._profileNameHeadingLabel.Size = new System.Drawing.Size(126, 17);
            this._profileNameHeadingLabel.TabIndex = 1;
            this._profileNameHeadingLabel.Text = "Profile Name";
            this._profileNameHeadingLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _changeProfileNameButton
            // 
            this._changeProfileNameButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(57)))));
            appearance7.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(146)))), ((int)(((byte)(13)))));
            appearance7.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(110)))), ((int)(((byte)(0)))));
            appearance7.ForeColor = System.Drawing.Color.White;
            this._changeProfileNameButton.Appearance = appearance7;
            this._changeProfileNameButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._changeProfileNameButton.Location = new System.Drawing.Point(150, 71);
            this._changeProfileNameButton.Name = "_changeProfileNameButton";
            this._changeProfileNameButton.ShowFocusRect = false;
            this._changeProfileNameButton.ShowOutline = false;
            this._changeProfileNameButton.Size = new System.Drawing.Size(165, 23);
            this._changeProfileNameButton.TabIndex = 3;
            this._changeProfileNameButton.Text = "Change Profile Name";
            this._changeProfileNameButton.UseAppStyling = false;
            this._changeProfileNameButton.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this._changeProfileNameButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this._changeProfileNameButton.Click += new System.EventHandler(this._changeProfileNameButton_Click);
            // 
            // _profileNameChangeDescriptionLabel
            // 
            this._profileNameChangeDescriptionLabel.Font = new System.Drawing.Font("Arial", 9F);
            this._profileNameChangeDescriptionLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this._profileNameChangeDescriptionLabel.Location = new System.Drawing.Point(-2, 1);
            this._profileNameChangeDescriptionLabel.Name = "_profileNameChangeDescriptionLabel";
            this._profileNameChangeDescriptionLabel.Size = new System.Drawing.Size(494, 30);
            this._profileNameChangeDescriptionLabel.TabIndex = 0;
            this._profileNameChangeDescriptionLabel.Text = "Your Profile Name that is used to link to your profile and mention you in posts";
            // 
            // _profileNameViewPanel
            // 
            this._profileNameViewPanel.Controls.Add(this._profileNameLabel);
            this._profileNameViewPanel.Controls.Add(this.label5);
            this._profileNameViewPanel.Location = new System.Drawing.Point(3, 329);
            this._profileNameViewPanel.Name = "_profileNameViewPanel";
            this._profileNameViewPanel.Size = new System.Drawing.Size(500, 25);
            this._profileNameViewPanel.TabIndex = 4;
            // 
            // _profileNameLabel
            // 
            this._profileNameLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._profileNameLabel.AutoEllipsis = true;
            this._profileNameLabel.Font = new System.Drawing.Font("Arial", 9F);
            this._profileNameLabel.ForeColor = System.Drawing.Color.DarkGray;
            this._profileNameLabel.Location = new System.Drawing.Point(216, 0);
            this._profileNameLabel.Name = "_profileNameLabel";
            this._profileNameLabel.Size = new System.Drawing.Size(286, 17);
            this._profileNameLabel.TabIndex = 1;
            this._profileNameLabel.Text = "Profile Name";
            this._profileNameLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Arial", 9F);
            this.label5.ForeColor = System.Drawing.Color.DarkGray;
            this.label5.Location = new System.Drawing.Point(-2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(185, 17);
            this.label5.TabIndex = 0;
            this.label5.Text = "Your profile name";
            // 
            // _profileNamePanel
            // 
            this._profileNamePanel.Controls.Add(this.label9);
            this._profileNamePanel.Controls.Add(this._showHideProfileNameLinkLabel);
            this._profileNamePanel.Controls.Add(this.label2);
            this._profileNamePanel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._profileNamePanel.Location = new System.Drawing.Point(3, 288);
            this._profileNamePanel.Name = "_profileNamePanel";
            this._profileNamePanel.Size = new System.Drawing.Size(500, 35);
            this._profileNamePanel.TabIndex = 3;
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.Gainsboro;
            this.label9.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label9.Location = new System.Drawing.Point(0, 34);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(500, 1);
            this.label9.TabIndex = 3;
            // 
            // _showHideProfileNameLinkLabel
            // 
            this._showHideProfileNameLinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._showHideProfileNameLinkLabel.AutoSize = true;
            this._showHideProfileNameLinkLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._showHideProfileNameLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this._showHideProfileNameLinkLabel.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(89)))), ((int)(((byte)(152)))));
            this._showHideProfileNameLinkLabel.Location = new System.Drawing.Point(444, 17);
            this._showHideProfileNameLinkLabel.Name = "_showHideProfileNameLinkLabel";
            this._showHideProfileNameLinkLabel.Size = new System.Drawing.Size(48, 15);
            this._showHideProfileNameLinkLabel.TabIndex = 1;
            this._showHideProfileNameLinkLabel.TabStop = true;
            this._showHideProfileNameLinkLabel.Text = _const_Change;
            this._showHideProfileNameLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._showHideProfileNameLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._showHideProfileNameLinkLabel_LinkClicked);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(-2, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 15);
            this.label2.TabIndex = 0;
            this.label2.Text = "Profile Name";
            // 
            // _nameChangePanel
            // 
            this._nameChangePanel.Controls.Add(this._saveNameProgressControl);
            this._nameChangePanel.Controls.Add(this._displayNameTextBox);
            this._nameChangePanel.Controls.Add(this.label4);
            this._nameChangePanel.Controls.Add(this._changeNameButton);
            this._nameChangePanel.Controls.Add(this._lastNameTextBox);
            this._nameChangePanel.Controls.Add(this._lastNameHeadingLabel);
            this._nameChangePanel.Controls.Add(this._firstNameTextBox);
            this._nameChangePanel.Controls.Add(this._firstNameHeadingLabel);
            this._nameChangePanel.Controls.Add(this._nameChangeDescriptionLabel);
            this._nameChangePanel.Location = new System.Drawing.Point(3, 98);
            this._nameChangePanel.Name = "_nameChangePanel";
            this._nameChangePanel.Size = new System.Drawing.Size(500, 184);
            this._nameChangePanel.TabIndex = 2;
            // 
            // _saveNameProgressControl
            // 
            this._saveNameProgressControl.Active = false;
            this._saveNameProgressControl.Color = System.Drawing.Color.Gray;
            this._saveNameProgressControl.InnerCircleRadius = 5;
            this._saveNameProgressControl.Location = new System.Drawing.Point(320, 138);
            this._saveNameProgressControl.Name = "_saveNameProgressControl";
            this._saveNameProgressControl.NumberSpoke = 12;
            this._saveNameProgressControl.OuterCircleRadius = 11;
            this._saveNameProgressControl.RotationSpeed = 70;
            this._saveNameProgressControl.Size = new System.Drawing.Size(39, 31);
            this._saveNameProgressControl.SpokeThickness = 2;
            this._saveNameProgressControl.StylePreset = MRG.Controls.UI.LoadingCircle.StylePresets.MacOSX;
            this._saveNameProgressControl.TabIndex = 13;
            this._saveNameProgressControl.Visible = false;
            // 
            // _displayNameTextBox
            // 
            appearance4.BorderColor = System.Drawing.Color.DarkGray;
            this._displayNameTextBox.Appearance = appearance4;
            this._displayNameTextBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.RoundedSolid;
            this._displayNameTextBox.Enabled = false;
            this._displayNameTextBox.Location = new System.Drawing.Point(150, 34);
            this._displayNameTextBox.MaxLength = 255;
            this._displayNameTextBox.Name = "_displayNameTextBox";
            this._displayNameTextBox.Size = new System.Drawing.Size(304, 22);
            this._displayNameTextBox.TabIndex = 2;
            this._displayNameTextBox.UseAppStyling = false;
            this._displayNameTextBox.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this._displayNameTextBox.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.Font = new System.Drawing.Font("Arial", 9F);
            this.label4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(108)))), ((int)(((byte)(10)))));
            this.label4.Location = new System.Drawing.Point(18, 38);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(126, 17);
            this.label4.TabIndex = 1;
            this.label4.Text = "Display Name";
            this.label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _changeNameButton
            // 
            appearance5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(57)))));
            appearance5.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(146)))), ((int)(((byte)(13)))));
            appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(110)))), ((int)(((byte)(0)))));
            appearance5.ForeColor = System.Drawing.Color.White;
            this._changeNameButton.Appearance = appearance5;
            this._changeNameButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._changeNameButton.Location = new System.Drawing.Point(150, 138);
            this._changeNameButton.Name = "_changeNameButton";
            this._changeNameButton.ShowFocusRect = false;
            this._changeNameButton.ShowOutline = false;
            this._changeNameButton.Size = new System.Drawing.Size(165, 23);
            this._changeNameButton.TabIndex = 7;
            this._changeNameButton.Text = "Change Name";
            this._changeNameButton.UseAppStyling = false;
            this._changeNameButton.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this._changeNameButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this._changeNameButton.Click += new System.EventHandler(this._changeNameButton_Click);
            // 
            // _lastNameTextBox
            // 
            appearance6.BorderColor = System.Drawing.Color.DarkGray;
            this._lastNameTextBox.Appearance = appearance6;
            this._lastNameTextBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.RoundedSolid;
            this._lastNameTextBox.Location = new System.Drawing.Point(150, 101);
            this._lastNameTextBox.MaxLength = 127;
            this._lastNameTextBox.Name = "_lastNameTextBox";
            this._lastNameTextBox.Size = new System.Drawing.Size(304, 22);
            this._lastNameTextBox.TabIndex = 6;
            this._lastNameTextBox.UseAppStyling = false;
            this._lastNameTextBox.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this._lastNameTextBox.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this._lastNameTextBox.ValueChanged += new System.EventHandler(this._name_ValueChanged);
            // 
            // _lastNameHeadingLabel
            // 
            this._lastNameHeadingLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._lastNameHeadingLabel.Font = new System.Drawing.Font("Arial", 9F);
            this._lastNameHeadingLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(108)))), ((int)(((byte)(10)))));
            this._lastNameHeadingLabel.Location = new System.Drawing.Point(18, 105);
            this._lastNameHeadingLabel.Name = "_lastNameHeadingLabel";
            this._lastNameHeadingLabel.Size = new System.Drawing.Size(126, 17);
            this._lastNameHeadingLabel.TabIndex = 5;
            this._lastNameHeadingLabel.Text = "Last Name";
            this._lastNameHeadingLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _firstNameTextBox
            // 
            appearance8.BorderColor = System.Drawing.Color.DarkGray;
            this._firstNameTextBox.Appearance = appearance8;
            this._firstNameTextBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.RoundedSolid;
            this._firstNameTextBox.Location = new System.Drawing.Point(150, 73);
            this._firstNameTextBox.MaxLength = 127;
            this._firstNameTextBox.Name = "_firstNameTextBox";
            this._firstNameTextBox.Size = new System.Drawing.Size(304, 22);
            this._firstNameTextBox.TabIndex = 4;
            this._firstNameTextBox.UseAppStyling = false;
            this._firstNameTextBox.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this._firstNameTextBox.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this._firstNameTextBox.ValueChanged += new System.EventHandler(this._name_ValueChanged);
            // 
            // _firstNameHeadingLabel
            // 
            this._firstNameHeadingLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._firstNameHeadingLabel.Font = new System.Drawing.Font("Arial", 9F);
            this._firstNameHeadingLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(108)))), ((int)(((byte)(10)))));
            this._firstNameHeadingLabel.Location = new System.Drawing.Point(18, 77);
            this._firstNameHeadingLabel.Name = "_firstNameHeadingLabel";
            this._firstNameHeadingLabel.Size = new System.Drawing.Size(126, 17);
            this._firstNameHeadingLabel.TabIndex = 3;
            this._firstNameHeadingLabel.Text = "First Name";
            this._firstNameHeadingLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _nameChangeDescriptionLabel
            // 
            this._nameChangeDescriptionLabel.Font = new System.Drawing.Font("Arial", 9F);
            this._nameChangeDescriptionLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this._nameChangeDescriptionLabel.Location = new System.Drawing.Point(-2, 1);
            this._nameChangeDescriptionLabel.Name = "_nameChangeDescriptionLabel";
            this._nameChangeDescriptionLabel.Size = new System.Drawing.Size(494, 30);
            this._nameChangeDescriptionLabel.TabIndex = 0;
            this._nameChangeDescriptionLabel.Text = "Your name will be displayed to identify you to others in Newsfeed";
            // 
            // _namePanel
            // 
            this._namePanel.Controls.Add(this.label8);
            this._namePanel.Controls.Add(this._showHideNameLinkLabel);
            this._namePanel.Controls.Add(this.label1);
            this._namePanel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._namePanel.Location = new System.Drawing.Point(3, 26);
            this._namePanel.Name = "_namePanel";
            this._namePanel.Size = new System.Drawing.Size(500, 35);
            this._namePanel.TabIndex = 0;
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.Gainsboro;
            this.label8.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label8.Location = new System.Drawing.Point(0, 34);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(500, 1);
            this.label8.TabIndex = 2;
            // 
            // _showHideNameLinkLabel
            // 
            this._showHideNameLinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._showHideNameLinkLabel.AutoSize = true;
            this._showHideNameLinkLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._showHideNameLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this._showHideNameLinkLabel.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(89)))), ((int)(((byte)(152)))));
            this._showHideNameLinkLabel.Location = new System.Drawing.Point(449, 17);
            this._showHideNameLinkLabel.Name = "_showHideNameLinkLabel";
            this._showHideNameLinkLabel.Size = new System.Drawing.Size(48, 15);
            this._showHideNameLinkLabel.TabIndex = 1;
            this._showHideNameLinkLabel.TabStop = true;
            this._showHideNameLinkLabel.Text = _const_Change;
            this._showHideNameLinkLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this._showHideNameLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._showHideNameLinkLabel_LinkClicked);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(-2, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "Name";
            // 
            // _nameViewPanel
            // 
            this._nameViewPanel.Controls.Add(this._nameLabel);
            this._nameViewPanel.Controls.Add(this._nameDescriptionlabel);
            this._nameViewPanel.Location = new System.Drawing.Point(3, 67);
            this._nameViewPanel.Name = "_nameViewPanel";
            this._nameViewPanel.Size = new System.Drawing.Size(500, 25);
            this._nameViewPanel.TabIndex = 1;
            // 
            // _nameLabel
            // 
            this._nameLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._nameLabel.AutoEllipsis = true;
            this._nameLabel.Font = new System.Drawing.Font("Arial", 9F);
            this._nameLabel.ForeColor = System.Drawing.Color.DarkGray;
            this._nameLabel.Location = new System.Drawing.Point(216, 0);
            this._nameLabel.Name = "_nameLabel";
            this._nameLabel.Size = new System.Drawing.Size(286, 17);
            this._nameLabel.TabIndex = 1;
            this._nameLabel.Text = "Name";
            this._nameLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _nameDescriptionlabel
            // 
            this._nameDescriptionlabel.Font = new System.Drawing.Font("Arial", 9F);
            this._nameDescriptionlabel.ForeColor = System.Drawing.Color.DarkGray;
            this._nameDescriptionlabel.Location = new System.Drawing.Point(-2, 0);
            this._nameDescriptionlabel.Name = "_nameDescriptionlabel";
            this._nameDescriptionlabel.Size = new System.Drawing.Size(185, 17);
            this._nameDescriptionlabel.TabIndex = 0;
            this._nameDescriptionlabel.Text = "Your real name";
            // 
            // _initializeWorker
            // 
            this._initializeWorker.WorkerSupportsCancellation = true;
            this._initializeWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this._initializeWorker_DoWork);
            this._initializeWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this._initializeWorker_RunWorkerCompleted);
            // 
            // _saveWorker
            // 
            this._saveWorker.WorkerSupportsCancellation = true;
            this._saveWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this._saveWorker_DoWork);
            this._saveWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this._saveWorker_RunWorkerCompleted);
            // 
            // AccountSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this._mainTableLayoutPanel);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "AccountSettings";
            this.Size = new System.Drawing.Size(602, 701);
            this._mainTableLayoutPanel.ResumeLayout(false);
            this._emailChangePanel.ResumeLayout(false);
            this._emailChangePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._emailTextBox)).EndInit();
            this._emailViewPanel.ResumeLayout(false);
            this._emailPanel.ResumeLayout(false);
            this._emailPanel.PerformLayout();
            this._profileNameChangePanel.ResumeLayout(false);
            this._profileNameChangePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._profileNameTextBox)).EndInit();
            this._profileNameViewPanel.ResumeLayout(false);
            this._profileNamePanel.ResumeLayout(false);
            this._profileNamePanel.PerformLayout();
            this._nameChangePanel.ResumeLayout(false);
            this._nameChangePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._displayNameTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._lastNameTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._firstNameTextBox)).EndInit();
            this._namePanel.ResumeLayout(false);
            this._namePanel.PerformLayout();
            this._nameViewPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel _mainTableLayoutPanel;
        private System.Windows.Forms.Panel _namePanel;
        private System.Windows.Forms.Label _nameDescriptionlabel;
        private System.Windows.Forms.Label _nameLabel;
        private System.Windows.Forms.LinkLabel _showHideNameLinkLabel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel _nameViewPanel;
        private System.Windows.Forms.Panel _nameChangePanel;
        private System.Windows.Forms.Label _firstNameHeadingLabel;
        private System.Windows.Forms.Label _nameChangeDescriptionLabel;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor _firstNameTextBox;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor _lastNameTextBox;
        private System.Windows.Forms.Label _lastNameHeadingLabel;
        private Infragistics.Win.Misc.UltraButton _changeNameButton;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor _displayNameTextBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel _profileNameViewPanel;
        private System.Windows.Forms.Label _profileNameLabel;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel _profileNamePanel;
        private System.Windows.Forms.LinkLabel _showHideProfileNameLinkLabel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel _profileNameChangePanel;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor _profileNameTextBox;
        private System.Windows.Forms.Label _profileNameHeadingLabel;
        private Infragistics.Win.Misc.UltraButton _changeProfileNameButton;
        private System.Windows.Forms.Label _profileNameChangeDescriptionLabel;
        private System.Windows.Forms.Panel _emailPanel;
        private System.Windows.Forms.LinkLabel _showHideEmailLinkLabel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel _emailChangePanel;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor _emailTextBox;
        private System.Windows.Forms.Label label6;
        private Infragistics.Win.Misc.UltraButton _changeEmailButton;
        private System.Windows.Forms.Label _emailNameChangeDescriptionLabel;
        private System.Windows.Forms.Panel _emailViewPanel;
        private System.Windows.Forms.Label _emailLabel;
        private System.Windows.Forms.Label label7;
        private System.ComponentModel.BackgroundWorker _initializeWorker;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.ComponentModel.BackgroundWorker _saveWorker;
        private MRG.Controls.UI.LoadingCircle _saveEmailProgressControl;
        private MRG.Controls.UI.LoadingCircle _saveProfileNameProgressControl;
        private MRG.Controls.UI.LoadingCircle _saveNameProgressControl;
    }
}

#pragma warning restore 1591
