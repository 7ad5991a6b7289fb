namespace Melretro.Newsfeed.Plugins.UI.Views
{
    partial class PulseUnavailableView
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
            this._unavailablePictureBox = new System.Windows.Forms.PictureBox();
            this._titleLabel = new System.Windows.Forms.Label();
            this._messageLabel = new System.Windows.Forms.Label();
            this._retryLinkLabel = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this._unavailablePictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // _unavailablePictureBox
            // 
            this._unavailablePictureBox.Image = global::Melretro.Newsfeed.Plugins.Properties.Resources.PulseUnavailable;
            this._unavailablePictureBox.Location = new System.Drawing.Point(20, 20);
            this._unavailablePictureBox.Name = "_unavailablePictureBox";
            this._unavailablePictureBox.Size = new System.Drawing.Size(128, 128);
            this._unavailablePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this._unavailablePictureBox.TabIndex = 0;
            this._unavailablePictureBox.TabStop = false;
            // 
            // _titleLabel
            // 
            this._titleLabel.AutoSize = true;
            this._titleLabel.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._titleLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this._titleLabel.Location = new System.Drawing.Point(165, 20);
            this._titleLabel.Name = "_titleLabel";
            this._titleLabel.Size = new System.Drawing.Size(260, 24);
            this._titleLabel.TabIndex = 1;
            this._titleLabel.Text = "The Newsfeed is unavailable";
            // 
            // _messageLabel
            // 
            this._messageLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._messageLabel.Location = new System.Drawing.Point(167, 56);
            this._messageLabel.Name = "_messageLabel";
            this._messageLabel.Size = new System.Drawing.Size(420, 50);
            this._messageLabel.TabIndex = 2;
            this._messageLabel.Text = "The Newsfeed server cannot be reached right now. Make sure it is running and " +
                "reachable from this computer; this screen returns to where you were as soon as it answers again.";
            // 
            // _retryLinkLabel
            // 
            this._retryLinkLabel.AutoSize = true;
            this._retryLinkLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._retryLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this._retryLinkLabel.Location = new System.Drawing.Point(167, 112);
            this._retryLinkLabel.Name = "_retryLinkLabel";
            this._retryLinkLabel.Size = new System.Drawing.Size(63, 16);
            this._retryLinkLabel.TabIndex = 3;
            this._retryLinkLabel.TabStop = true;
            this._retryLinkLabel.Text = "Try again";
            this._retryLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._retryLinkLabel_LinkClicked);
            // 
            // PulseUnavailableView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this._retryLinkLabel);
            this.Controls.Add(this._messageLabel);
            this.Controls.Add(this._titleLabel);
            this.Controls.Add(this._unavailablePictureBox);
            this.Name = "PulseUnavailableView";
            this.Size = new System.Drawing.Size(600, 180);
            ((System.ComponentModel.ISupportInitialize)(this._unavailablePictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox _unavailablePictureBox;
        private System.Windows.Forms.Label _titleLabel;
        private System.Windows.Forms.Label _messageLabel;
        private System.Windows.Forms.LinkLabel _retryLinkLabel;
    }
}
