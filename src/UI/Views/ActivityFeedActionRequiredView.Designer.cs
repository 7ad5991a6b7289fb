namespace Melretro.Newsfeed.Plugins.UI.Views
{
    internal partial class ActivityFeedActionRequiredView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActivityFeedActionRequiredView));
            this.label4 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this._actionButton = new Infragistics.Win.Misc.UltraButton();
            this._lastLoginLabel = new System.Windows.Forms.Label();
            this.welcomePanel = new System.Windows.Forms.FlowLayoutPanel();
            this.informationLinkLabel = new System.Windows.Forms.LinkLabel();
            this.learnMorePanel = new System.Windows.Forms.FlowLayoutPanel();
            this.activityFeedActionMainContainer = new System.Windows.Forms.TableLayoutPanel();
            this.welcomePanel.SuspendLayout();
            this.learnMorePanel.SuspendLayout();
            this.activityFeedActionMainContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label4.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.FromArgb(255, 92, 0);
            this.label4.Location = new System.Drawing.Point(191, 15);
            this.label4.Margin = new System.Windows.Forms.Padding(0, 15, 0, 3);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(186, 28);
            this.label4.TabIndex = 35;
            this.label4.Text = "Melretro Newsfeed";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label8
            // 
            this.label8.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.label8.Location = new System.Drawing.Point(0, 15);
            this.label8.Margin = new System.Windows.Forms.Padding(0, 15, 0, 3);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(191, 29);
            this.label8.TabIndex = 33;
            this.label8.Text = "Welcome to the";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _actionButton
            // 
            this._actionButton.Anchor = System.Windows.Forms.AnchorStyles.Top;
            appearance1.BackColor = System.Drawing.Color.Transparent;
            appearance1.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance1.ForeColor = System.Drawing.Color.White;
            appearance1.ImageBackground = Melretro.Newsfeed.Plugins.Properties.Resources.BlueButtonBackground;
            this._actionButton.Appearance = appearance1;
            this._actionButton.AutoSize = true;
            this._actionButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Borderless;
            this._actionButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this._actionButton.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Bold);
            this._actionButton.Location = new System.Drawing.Point(3, 3);
            this._actionButton.Name = "_actionButton";
            this._actionButton.ShowOutline = false;
            this._actionButton.Size = new System.Drawing.Size(130, 33);
            this._actionButton.TabIndex = 36;
            this._actionButton.Text = "Learn More";
            this._actionButton.UseAppStyling = false;
            this._actionButton.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this._actionButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this._actionButton.Click += new System.EventHandler(this._actionButton_Click);
            // 
            // _lastLoginLabel
            // 
            this._lastLoginLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._lastLoginLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lastLoginLabel.Location = new System.Drawing.Point(3, 39);
            this._lastLoginLabel.Name = "_lastLoginLabel";
            this._lastLoginLabel.Size = new System.Drawing.Size(130, 23);
            this._lastLoginLabel.TabIndex = 37;
            this._lastLoginLabel.Text = "< Last Login >";
            this._lastLoginLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // welcomePanel
            // 
            this.welcomePanel.AutoSize = true;
            this.welcomePanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.welcomePanel.BackColor = System.Drawing.Color.White;
            this.welcomePanel.Controls.Add(this.label8);
            this.welcomePanel.Controls.Add(this.label4);
            this.welcomePanel.Location = new System.Drawing.Point(3, 3);
            this.welcomePanel.Name = "welcomePanel";
            this.welcomePanel.Size = new System.Drawing.Size(377, 47);
            this.welcomePanel.TabIndex = 41;
            // 
            // informationLinkLabel
            // 
            this.informationLinkLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.informationLinkLabel.Font = new System.Drawing.Font("Arial", 11.25F);
            this.informationLinkLabel.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
            this.informationLinkLabel.Location = new System.Drawing.Point(5, 53);
            this.informationLinkLabel.Margin = new System.Windows.Forms.Padding(5, 0, 3, 15);
            this.informationLinkLabel.Name = "informationLinkLabel";
            this.informationLinkLabel.Size = new System.Drawing.Size(592, 164);
            this.informationLinkLabel.TabIndex = 42;
            this.informationLinkLabel.Text = resources.GetString("informationLinkLabel.Text");
            this.informationLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.informationLinkLabel_LinkClicked);
            // 
            // learnMorePanel
            // 
            this.learnMorePanel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.learnMorePanel.AutoSize = true;
            this.learnMorePanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.learnMorePanel.Controls.Add(this._actionButton);
            this.learnMorePanel.Controls.Add(this._lastLoginLabel);
            this.learnMorePanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.learnMorePanel.Location = new System.Drawing.Point(232, 235);
            this.learnMorePanel.Name = "learnMorePanel";
            this.learnMorePanel.Size = new System.Drawing.Size(136, 62);
            this.learnMorePanel.TabIndex = 43;
            // 
            // activityFeedActionMainContainer
            // 
            this.activityFeedActionMainContainer.BackColor = System.Drawing.Color.White;
            this.activityFeedActionMainContainer.ColumnCount = 1;
            this.activityFeedActionMainContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.activityFeedActionMainContainer.Controls.Add(this.welcomePanel, 0, 0);
            this.activityFeedActionMainContainer.Controls.Add(this.learnMorePanel, 0, 2);
            this.activityFeedActionMainContainer.Controls.Add(this.informationLinkLabel, 0, 1);
            this.activityFeedActionMainContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.activityFeedActionMainContainer.Location = new System.Drawing.Point(0, 0);
            this.activityFeedActionMainContainer.Name = "activityFeedActionMainContainer";
            this.activityFeedActionMainContainer.RowCount = 3;
            this.activityFeedActionMainContainer.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.activityFeedActionMainContainer.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.activityFeedActionMainContainer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.activityFeedActionMainContainer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.activityFeedActionMainContainer.Size = new System.Drawing.Size(600, 457);
            this.activityFeedActionMainContainer.TabIndex = 44;
            // 
            // ActivityFeedActionRequiredView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Silver;
            this.Controls.Add(this.activityFeedActionMainContainer);
            this.Name = "ActivityFeedActionRequiredView";
            this.Size = new System.Drawing.Size(600, 457);
            this.Load += new System.EventHandler(this.ActivityFeedActionRequiredView_Load);
            this.welcomePanel.ResumeLayout(false);
            this.welcomePanel.PerformLayout();
            this.learnMorePanel.ResumeLayout(false);
            this.learnMorePanel.PerformLayout();
            this.activityFeedActionMainContainer.ResumeLayout(false);
            this.activityFeedActionMainContainer.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label8;
        private Infragistics.Win.Misc.UltraButton _actionButton;
        private System.Windows.Forms.Label _lastLoginLabel;
        private System.Windows.Forms.FlowLayoutPanel welcomePanel;
        private System.Windows.Forms.LinkLabel informationLinkLabel;
        private System.Windows.Forms.FlowLayoutPanel learnMorePanel;
        private System.Windows.Forms.TableLayoutPanel activityFeedActionMainContainer;
    }
}
