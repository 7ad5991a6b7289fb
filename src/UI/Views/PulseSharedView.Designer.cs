namespace Melretro.Newsfeed.Plugins.UI.Views
{
    partial class PulseSharedView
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance homeButtonAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance homeButtonHotTrackAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance profileButtonAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance profileButtonHotTrackAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance accountButtonAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance accountButtonHotTrackAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance accountButtonPressedAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance searchTextBoxAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance searchTextBoxNullTextAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupControlContainerTool popupControlContainerTool1 = new Infragistics.Win.UltraWinToolbars.PopupControlContainerTool("AccountMenuPopupControlContainer");
            this._headerPanel = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this._homeButton = new Infragistics.Win.Misc.UltraButton();
            this.ultraButton1 = new Infragistics.Win.Misc.UltraButton();
            this._accountMenuButton = new Infragistics.Win.Misc.UltraDropDownButton();
            this._searchTextBox = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.label1 = new System.Windows.Forms.Label();
            this._viewContainer = new System.Windows.Forms.Panel();
            this._PulseSharedView_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._PulseSharedView_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._PulseSharedView_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._PulseSharedView_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.label2 = new System.Windows.Forms.Label();
            this._toolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._headerPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._searchTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._toolbarsManager)).BeginInit();
            this.SuspendLayout();
            // 
            // _headerPanel
            // 
            this._headerPanel.BackColor = System.Drawing.Color.Black;
            this._headerPanel.Controls.Add(this.panel1);
            this._headerPanel.Controls.Add(this.label1);
            this._headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this._headerPanel.Location = new System.Drawing.Point(0, 0);
            this._headerPanel.Name = "_headerPanel";
            this._headerPanel.Size = new System.Drawing.Size(828, 52);
            this._headerPanel.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this._homeButton);
            this.panel1.Controls.Add(this.ultraButton1);
            this.panel1.Controls.Add(this._accountMenuButton);
            this.panel1.Controls.Add(this._searchTextBox);
            this.panel1.Location = new System.Drawing.Point(3, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(784, 40);
            this.panel1.TabIndex = 2;
            // 
            // _homeButton
            // 
            homeButtonAppearance.BackColor = System.Drawing.Color.Transparent;
            homeButtonAppearance.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            homeButtonAppearance.ForeColor = System.Drawing.Color.White;
            this._homeButton.Appearance = homeButtonAppearance;
            this._homeButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Borderless;
            this._homeButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this._homeButton.Dock = System.Windows.Forms.DockStyle.Right;
            this._homeButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            homeButtonHotTrackAppearance.BackColor = System.Drawing.Color.DimGray;
            this._homeButton.HotTrackAppearance = homeButtonHotTrackAppearance;
            this._homeButton.Location = new System.Drawing.Point(610, 0);
            this._homeButton.Name = "_homeButton";
            this._homeButton.ShowFocusRect = false;
            this._homeButton.ShowOutline = false;
            this._homeButton.Size = new System.Drawing.Size(50, 40);
            this._homeButton.TabIndex = 5;
            this._homeButton.TabStop = false;
            this._homeButton.Text = "Home";
            this._homeButton.UseAppStyling = false;
            this._homeButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this._homeButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this._homeButton.Click += new System.EventHandler(this._homeButton_Click);
            // 
            // ultraButton1
            // 
            profileButtonAppearance.BackColor = System.Drawing.Color.Transparent;
            profileButtonAppearance.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            profileButtonAppearance.ForeColor = System.Drawing.Color.White;
            this.ultraButton1.Appearance = profileButtonAppearance;
            this.ultraButton1.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Borderless;
            this.ultraButton1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ultraButton1.Dock = System.Windows.Forms.DockStyle.Right;
            this.ultraButton1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            profileButtonHotTrackAppearance.BackColor = System.Drawing.Color.DimGray;
            this.ultraButton1.HotTrackAppearance = profileButtonHotTrackAppearance;
            this.ultraButton1.Location = new System.Drawing.Point(660, 0);
            this.ultraButton1.Name = "ultraButton1";
            this.ultraButton1.ShowFocusRect = false;
            this.ultraButton1.ShowOutline = false;
            this.ultraButton1.Size = new System.Drawing.Size(55, 40);
            this.ultraButton1.TabIndex = 4;
            this.ultraButton1.TabStop = false;
            this.ultraButton1.Text = "Profile";
            this.ultraButton1.UseAppStyling = false;
            this.ultraButton1.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.ultraButton1.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.ultraButton1.Click += new System.EventHandler(this.ultraButton1_Click);
            // 
            // _accountMenuButton
            // 
            accountButtonAppearance.BackColor = System.Drawing.Color.Transparent;
            accountButtonAppearance.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            accountButtonAppearance.ForeColor = System.Drawing.Color.White;
            this._accountMenuButton.Appearance = accountButtonAppearance;
            this._accountMenuButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Borderless;
            this._accountMenuButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this._accountMenuButton.Dock = System.Windows.Forms.DockStyle.Right;
            this._accountMenuButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            accountButtonHotTrackAppearance.BackColor = System.Drawing.Color.DimGray;
            this._accountMenuButton.HotTrackAppearance = accountButtonHotTrackAppearance;
            this._accountMenuButton.Location = new System.Drawing.Point(715, 0);
            this._accountMenuButton.Name = "_accountMenuButton";
            this._accountMenuButton.PopupItemKey = "AccountMenuPopupControlContainer";
            this._accountMenuButton.PopupItemProvider = this._toolbarsManager;
            accountButtonPressedAppearance.BackColor = System.Drawing.Color.DimGray;
            this._accountMenuButton.PressedAppearance = accountButtonPressedAppearance;
            this._accountMenuButton.RightAlignPopup = Infragistics.Win.DefaultableBoolean.True;
            this._accountMenuButton.ShowFocusRect = false;
            this._accountMenuButton.ShowOutline = false;
            this._accountMenuButton.Size = new System.Drawing.Size(69, 40);
            this._accountMenuButton.TabIndex = 3;
            this._accountMenuButton.TabStop = false;
            this._accountMenuButton.Text = "Account";
            this._accountMenuButton.UseAppStyling = false;
            this._accountMenuButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this._accountMenuButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this._accountMenuButton.DroppingDown += new System.ComponentModel.CancelEventHandler(this._accountMenuButton_DroppingDown);
            this._accountMenuButton.Click += new System.EventHandler(this._accountMenuButton_Click);
            // 
            // _searchTextBox
            // 
            this._searchTextBox.AcceptsReturn = true;
            searchTextBoxAppearance.Image = global::Melretro.Newsfeed.Plugins.Properties.Resources.SearchTextBoxIcon;
            searchTextBoxAppearance.ImageHAlign = Infragistics.Win.HAlign.Right;
            this._searchTextBox.Appearance = searchTextBoxAppearance;
            this._searchTextBox.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._searchTextBox.Location = new System.Drawing.Point(211, 10);
            this._searchTextBox.Name = "_searchTextBox";
            this._searchTextBox.NullText = "Search...";
            searchTextBoxNullTextAppearance.ForeColor = System.Drawing.SystemColors.GrayText;
            this._searchTextBox.NullTextAppearance = searchTextBoxNullTextAppearance;
            this._searchTextBox.Size = new System.Drawing.Size(308, 22);
            this._searchTextBox.TabIndex = 2;
            this._searchTextBox.ValueChanged += new System.EventHandler(this._searchTextBox_ValueChanged);
            this._searchTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this._searchTextBox_KeyUp);
            this._searchTextBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this._searchTextBox_MouseClick);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(108)))), ((int)(((byte)(10)))));
            this.label1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label1.Location = new System.Drawing.Point(0, 50);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(828, 2);
            this.label1.TabIndex = 0;
            // 
            // _viewContainer
            // 
            this._viewContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this._viewContainer.Location = new System.Drawing.Point(0, 52);
            this._viewContainer.Name = "_viewContainer";
            this._viewContainer.Size = new System.Drawing.Size(828, 594);
            this._viewContainer.TabIndex = 1;
            // 
            // _PulseSharedView_Toolbars_Dock_Area_Left
            // 
            this._PulseSharedView_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._PulseSharedView_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.White;
            this._PulseSharedView_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._PulseSharedView_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._PulseSharedView_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 0);
            this._PulseSharedView_Toolbars_Dock_Area_Left.Name = "_PulseSharedView_Toolbars_Dock_Area_Left";
            this._PulseSharedView_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 646);
            this._PulseSharedView_Toolbars_Dock_Area_Left.ToolbarsManager = this._toolbarsManager;
            // 
            // _PulseSharedView_Toolbars_Dock_Area_Right
            // 
            this._PulseSharedView_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._PulseSharedView_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.White;
            this._PulseSharedView_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._PulseSharedView_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._PulseSharedView_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(828, 0);
            this._PulseSharedView_Toolbars_Dock_Area_Right.Name = "_PulseSharedView_Toolbars_Dock_Area_Right";
            this._PulseSharedView_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 646);
            this._PulseSharedView_Toolbars_Dock_Area_Right.ToolbarsManager = this._toolbarsManager;
            // 
            // _PulseSharedView_Toolbars_Dock_Area_Top
            // 
            this._PulseSharedView_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._PulseSharedView_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.White;
            this._PulseSharedView_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._PulseSharedView_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._PulseSharedView_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._PulseSharedView_Toolbars_Dock_Area_Top.Name = "_PulseSharedView_Toolbars_Dock_Area_Top";
            this._PulseSharedView_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(828, 0);
            this._PulseSharedView_Toolbars_Dock_Area_Top.ToolbarsManager = this._toolbarsManager;
            // 
            // _PulseSharedView_Toolbars_Dock_Area_Bottom
            // 
            this._PulseSharedView_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._PulseSharedView_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.White;
            this._PulseSharedView_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._PulseSharedView_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._PulseSharedView_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 646);
            this._PulseSharedView_Toolbars_Dock_Area_Bottom.Name = "_PulseSharedView_Toolbars_Dock_Area_Bottom";
            this._PulseSharedView_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(828, 0);
            this._PulseSharedView_Toolbars_Dock_Area_Bottom.ToolbarsManager = this._toolbarsManager;
            // 
            // label2
            // 
            this.label2.Dock = System.Windows.Forms.DockStyle.Left;
            this.label2.Image = global::Melretro.Newsfeed.Plugins.Properties.Resources.newsfeed_175x40;
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(153, 40);
            this.label2.TabIndex = 3;
            // 
            // _toolbarsManager
            // 
            this._toolbarsManager.DesignerFlags = 0;
            this._toolbarsManager.DockWithinContainer = this;
            this._toolbarsManager.ShowFullMenusDelay = 500;
            popupControlContainerTool1.SharedPropsInternal.Caption = "AccountMenuPopupControlContainer";
            this._toolbarsManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupControlContainerTool1});
            // 
            // PulseSharedView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this._viewContainer);
            this.Controls.Add(this._headerPanel);
            this.Controls.Add(this._PulseSharedView_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._PulseSharedView_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._PulseSharedView_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._PulseSharedView_Toolbars_Dock_Area_Bottom);
            this.Name = "PulseSharedView";
            this.Size = new System.Drawing.Size(828, 646);
            this._headerPanel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._searchTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._toolbarsManager)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel _headerPanel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel _viewContainer;
        private System.Windows.Forms.Panel panel1;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor _searchTextBox;
        private Infragistics.Win.Misc.UltraButton _homeButton;
        private Infragistics.Win.Misc.UltraButton ultraButton1;
        private Infragistics.Win.Misc.UltraDropDownButton _accountMenuButton;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager _toolbarsManager;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _PulseSharedView_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _PulseSharedView_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _PulseSharedView_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _PulseSharedView_Toolbars_Dock_Area_Bottom;
        private System.Windows.Forms.Label label2;
    }
}
