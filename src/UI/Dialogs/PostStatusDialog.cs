using System;
using System.Windows.Forms;

using Melretro.Newsfeed.Plugins.Properties;
using Melretro.Newsfeed.Shared.DataModel;

using TracerX;

namespace Melretro.Newsfeed.Plugins.UI.Dialogs
{
    /// <summary>
    /// Posts a status to the wall of one object (a user, server or application), the same way the
    /// news feed page's post box does.
    /// </summary>
    public partial class PostStatusDialog : Form
    {
        private static readonly Logger Log = Logger.GetLogger(typeof(PostStatusDialog));

        private readonly int _objectId;

        public PostStatusDialog(int objectId)
        {
            InitializeComponent();
            Icon = Resources.AppIcon;

            _objectId = objectId;
        }

        #region Internal Methods

        /// <summary>
        /// Posts the text from the current user to the wall. An empty post is refused with a
        /// message; a failure is reported and leaves the dialog open. Returns true once posted.
        /// </summary>
        internal bool PostStatus()
        {
            string text = _postTextBox.Text.Trim();
            if (text.Length == 0)
            {
                ApplicationMessageBox.ShowInfo(this, "Please enter the text of your post.");
                return false;
            }

            try
            {
                Post item = Post.CreateNew<Post>(PulseModel.Default.CurrentUser.Id, _objectId, false, text, string.Empty);
                PulseModel.Default.GetPulseService().AddPost(item);
                return true;
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                ApplicationMessageBox.ShowError(this, "An error occurred while posting to the Newsfeed.", ex);
                return false;
            }
        }

        #endregion

        #region Event Handlers

        private void _postButton_Click(object sender, EventArgs e)
        {
            if (PostStatus())
            {
                // The feed shows the new story at the top once it is loaded again.
                PulseController.Default.RefreshActiveView();
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        #endregion
    }
}
