namespace Melretro.Newsfeed.Plugins.UI.Views
{
    partial class SignInView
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
            this._splashPictureBox = new System.Windows.Forms.PictureBox();
            this._titleLabel = new System.Windows.Forms.Label();
            this._emailLabel = new System.Windows.Forms.Label();
            this._emailTextBox = new System.Windows.Forms.TextBox();
            this._keepLoggedInCheckBox = new System.Windows.Forms.CheckBox();
            this._logInButton = new Infragistics.Win.Misc.UltraButton();
            this._signUpLinkLabel = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this._splashPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // _splashPictureBox
            // 
            this._splashPictureBox.Image = global::Melretro.Newsfeed.Plugins.Properties.Resources.PulseSignInSplash;
            this._splashPictureBox.Location = new System.Drawing.Point(20, 20);
            this._splashPictureBox.Name = "_splashPictureBox";
            this._splashPictureBox.Size = new System.Drawing.Size(360, 260);
            this._splashPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this._splashPictureBox.TabIndex = 0;
            this._splashPictureBox.TabStop = false;
            // 
            // _titleLabel
            // 
            this._titleLabel.AutoSize = true;
            this._titleLabel.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._titleLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this._titleLabel.Location = new System.Drawing.Point(400, 20);
            this._titleLabel.Name = "_titleLabel";
            this._titleLabel.Size = new System.Drawing.Size(250, 24);
            this._titleLabel.TabIndex = 1;
            this._titleLabel.Text = "Log in to Melretro Newsfeed";
            // 
            // _emailLabel
            // 
            this._emailLabel.AutoSize = true;
            this._emailLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._emailLabel.Location = new System.Drawing.Point(402, 64);
            this._emailLabel.Name = "_emailLabel";
            this._emailLabel.Size = new System.Drawing.Size(97, 16);
            this._emailLabel.TabIndex = 2;
            this._emailLabel.Text = "Email address:";
            // 
            // _emailTextBox
            // 
            this._emailTextBox.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._emailTextBox.Location = new System.Drawing.Point(405, 86);
            this._emailTextBox.Name = "_emailTextBox";
            this._emailTextBox.Size = new System.Drawing.Size(260, 22);
            this._emailTextBox.TabIndex = 3;
            this._emailTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this._emailTextBox_KeyDown);
            // 
            // _keepLoggedInCheckBox
            // 
            this._keepLoggedInCheckBox.AutoSize = true;
            this._keepLoggedInCheckBox.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._keepLoggedInCheckBox.Location = new System.Drawing.Point(405, 118);
            this._keepLoggedInCheckBox.Name = "_keepLoggedInCheckBox";
            this._keepLoggedInCheckBox.Size = new System.Drawing.Size(135, 20);
            this._keepLoggedInCheckBox.TabIndex = 4;
            this._keepLoggedInCheckBox.Text = "Keep me logged in";
            this._keepLoggedInCheckBox.UseVisualStyleBackColor = true;
            // 
            // _logInButton
            // 
            appearance1.BackColor = System.Drawing.Color.Transparent;
            appearance1.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance1.ForeColor = System.Drawing.Color.White;
            appearance1.ImageBackground = global::Melretro.Newsfeed.Plugins.Properties.Resources.GreenButtonBackground;
            this._logInButton.Appearance = appearance1;
            this._logInButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Popup;
            this._logInButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this._logInButton.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Bold);
            this._logInButton.Location = new System.Drawing.Point(405, 150);
            this._logInButton.Name = "_logInButton";
            this._logInButton.ShowOutline = false;
            this._logInButton.Size = new System.Drawing.Size(150, 45);
            this._logInButton.TabIndex = 5;
            this._logInButton.Text = "Log In";
            this._logInButton.UseAppStyling = false;
            this._logInButton.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this._logInButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this._logInButton.Click += new System.EventHandler(this._logInButton_Click);
            // 
            // _signUpLinkLabel
            // 
            this._signUpLinkLabel.AutoSize = true;
            this._signUpLinkLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._signUpLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this._signUpLinkLabel.Location = new System.Drawing.Point(402, 210);
            this._signUpLinkLabel.Name = "_signUpLinkLabel";
            this._signUpLinkLabel.Size = new System.Drawing.Size(250, 16);
            this._signUpLinkLabel.TabIndex = 6;
            this._signUpLinkLabel.TabStop = true;
            this._signUpLinkLabel.Text = "No Newsfeed account yet? Sign up";
            this._signUpLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._signUpLinkLabel_LinkClicked);
            // 
            // SignInView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this._signUpLinkLabel);
            this.Controls.Add(this._logInButton);
            this.Controls.Add(this._keepLoggedInCheckBox);
            this.Controls.Add(this._emailTextBox);
            this.Controls.Add(this._emailLabel);
            this.Controls.Add(this._titleLabel);
            this.Controls.Add(this._splashPictureBox);
            this.Name = "SignInView";
            this.Size = new System.Drawing.Size(700, 300);
            ((System.ComponentModel.ISupportInitialize)(this._splashPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox _splashPictureBox;
        private System.Windows.Forms.Label _titleLabel;
        private System.Windows.Forms.Label _emailLabel;
        private System.Windows.Forms.TextBox _emailTextBox;
        private System.Windows.Forms.CheckBox _keepLoggedInCheckBox;
        private Infragistics.Win.Misc.UltraButton _logInButton;
        private System.Windows.Forms.LinkLabel _signUpLinkLabel;
    }
}
