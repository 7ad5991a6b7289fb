namespace Melretro.Newsfeed.Plugins.UI.Views
{
    partial class LearnMoreView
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
            this._logoPictureBox = new System.Windows.Forms.PictureBox();
            this._titleLabel = new System.Windows.Forms.Label();
            this._descriptionLabel = new System.Windows.Forms.Label();
            this._configurationLabel = new System.Windows.Forms.Label();
            this._configureButton = new Infragistics.Win.Misc.UltraButton();
            this._configurationPanel = new System.Windows.Forms.Panel();
            this._gettingStartedLinkLabel = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this._logoPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // _logoPictureBox
            // 
            this._logoPictureBox.Image = global::Melretro.Newsfeed.Plugins.Properties.Resources.newsfeed_260x75;
            this._logoPictureBox.Location = new System.Drawing.Point(20, 20);
            this._logoPictureBox.Name = "_logoPictureBox";
            this._logoPictureBox.Size = new System.Drawing.Size(260, 75);
            this._logoPictureBox.TabIndex = 0;
            this._logoPictureBox.TabStop = false;
            // 
            // _titleLabel
            // 
            this._titleLabel.AutoSize = true;
            this._titleLabel.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._titleLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(108)))), ((int)(((byte)(10)))));
            this._titleLabel.Location = new System.Drawing.Point(18, 110);
            this._titleLabel.Name = "_titleLabel";
            this._titleLabel.Size = new System.Drawing.Size(280, 24);
            this._titleLabel.TabIndex = 1;
            this._titleLabel.Text = "What is Melretro Newsfeed?";
            // 
            // _descriptionLabel
            // 
            this._descriptionLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._descriptionLabel.Location = new System.Drawing.Point(20, 144);
            this._descriptionLabel.Name = "_descriptionLabel";
            this._descriptionLabel.Size = new System.Drawing.Size(560, 66);
            this._descriptionLabel.TabIndex = 2;
            this._descriptionLabel.Text = "Melretro Newsfeed is a social news feed for the servers you manage and the colleagues " +
                "you work with. Follow servers, applications and colleagues, read what happens to them in " +
                "one feed, post to their walls, comment, like and bookmark stories, on the desktop or on your phone.";
            // 
            // _configurationLabel
            // 
            this._configurationLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._configurationLabel.Location = new System.Drawing.Point(20, 216);
            this._configurationLabel.Name = "_configurationLabel";
            this._configurationLabel.Size = new System.Drawing.Size(560, 40);
            this._configurationLabel.TabIndex = 3;
            // 
            // _configureButton
            // 
            appearance1.BackColor = System.Drawing.Color.Transparent;
            appearance1.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance1.ForeColor = System.Drawing.Color.White;
            appearance1.ImageBackground = global::Melretro.Newsfeed.Plugins.Properties.Resources.BlueButtonBackground;
            this._configureButton.Appearance = appearance1;
            this._configureButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Popup;
            this._configureButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this._configureButton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this._configureButton.Location = new System.Drawing.Point(20, 262);
            this._configureButton.Name = "_configureButton";
            this._configureButton.ShowOutline = false;
            this._configureButton.Size = new System.Drawing.Size(200, 40);
            this._configureButton.TabIndex = 4;
            this._configureButton.Text = "Configure Newsfeed";
            this._configureButton.UseAppStyling = false;
            this._configureButton.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this._configureButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this._configureButton.Click += new System.EventHandler(this._configureButton_Click);
            // 
            // _configurationPanel
            // 
            this._configurationPanel.Location = new System.Drawing.Point(20, 310);
            this._configurationPanel.Name = "_configurationPanel";
            this._configurationPanel.Size = new System.Drawing.Size(560, 200);
            this._configurationPanel.TabIndex = 5;
            // 
            // _gettingStartedLinkLabel
            // 
            this._gettingStartedLinkLabel.AutoSize = true;
            this._gettingStartedLinkLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._gettingStartedLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this._gettingStartedLinkLabel.Location = new System.Drawing.Point(300, 70);
            this._gettingStartedLinkLabel.Name = "_gettingStartedLinkLabel";
            this._gettingStartedLinkLabel.Size = new System.Drawing.Size(200, 16);
            this._gettingStartedLinkLabel.TabIndex = 6;
            this._gettingStartedLinkLabel.TabStop = true;
            this._gettingStartedLinkLabel.Text = "Getting started with the Newsfeed";
            this._gettingStartedLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._gettingStartedLinkLabel_LinkClicked);
            // 
            // LearnMoreView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this._gettingStartedLinkLabel);
            this.Controls.Add(this._configurationPanel);
            this.Controls.Add(this._configureButton);
            this.Controls.Add(this._configurationLabel);
            this.Controls.Add(this._descriptionLabel);
            this.Controls.Add(this._titleLabel);
            this.Controls.Add(this._logoPictureBox);
            this.Name = "LearnMoreView";
            this.Size = new System.Drawing.Size(600, 520);
            ((System.ComponentModel.ISupportInitialize)(this._logoPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox _logoPictureBox;
        private System.Windows.Forms.Label _titleLabel;
        private System.Windows.Forms.Label _descriptionLabel;
        private System.Windows.Forms.Label _configurationLabel;
        private Infragistics.Win.Misc.UltraButton _configureButton;
        private System.Windows.Forms.Panel _configurationPanel;
        private System.Windows.Forms.LinkLabel _gettingStartedLinkLabel;
    }
}
