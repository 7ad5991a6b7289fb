using System;
using System.Drawing;
using System.Windows.Forms;
using Melretro.Newsfeed.Plugins.Properties;

namespace Melretro.Newsfeed.Plugins.UI.Dialogs
{
    /// <summary>
    /// The plug-in's modal messages, all under one caption. The owner may be null; the message is
    /// then shown without an owner window.
    /// </summary>
    internal static class ApplicationMessageBox
    {
        private const string Caption = "Melretro Newsfeed";

        public static void ShowInfo(IWin32Window owner, string message)
        {
            MessageBox.Show(owner, message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// A plain message with no icon.
        /// </summary>
        public static void ShowMessage(IWin32Window owner, string message)
        {
            MessageBox.Show(owner, message, Caption, MessageBoxButtons.OK);
        }

        public static DialogResult ShowQuestion(IWin32Window owner, string question)
        {
            return MessageBox.Show(owner, question, Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Shows the message followed by the exception's details in a read-only text box, so the
        /// whole text can be selected and copied into a support request. Without an exception
        /// only the message is shown.
        /// </summary>
        public static void ShowError(IWin32Window owner, string message, Exception exception)
        {
            using (Form dialog = new Form())
            using (TextBox detailsTextBox = new TextBox())
            using (Button okButton = new Button())
            {
                detailsTextBox.Multiline = true;
                detailsTextBox.ReadOnly = true;
                detailsTextBox.ScrollBars = ScrollBars.Both;
                detailsTextBox.WordWrap = false;
                detailsTextBox.Dock = DockStyle.Fill;
                detailsTextBox.BackColor = SystemColors.Window;
                detailsTextBox.Text = (exception == null)
                    ? message
                    : message + Environment.NewLine + Environment.NewLine + exception.ToString();

                okButton.Text = "OK";
                okButton.DialogResult = DialogResult.OK;
                okButton.Dock = DockStyle.Bottom;

                dialog.Text = Caption;
                dialog.Icon = Resources.AppIcon;
                dialog.ShowInTaskbar = false;
                dialog.MinimizeBox = false;
                dialog.MaximizeBox = false;
                dialog.StartPosition = (owner == null) ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
                dialog.ClientSize = new Size(560, 260);
                dialog.Controls.Add(detailsTextBox);
                dialog.Controls.Add(okButton);
                dialog.AcceptButton = okButton;
                dialog.CancelButton = okButton;

                dialog.ShowDialog(owner);
            }
        }
    }
}
