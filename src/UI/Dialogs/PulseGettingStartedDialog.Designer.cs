namespace Melretro.Newsfeed.Plugins.UI.Dialogs
{
    partial class PulseGettingStartedDialog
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._navigationPanel = new System.Windows.Forms.FlowLayoutPanel();
            this._pagePanel = new System.Windows.Forms.Panel();
            this._footerPanel = new System.Windows.Forms.Panel();
            this._facebookPictureBox = new System.Windows.Forms.PictureBox();
            this._facebookLinkLabel = new System.Windows.Forms.LinkLabel();
            this._twitterPictureBox = new System.Windows.Forms.PictureBox();
            this._twitterLinkLabel = new System.Windows.Forms.LinkLabel();
            this._closeButton = new System.Windows.Forms.Button();
            this._footerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._facebookPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._twitterPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // _navigationPanel
            // 
            this._navigationPanel.AutoScroll = true;
            this._navigationPanel.BackColor = System.Drawing.Color.WhiteSmoke;
            this._navigationPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this._navigationPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this._navigationPanel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._navigationPanel.Location = new System.Drawing.Point(0, 0);
            this._navigationPanel.Name = "_navigationPanel";
            this._navigationPanel.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this._navigationPanel.Size = new System.Drawing.Size(220, 476);
            this._navigationPanel.TabIndex = 0;
            this._navigationPanel.WrapContents = false;
            // 
            // _pagePanel
            // 
            this._pagePanel.BackColor = System.Drawing.Color.White;
            this._pagePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._pagePanel.Location = new System.Drawing.Point(220, 0);
            this._pagePanel.Name = "_pagePanel";
            this._pagePanel.Size = new System.Drawing.Size(724, 476);
            this._pagePanel.TabIndex = 1;
            // 
            // _footerPanel
            // 
            this._footerPanel.Controls.Add(this._facebookPictureBox);
            this._footerPanel.Controls.Add(this._facebookLinkLabel);
            this._footerPanel.Controls.Add(this._twitterPictureBox);
            this._footerPanel.Controls.Add(this._twitterLinkLabel);
            this._footerPanel.Controls.Add(this._closeButton);
            this._footerPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._footerPanel.Location = new System.Drawing.Point(0, 476);
            this._footerPanel.Name = "_footerPanel";
            this._footerPanel.Size = new System.Drawing.Size(944, 40);
            this._footerPanel.TabIndex = 2;
            // 
            // _facebookPictureBox
            // 
            this._facebookPictureBox.Image = global::Melretro.Newsfeed.Plugins.Properties.Resources.facebook_16;
            this._facebookPictureBox.Location = new System.Drawing.Point(12, 12);
            this._facebookPictureBox.Name = "_facebookPictureBox";
            this._facebookPictureBox.Size = new System.Drawing.Size(16, 16);
            this._facebookPictureBox.TabIndex = 0;
            this._facebookPictureBox.TabStop = false;
            // 
            // _facebookLinkLabel
            // 
            this._facebookLinkLabel.AutoSize = true;
            this._facebookLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this._facebookLinkLabel.Location = new System.Drawing.Point(32, 13);
            this._facebookLinkLabel.Name = "_facebookLinkLabel";
            this._facebookLinkLabel.Size = new System.Drawing.Size(55, 13);
            this._facebookLinkLabel.TabIndex = 1;
            this._facebookLinkLabel.TabStop = true;
            this._facebookLinkLabel.Text = "Facebook";
            this._facebookLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._facebookLinkLabel_LinkClicked);
            // 
            // _twitterPictureBox
            // 
            this._twitterPictureBox.Image = global::Melretro.Newsfeed.Plugins.Properties.Resources.twitter_16;
            this._twitterPictureBox.Location = new System.Drawing.Point(110, 12);
            this._twitterPictureBox.Name = "_twitterPictureBox";
            this._twitterPictureBox.Size = new System.Drawing.Size(16, 16);
            this._twitterPictureBox.TabIndex = 2;
            this._twitterPictureBox.TabStop = false;
            // 
            // _twitterLinkLabel
            // 
            this._twitterLinkLabel.AutoSize = true;
            this._twitterLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this._twitterLinkLabel.Location = new System.Drawing.Point(130, 13);
            this._twitterLinkLabel.Name = "_twitterLinkLabel";
            this._twitterLinkLabel.Size = new System.Drawing.Size(39, 13);
            this._twitterLinkLabel.TabIndex = 3;
            this._twitterLinkLabel.TabStop = true;
            this._twitterLinkLabel.Text = "Twitter";
            this._twitterLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._twitterLinkLabel_LinkClicked);
            // 
            // _closeButton
            // 
            this._closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._closeButton.Location = new System.Drawing.Point(857, 8);
            this._closeButton.Name = "_closeButton";
            this._closeButton.Size = new System.Drawing.Size(75, 23);
            this._closeButton.TabIndex = 4;
            this._closeButton.Text = "Close";
            this._closeButton.UseVisualStyleBackColor = true;
            // 
            // PulseGettingStartedDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._closeButton;
            this.ClientSize = new System.Drawing.Size(944, 516);
            this.Controls.Add(this._pagePanel);
            this.Controls.Add(this._navigationPanel);
            this.Controls.Add(this._footerPanel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PulseGettingStartedDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Getting Started with Melretro Newsfeed";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PulseGettingStartedDialog_FormClosed);
            this._footerPanel.ResumeLayout(false);
            this._footerPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._facebookPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._twitterPictureBox)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel _navigationPanel;
        private System.Windows.Forms.Panel _pagePanel;
        private System.Windows.Forms.Panel _footerPanel;
        private System.Windows.Forms.PictureBox _facebookPictureBox;
        private System.Windows.Forms.LinkLabel _facebookLinkLabel;
        private System.Windows.Forms.PictureBox _twitterPictureBox;
        private System.Windows.Forms.LinkLabel _twitterLinkLabel;
        private System.Windows.Forms.Button _closeButton;
    }
}
