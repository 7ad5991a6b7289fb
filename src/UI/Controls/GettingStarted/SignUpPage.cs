/*
 * Shows a sign-up prompt as a WinForms user control: headings, a description loaded from resources
 * and one styled button. Clicking the button raises SignUpClicked so the hosting code can react.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Melretro.Newsfeed.Plugins.UI.Objects;
using Melretro.Newsfeed.Plugins.Properties;
using Infragistics.Win;
using Infragistics.Win.Misc;

namespace Melretro.Newsfeed.Plugins.UI.Controls.GettingStarted
{
    public class SignUpPage : UserControl
    {
        #region Fields

        private IContainer components;
        private UltraButton _signUpButton;
        private Label label4;
        private Label label1;
        private Label label3;

        #endregion

        #region Events

        public event EventHandler SignUpClicked;

        #endregion

        #region Constructor

        public SignUpPage()
        {
            // The designer setup must run first, because the button it creates must exist before
            // its draw filter is replaced.
            extendedInitializeComponent();
        }

        /// <summary>
        /// Initialize Component
        /// </summary>
        private void extendedInitializeComponent()
        {
            this.InitializeComponent();
            _signUpButton.DrawFilter = new HideFocusRectangleDrawFilter();
        }

        #endregion

        #region Event Handlers

        private void _signUpButton_Click(object sender, EventArgs e)
        {
            // Subscribers are optional. With none, the click is ignored instead of invoking a null
            // delegate.
            if (SignUpClicked != null)
            {
                // The sender is the page itself rather than the button, and no event data is
                // passed.
                SignUpClicked(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            // The components container is released only on an explicit dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SignUpPage));
            this._signUpButton = new UltraButton();
            this.label4 = new Label();
            this.label1 = new Label();
            this.label3 = new Label();
            this.SuspendLayout();
            // 
            // _signUpButton
            // 
            this._signUpButton.Anchor = AnchorStyles.Top;
            appearance1.BackColor = Color.Transparent;
            appearance1.BorderAlpha = Alpha.Transparent;
            appearance1.ForeColor = Color.White;
            appearance1.ImageBackground = Resources.GreenButtonBackground;
            this._signUpButton.Appearance = appearance1;
            this._signUpButton.ButtonStyle = UIElementButtonStyle.Popup;
            this._signUpButton.Cursor = Cursors.Hand;
            this._signUpButton.Font = new Font("Arial", 15.75F, FontStyle.Bold);
            this._signUpButton.Location = new Point(286, 160);
            this._signUpButton.Name = "_signUpButton";
            this._signUpButton.ShowOutline = false;
            this._signUpButton.Size = new Size(150, 45);
            this._signUpButton.TabIndex = 14;
            this._signUpButton.Text = "Sign Up";
            this._signUpButton.UseAppStyling = false;
            this._signUpButton.UseFlatMode = DefaultableBoolean.True;
            this._signUpButton.UseOsThemes = DefaultableBoolean.False;
            this._signUpButton.Click += new EventHandler(this._signUpButton_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = Color.Transparent;
            this.label4.Font = new Font("Arial", 21.75F, FontStyle.Bold | FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = Color.FromArgb(228, 108, 10);
            this.label4.Location = new Point(5, 10);
            this.label4.Name = "label4";
            this.label4.Size = new Size(243, 34);
            this.label4.TabIndex = 13;
            this.label4.Text = "Melretro Newsfeed";
            // 
            // label1
            // 
            this.label1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.label1.BackColor = Color.Transparent;
            this.label1.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = Color.FromArgb(70, 70, 70);
            this.label1.Location = new Point(8, 54);
            this.label1.Name = "label1";
            this.label1.Size = new Size(714, 82);
            this.label1.TabIndex = 12;
            this.label1.Text = resources.GetString("label1.Text");
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = Color.Transparent;
            this.label3.Font = new Font("Arial", 21.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = Color.FromArgb(70, 70, 70);
            this.label3.Location = new Point(5, 10);
            this.label3.Name = "label3";
            this.label3.Size = new Size(645, 34);
            this.label3.TabIndex = 11;
            this.label3.Text = "Melretro Newsfeed is ready and waiting for you!";
            // 
            // SignUpPage
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this._signUpButton);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label3);
            this.Name = "SignUpPage";
            this.Size = new Size(722, 363);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
