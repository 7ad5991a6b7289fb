namespace Melretro.Newsfeed.Plugins.UI.Controls
{
    partial class NavigationMenuOptionControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.PictureBox _image;
        private System.Windows.Forms.Label _label;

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
            this._image = new System.Windows.Forms.PictureBox();
            this._label = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this._image)).BeginInit();
            this.SuspendLayout();
            // 
            // _image
            // 
            this._image.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this._image.BackColor = System.Drawing.Color.Transparent;
            this._image.ImageLocation = "";
            this._image.Location = new System.Drawing.Point(6, 4);
            this._image.Name = "_image";
            this._image.Size = new System.Drawing.Size(16, 16);
            this._image.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this._image.TabIndex = 0;
            this._image.TabStop = false;
            this._image.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ChildControl_MouseClick);
            this._image.MouseEnter += new System.EventHandler(this.ChildControl_MouseEnter);
            this._image.MouseLeave += new System.EventHandler(this.ChildControl_MouseLeave);
            // 
            // _label
            // 
            this._label.BackColor = System.Drawing.Color.Transparent;
            this._label.Dock = System.Windows.Forms.DockStyle.Fill;
            this._label.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._label.Location = new System.Drawing.Point(0, 0);
            this._label.Name = "_label";
            this._label.Padding = new System.Windows.Forms.Padding(25, 0, 0, 0);
            this._label.Size = new System.Drawing.Size(290, 25);
            this._label.TabIndex = 1;
            this._label.Text = "< Option Label >";
            this._label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._label.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ChildControl_MouseClick);
            this._label.MouseEnter += new System.EventHandler(this.ChildControl_MouseEnter);
            this._label.MouseLeave += new System.EventHandler(this.ChildControl_MouseLeave);
            // 
            // NavigationMenuOptionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._image);
            this.Controls.Add(this._label);
            this.Name = "NavigationMenuOptionControl";
            this.Size = new System.Drawing.Size(290, 25);
            ((System.ComponentModel.ISupportInitialize)(this._image)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
