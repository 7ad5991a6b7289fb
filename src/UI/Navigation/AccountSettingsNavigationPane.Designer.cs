namespace Melretro.Newsfeed.Plugins.UI.Navigation
{
    partial class AccountSettingsNavigationPane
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
            this._generalSettingsOption = new Melretro.Newsfeed.Plugins.UI.Controls.NavigationMenuOptionControl();
            this._notificationSettingsOption = new Melretro.Newsfeed.Plugins.UI.Controls.NavigationMenuOptionControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _generalSettingsOption
            // 
            this._generalSettingsOption.ActiveBackColor = System.Drawing.Color.FromArgb(239, 166, 107);
            this._generalSettingsOption.BackColor = System.Drawing.Color.White;
            this._generalSettingsOption.Cursor = System.Windows.Forms.Cursors.Hand;
            this._generalSettingsOption.Dock = System.Windows.Forms.DockStyle.Fill;
            this._generalSettingsOption.Image = global::Melretro.Newsfeed.Plugins.Properties.Resources.GeneralSettings16;
            this._generalSettingsOption.Location = new System.Drawing.Point(1, 1);
            this._generalSettingsOption.Margin = new System.Windows.Forms.Padding(1);
            this._generalSettingsOption.Name = "_generalSettingsOption";
            this._generalSettingsOption.NormalFont = new System.Drawing.Font("Arial", 9F);
            this._generalSettingsOption.NormalForeColor = System.Drawing.Color.Black;
            this._generalSettingsOption.OptionText = "General Settings";
            this._generalSettingsOption.SelectedBackColor = System.Drawing.Color.FromArgb(228, 108, 10);
            this._generalSettingsOption.SelectedFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this._generalSettingsOption.SelectedForeColor = System.Drawing.Color.White;
            this._generalSettingsOption.Size = new System.Drawing.Size(220, 23);
            this._generalSettingsOption.TabIndex = 0;
            this._generalSettingsOption.MouseClick += new System.Windows.Forms.MouseEventHandler(this._generalSettingsOption_MouseClick);
            // 
            // _notificationSettingsOption
            // 
            this._notificationSettingsOption.ActiveBackColor = System.Drawing.Color.FromArgb(239, 166, 107);
            this._notificationSettingsOption.BackColor = System.Drawing.Color.White;
            this._notificationSettingsOption.Cursor = System.Windows.Forms.Cursors.Hand;
            this._notificationSettingsOption.Dock = System.Windows.Forms.DockStyle.Fill;
            this._notificationSettingsOption.Image = global::Melretro.Newsfeed.Plugins.Properties.Resources.NotificationSettings16;
            this._notificationSettingsOption.Location = new System.Drawing.Point(1, 26);
            this._notificationSettingsOption.Margin = new System.Windows.Forms.Padding(1);
            this._notificationSettingsOption.Name = "_notificationSettingsOption";
            this._notificationSettingsOption.NormalFont = new System.Drawing.Font("Arial", 9F);
            this._notificationSettingsOption.NormalForeColor = System.Drawing.Color.Black;
            this._notificationSettingsOption.OptionText = "Notification Settings";
            this._notificationSettingsOption.SelectedBackColor = System.Drawing.Color.FromArgb(228, 108, 10);
            this._notificationSettingsOption.SelectedFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this._notificationSettingsOption.SelectedForeColor = System.Drawing.Color.White;
            this._notificationSettingsOption.Size = new System.Drawing.Size(220, 23);
            this._notificationSettingsOption.TabIndex = 1;
            this._notificationSettingsOption.MouseClick += new System.Windows.Forms.MouseEventHandler(this._notificationSettingsOption_MouseClick);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this._notificationSettingsOption, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this._generalSettingsOption, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(2, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(222, 50);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // AccountSettingsNavigationPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "AccountSettingsNavigationPane";
            this.Padding = new System.Windows.Forms.Padding(2);
            this.Size = new System.Drawing.Size(226, 351);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Melretro.Newsfeed.Plugins.UI.Controls.NavigationMenuOptionControl _generalSettingsOption;
        private Melretro.Newsfeed.Plugins.UI.Controls.NavigationMenuOptionControl _notificationSettingsOption;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

    }
}
