namespace Melretro.Newsfeed.Plugins.UI.Dialogs
{
    partial class PostStatusDialog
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
            this._promptLabel = new System.Windows.Forms.Label();
            this._postTextBox = new System.Windows.Forms.TextBox();
            this._postButton = new System.Windows.Forms.Button();
            this._cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _promptLabel
            // 
            this._promptLabel.AutoSize = true;
            this._promptLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._promptLabel.Location = new System.Drawing.Point(12, 12);
            this._promptLabel.Name = "_promptLabel";
            this._promptLabel.Size = new System.Drawing.Size(123, 16);
            this._promptLabel.TabIndex = 0;
            this._promptLabel.Text = "What's happening?";
            // 
            // _postTextBox
            // 
            this._postTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._postTextBox.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._postTextBox.Location = new System.Drawing.Point(15, 34);
            this._postTextBox.Multiline = true;
            this._postTextBox.Name = "_postTextBox";
            this._postTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this._postTextBox.Size = new System.Drawing.Size(400, 100);
            this._postTextBox.TabIndex = 1;
            // 
            // _postButton
            // 
            this._postButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._postButton.Location = new System.Drawing.Point(259, 144);
            this._postButton.Name = "_postButton";
            this._postButton.Size = new System.Drawing.Size(75, 23);
            this._postButton.TabIndex = 2;
            this._postButton.Text = "Post";
            this._postButton.UseVisualStyleBackColor = true;
            this._postButton.Click += new System.EventHandler(this._postButton_Click);
            // 
            // _cancelButton
            // 
            this._cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._cancelButton.Location = new System.Drawing.Point(340, 144);
            this._cancelButton.Name = "_cancelButton";
            this._cancelButton.Size = new System.Drawing.Size(75, 23);
            this._cancelButton.TabIndex = 3;
            this._cancelButton.Text = "Cancel";
            this._cancelButton.UseVisualStyleBackColor = true;
            // 
            // PostStatusDialog
            // 
            this.AcceptButton = this._postButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._cancelButton;
            this.ClientSize = new System.Drawing.Size(427, 179);
            this.Controls.Add(this._cancelButton);
            this.Controls.Add(this._postButton);
            this.Controls.Add(this._postTextBox);
            this.Controls.Add(this._promptLabel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PostStatusDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Post to the Newsfeed";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label _promptLabel;
        private System.Windows.Forms.TextBox _postTextBox;
        private System.Windows.Forms.Button _postButton;
        private System.Windows.Forms.Button _cancelButton;
    }
}
