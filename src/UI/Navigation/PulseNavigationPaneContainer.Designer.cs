namespace Melretro.Newsfeed.Plugins.UI.Navigation
{
    partial class PulseNavigationPaneContainer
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
            // The controller outlives this container, so its handlers are detached here.
            PulseController.Default.ActiveViewChanged -= PulseController_ActiveViewChanged;
            PulseController.Default.LoggedOut -= PulseController_LoggedOut;
            PulseController.Default.PulseConnectionChanged -= PulseController_PulseConnectionChanged;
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
            this.SuspendLayout();
            // 
            // PulseNavigationPaneContainer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "PulseNavigationPaneContainer";
            this.Size = new System.Drawing.Size(212, 297);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
