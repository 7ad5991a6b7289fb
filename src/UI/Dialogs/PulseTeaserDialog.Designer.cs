namespace Melretro.Newsfeed.Plugins.UI.Dialogs
{
    partial class PulseTeaserDialog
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
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this._notNowLinkLabel = new System.Windows.Forms.LinkLabel();
            this._learnMoreButton = new Infragistics.Win.Misc.UltraButton();
            this.SuspendLayout();
            // 
            // _notNowLinkLabel
            // 
            this._notNowLinkLabel.AutoSize = true;
            this._notNowLinkLabel.BackColor = System.Drawing.Color.Transparent;
            this._notNowLinkLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._notNowLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this._notNowLinkLabel.Location = new System.Drawing.Point(335, 302);
            this._notNowLinkLabel.Name = "_notNowLinkLabel";
            this._notNowLinkLabel.Size = new System.Drawing.Size(84, 16);
            this._notNowLinkLabel.TabIndex = 2;
            this._notNowLinkLabel.TabStop = true;
            this._notNowLinkLabel.Text = "Not right now";
            this._notNowLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._notNowLinkLabel_LinkClicked);
            // 
            // _learnMoreButton
            // 
            appearance1.BackColor = System.Drawing.Color.Transparent;
            appearance1.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance1.ForeColor = System.Drawing.Color.White;
            appearance1.ImageBackground = global::Melretro.Newsfeed.Plugins.Properties.Resources.BlueButtonBackground;
            this._learnMoreButton.Appearance = appearance1;
            this._learnMoreButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            this._learnMoreButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this._learnMoreButton.Font = new System.Drawing.Font("Arial", 15.75F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)));
            this._learnMoreButton.Location = new System.Drawing.Point(301, 244);
            this._learnMoreButton.Name = "_learnMoreButton";
            this._learnMoreButton.ShowOutline = false;
            this._learnMoreButton.Size = new System.Drawing.Size(150, 45);
            this._learnMoreButton.TabIndex = 4;
            this._learnMoreButton.Text = "Learn More";
            this._learnMoreButton.UseAppStyling = false;
            this._learnMoreButton.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this._learnMoreButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this._learnMoreButton.Click += new System.EventHandler(this._learnMoreButton_Click);
            // 
            // PulseTeaserDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BackgroundImage = global::Melretro.Newsfeed.Plugins.Properties.Resources.PulseTeaser;
            this.ClientSize = new System.Drawing.Size(600, 380);
            this.Controls.Add(this._learnMoreButton);
            this.Controls.Add(this._notNowLinkLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PulseTeaserDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Melretro Newsfeed";
            this.TopMost = true;
            this.TransparencyKey = System.Drawing.Color.WhiteSmoke;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.LinkLabel _notNowLinkLabel;
        private Infragistics.Win.Misc.UltraButton _learnMoreButton;
    }
}
