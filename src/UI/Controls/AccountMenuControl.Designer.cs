namespace Melretro.Newsfeed.Plugins.UI.Controls
{
    using System.ComponentModel;

    using System.Drawing;
    using System.Windows.Forms;

    public partial class AccountMenuControl : UserControl
    {
        // <summary>   
        // Required designer variable.   
        // </summary>  
        private System.ComponentModel.IContainer components = null;

        // <summary>   
        // Clean up any resources being used.   
        // </summary>   
        // <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>  
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        // <summary>   
        // Required method for Designer support - do not modify   
        // the contents of this method with the code editor.  
        // </summary>  
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this._profilePicture = new System.Windows.Forms.PictureBox();
            this._profileNameLinkLabel = new System.Windows.Forms.LinkLabel();
            this._editFollowingPanel = new GradientPanel();
            this._editFollowingLabel = new System.Windows.Forms.Label();
            this._accountSettingsPanel = new GradientPanel();
            this._accountSettingsLabel = new System.Windows.Forms.Label();
            this._helpPanel = new GradientPanel();
            this._helpLabel = new System.Windows.Forms.Label();
            this._logoutPanel = new GradientPanel();
            this._logoutLabel = new System.Windows.Forms.Label();
            this._loadProfilePictureWorker = new System.ComponentModel.BackgroundWorker();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._profilePicture)).BeginInit();
            this._editFollowingPanel.SuspendLayout();
            this._accountSettingsPanel.SuspendLayout();
            this._helpPanel.SuspendLayout();
            this._logoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this._profileNameLinkLabel);
            this.panel1.Controls.Add(this._profilePicture);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(200, 71);
            this.panel1.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this._editFollowingPanel);
            this.panel2.Controls.Add(this._accountSettingsPanel);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this._helpPanel);
            this.panel2.Controls.Add(this._logoutPanel);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 71);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(0,0,2,2);
            this.panel2.Size = new System.Drawing.Size(200, 100);
            this.panel2.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.label1.Location = new System.Drawing.Point(8, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(184, 1);
            this.label1.TabIndex = 0;
            // 
            // _profilePicture
            // 
            this._profilePicture.Location = new System.Drawing.Point(10, 10);
            this._profilePicture.Name = "_profilePicture";
            this._profilePicture.Size = new System.Drawing.Size(50, 50);
            this._profilePicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this._profilePicture.TabIndex = 1;
            this._profilePicture.TabStop = false;
            // 
            // _profileNameLinkLabel
            // 
            this._profileNameLinkLabel.AutoEllipsis = true;
            this._profileNameLinkLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._profileNameLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this._profileNameLinkLabel.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(89)))), ((int)(((byte)(152)))));
            this._profileNameLinkLabel.Location = new System.Drawing.Point(66, 20);
            this._profileNameLinkLabel.Name = "_profileNameLinkLabel";
            this._profileNameLinkLabel.Size = new System.Drawing.Size(131, 40);
            this._profileNameLinkLabel.TabIndex = 2;
            this._profileNameLinkLabel.TabStop = true;
            this._profileNameLinkLabel.Text = "< First Last Name >";
            this._profileNameLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._profileNameLinkLabel_LinkClicked);
            // 
            // _editFollowingPanel
            // 
            this._editFollowingPanel.BackColor = System.Drawing.Color.White;
            this._editFollowingPanel.BackColor2 = System.Drawing.Color.White;
            this._editFollowingPanel.BorderColor = System.Drawing.Color.White;
            this._editFollowingPanel.Controls.Add(this._editFollowingLabel);
            this._editFollowingPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._editFollowingPanel.FillStyle = GradientPanelFillStyle.Solid;
            this._editFollowingPanel.Location = new System.Drawing.Point(0, 2);
            this._editFollowingPanel.Name = "_editFollowingPanel";
            this._editFollowingPanel.Padding = new System.Windows.Forms.Padding(1);
            this._editFollowingPanel.Size = new System.Drawing.Size(198, 24);
            this._editFollowingPanel.TabIndex = 3;
            // 
            // _editFollowingLabel
            // 
            this._editFollowingLabel.BackColor = System.Drawing.Color.Transparent;
            this._editFollowingLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._editFollowingLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._editFollowingLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this._editFollowingLabel.Location = new System.Drawing.Point(1, 1);
            this._editFollowingLabel.Name = "_editFollowingLabel";
            this._editFollowingLabel.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this._editFollowingLabel.Size = new System.Drawing.Size(196, 22);
            this._editFollowingLabel.TabIndex = 0;
            this._editFollowingLabel.Text = "Edit Following";
            this._editFollowingLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._editFollowingLabel.Click += new System.EventHandler(this._editFollowingLabel_Click);
            this._editFollowingLabel.MouseEnter += new System.EventHandler(this._editFollowingLabel_MouseEnter);
            this._editFollowingLabel.MouseLeave += new System.EventHandler(this._editFollowingLabel_MouseLeave);
            // 
            // _accountSettingsPanel
            // 
            this._accountSettingsPanel.BackColor = System.Drawing.Color.White;
            this._accountSettingsPanel.BackColor2 = System.Drawing.Color.White;
            this._accountSettingsPanel.BorderColor = System.Drawing.Color.White;
            this._accountSettingsPanel.Controls.Add(this._accountSettingsLabel);
            this._accountSettingsPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._accountSettingsPanel.FillStyle = GradientPanelFillStyle.Solid;
            this._accountSettingsPanel.Location = new System.Drawing.Point(0, 26);
            this._accountSettingsPanel.Name = "_accountSettingsPanel";
            this._accountSettingsPanel.Padding = new System.Windows.Forms.Padding(1);
            this._accountSettingsPanel.Size = new System.Drawing.Size(198, 24);
            this._accountSettingsPanel.TabIndex = 2;
            // 
            // _accountSettingsLabel
            // 
            this._accountSettingsLabel.BackColor = System.Drawing.Color.Transparent;
            this._accountSettingsLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._accountSettingsLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._accountSettingsLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this._accountSettingsLabel.Location = new System.Drawing.Point(1, 1);
            this._accountSettingsLabel.Name = "_accountSettingsLabel";
            this._accountSettingsLabel.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this._accountSettingsLabel.Size = new System.Drawing.Size(196, 22);
            this._accountSettingsLabel.TabIndex = 0;
            this._accountSettingsLabel.Text = "Account Settings";
            this._accountSettingsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._accountSettingsLabel.Click += new System.EventHandler(this._accountSettingsLabel_Click);
            this._accountSettingsLabel.MouseEnter += new System.EventHandler(this._accountSettingsLabel_MouseEnter);
            this._accountSettingsLabel.MouseLeave += new System.EventHandler(this._accountSettingsLabel_MouseLeave);
            // 
            // _helpPanel
            // 
            this._helpPanel.BackColor = System.Drawing.Color.White;
            this._helpPanel.BackColor2 = System.Drawing.Color.White;
            this._helpPanel.BorderColor = System.Drawing.Color.White;
            this._helpPanel.Controls.Add(this._helpLabel);
            this._helpPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._helpPanel.FillStyle = GradientPanelFillStyle.Solid;
            this._helpPanel.Location = new System.Drawing.Point(0, 50);
            this._helpPanel.Name = "_helpPanel";
            this._helpPanel.Padding = new System.Windows.Forms.Padding(1);
            this._helpPanel.Size = new System.Drawing.Size(198, 24);
            this._helpPanel.TabIndex = 1;
            // 
            // _helpLabel
            // 
            this._helpLabel.BackColor = System.Drawing.Color.Transparent;
            this._helpLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._helpLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._helpLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this._helpLabel.Location = new System.Drawing.Point(1, 1);
            this._helpLabel.Name = "_helpLabel";
            this._helpLabel.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this._helpLabel.Size = new System.Drawing.Size(196, 22);
            this._helpLabel.TabIndex = 0;
            this._helpLabel.Text = "Help";
            this._helpLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._helpLabel.Click += new System.EventHandler(this._helpLabel_Click);
            this._helpLabel.MouseEnter += new System.EventHandler(this._helpLabel_MouseEnter);
            this._helpLabel.MouseLeave += new System.EventHandler(this._helpLabel_MouseLeave);
            // 
            // _logoutPanel
            // 
            this._logoutPanel.BackColor = System.Drawing.Color.White;
            this._logoutPanel.BackColor2 = System.Drawing.Color.White;
            this._logoutPanel.BorderColor = System.Drawing.Color.White;
            this._logoutPanel.Controls.Add(this._logoutLabel);
            this._logoutPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._logoutPanel.FillStyle = GradientPanelFillStyle.Solid;
            this._logoutPanel.Location = new System.Drawing.Point(0, 74);
            this._logoutPanel.Name = "_logoutPanel";
            this._logoutPanel.Padding = new System.Windows.Forms.Padding(2);
            this._logoutPanel.Size = new System.Drawing.Size(198, 24);
            this._logoutPanel.TabIndex = 0;
            // 
            // _logoutLabel
            // 
            this._logoutLabel.BackColor = System.Drawing.Color.Transparent;
            this._logoutLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._logoutLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._logoutLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this._logoutLabel.Location = new System.Drawing.Point(2, 2);
            this._logoutLabel.Name = "_logoutLabel";
            this._logoutLabel.Padding = new System.Windows.Forms.Padding(7, 0, 0, 0);
            this._logoutLabel.Size = new System.Drawing.Size(194, 20);
            this._logoutLabel.TabIndex = 0;
            this._logoutLabel.Text = "Logout";
            this._logoutLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._logoutLabel.Click += new System.EventHandler(this._logoutLabel_Click);
            this._logoutLabel.MouseEnter += new System.EventHandler(this._logoutLabel_MouseEnter);
            this._logoutLabel.MouseLeave += new System.EventHandler(this._logoutLabel_MouseLeave);
            // 
            // _loadProfilePictureWorker
            // 
            this._loadProfilePictureWorker.WorkerSupportsCancellation = true;
            this._loadProfilePictureWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this._loadProfilePictureWorker_DoWork);
            this._loadProfilePictureWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this._loadProfilePictureWorker_RunWorkerCompleted);
            // 
            // AccountMenuControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "AccountMenuControl";
            this.Size = new System.Drawing.Size(200, 171);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._profilePicture)).EndInit();
            this._editFollowingPanel.ResumeLayout(false);
            this._accountSettingsPanel.ResumeLayout(false);
            this._helpPanel.ResumeLayout(false);
            this._logoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
       }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private GradientPanel _logoutPanel;
        private System.Windows.Forms.Label _logoutLabel;
        private GradientPanel _editFollowingPanel;
        private System.Windows.Forms.Label _editFollowingLabel;
        private GradientPanel _accountSettingsPanel;
        private System.Windows.Forms.Label _accountSettingsLabel;
        private GradientPanel _helpPanel;
        private System.Windows.Forms.Label _helpLabel;
        private System.Windows.Forms.LinkLabel _profileNameLinkLabel;
        private System.Windows.Forms.PictureBox _profilePicture;
        private System.Windows.Forms.Label label1;
        private System.ComponentModel.BackgroundWorker _loadProfilePictureWorker;

        public event System.EventHandler ProfileClicked;

        public event System.EventHandler EditFollowingClicked;

        public event System.EventHandler AccountSettingsClicked;

        public event System.EventHandler HelpClicked;

        public event System.EventHandler LogoutClicked;

    }
}
