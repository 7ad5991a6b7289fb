namespace Melretro.Newsfeed.Plugins.UI.Navigation
{
    /// <summary>
    /// Pane shown beside the prompt views (sign in, learn more, service unavailable): only a
    /// header naming the current prompt. Refreshing does nothing.
    /// </summary>
    internal class PromptNavigationPane : BaseNavigationPane
    {
        private System.Windows.Forms.Label headerLabel;

        #region Constructors
        public PromptNavigationPane()
        {
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// The header text; the container sets it each time it shows the pane.
        /// </summary>
        public string PromptText
        {
            set { headerLabel.Text = value; }
        }

        private void InitializeComponent()
        {
            this.headerLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // headerLabel
            // 
            this.headerLabel.BackColor = System.Drawing.Color.FromArgb(228, 108, 10);
            this.headerLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerLabel.Font = new System.Drawing.Font("Arial", 12.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.headerLabel.ForeColor = System.Drawing.Color.White;
            this.headerLabel.Name = "headerLabel";
            this.headerLabel.Padding = new System.Windows.Forms.Padding(25, 0, 0, 0);
            this.headerLabel.Size = new System.Drawing.Size(152, 31);
            this.headerLabel.TabIndex = 0;
            this.headerLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PromptNavigationPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.headerLabel);
            this.Name = "PromptNavigationPane";
            this.Size = new System.Drawing.Size(152, 306);
            this.ResumeLayout(false);
        }
    }
}
