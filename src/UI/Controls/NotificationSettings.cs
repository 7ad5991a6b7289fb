/*
 * Shows a user's notification preferences as a grid of checkboxes, loads them in the background
 * and saves edits back through PulseModel.Default. The constructor fills the labels and calls
 * initialize, which disables the table and starts two workers: one fetches the NotificationConfig
 * and one asks whether SMTP is configured. When the fetch finishes, updateSettings copies the
 * config into the checkboxes while _updating is set. After that each user toggle runs
 * setSaveButton, which enables Save only while the form differs from the loaded config. Saving
 * sends a freshly built config on a worker and then calls initialize again, so the baseline
 * matches what was stored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TracerX;

using Melretro.Newsfeed.Plugins.Helpers;
using Melretro.Newsfeed.Shared.DataModel;
using Melretro.Newsfeed.Plugins.Objects.Directory;
using Melretro.Newsfeed.Plugins.UI.Dialogs;

namespace Melretro.Newsfeed.Plugins.UI.Controls
{
    internal partial class NotificationSettings : UserControl
    {
        #region Fields

        /// <summary>
        /// Logger shared by every instance; its category name is "AccountSettings".
        /// </summary>
        private static Logger Log = Logger.GetLogger("AccountSettings");

        /// <summary>
        /// Id of the user whose settings are loaded and saved; background workers read it too.
        /// </summary>
        private int _userId;
        /// <summary>
        /// Read only in the constructor, to fill the email label.
        /// </summary>
        private PulseUser _user;
        /// <summary>
        /// Baseline loaded from the server, which setSaveButton compares against. It stays null
        /// when the load returned no config.
        /// </summary>
        private NotificationConfig _notificationConfig;
        /// <summary>
        /// Ids the user has excluded. After a load it refers to the same list object as
        /// _notificationConfig.IgnoredAssets, and the change check relies on that.
        /// </summary>
        private List<int> _ignoredApplications;

        /// <summary>
        /// True while updateSettings sets checkboxes from code. CheckedChanged then skips
        /// setSaveButton, so loading values is not treated as user edits.
        /// </summary>
        private bool _updating = false;

        #endregion

        #region Constructors

        /// <summary>
        /// Must be called on the UI thread. The workers it starts report back to that thread.
        /// </summary>
        public NotificationSettings(int userId)
        {
            InitializeComponent();

            _userId = userId;

            // If the directory has no user with this id, the fallback text below is shown instead.
            _user = PulseModel.Default.Directory.GetUser(_userId);
            if (_user != null)
            {
                // The label shows the user's Name property, not a separate email field.
                _emailLabel.Text = _user.Name;
            }
            else
            {
                _emailLabel.Text = "No email address found";
            }

            // Set up the Notification Settings labels
            _acceptInviteLabel.Text = ApplicationHelper.GetEnumDescription(NotificationActivity.Invite);
            // Each label gets the description of its NotificationActivity value, replacing the
            // text set in the designer, so each label and its enum value stay linked.
            _followYouLabel.Text = ApplicationHelper.GetEnumDescription(NotificationActivity.Follow);
            _followOwnedAssetLabel.Text = ApplicationHelper.GetEnumDescription(NotificationActivity.AdminAsset);
            _postWallLabel.Text = ApplicationHelper.GetEnumDescription(NotificationActivity.AfterPostOnMyWall);
            _commentWallLabel.Text = ApplicationHelper.GetEnumDescription(NotificationActivity.AfterCommentOnMyWall);
            _ownedAssetPostWallLabel.Text = ApplicationHelper.GetEnumDescription(NotificationActivity.AfterPostOnAssetWall);
            _ownedAssetCommentWallLabel.Text = ApplicationHelper.GetEnumDescription(NotificationActivity.AfterCommentOnAssetWall);
            _commentOnYourPostLabel.Text = ApplicationHelper.GetEnumDescription(NotificationActivity.CommentOnMyPost);
            _commentAfterLabel.Text = ApplicationHelper.GetEnumDescription(NotificationActivity.AfterMyComment);
            _commentOnLikedStoryLabel.Text = ApplicationHelper.GetEnumDescription(NotificationActivity.AfterCommentOnStoryILike);
            _commentOnBookmarkStoryLabel.Text = ApplicationHelper.GetEnumDescription(NotificationActivity.AfterCommentOnStoryIFollow);
            _likesLabel.Text = ApplicationHelper.GetEnumDescription(NotificationActivity.Like);
            _mentionsLabel.Text = ApplicationHelper.GetEnumDescription(NotificationActivity.Mention);
            _mentionsOwnedAssetLabel.Text = ApplicationHelper.GetEnumDescription(NotificationActivity.AssetMention);
            _commentsAfterMentionsLabel.Text = ApplicationHelper.GetEnumDescription(NotificationActivity.AfterCommentOnMentionedStory);
            _ownedAppUpdateLabel.Text = ApplicationHelper.GetEnumDescription(NotificationActivity.AppProfileAdminAsset);
            _bookmarkedStoryAppUpdateLabel.Text = ApplicationHelper.GetEnumDescription(NotificationActivity.AppProfileBookmarkedStory);
            _followingUserUpdatesLabel.Text = ApplicationHelper.GetEnumDescription(NotificationActivity.UserProfileFollowUser);
            _followingAssetUpdatesLabel.Text = ApplicationHelper.GetEnumDescription(NotificationActivity.AppProfileFollowAsset);
            // Fixed text replaces the designer text. The label and its checkbox are hidden in the
            // designer.
            _pulseProductNewsLabel.Text = "Newsfeed product news";

            // Starts the async load. The constructor returns before any settings arrive.
            initialize();

            // Runs last, after every label text is set.
            AdaptFontSize();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Re-runs only the SMTP check. It does not reload the notification settings.
        /// </summary>
        public void RefreshView()
        {
            checkSmtp();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Called from the constructor and again after each save, so the form reloads from the
        /// server every time.
        /// </summary>
        private void initialize()
        {
            // Save stays off until setSaveButton finds a difference, or stays off for good if the
            // load fails.
            _changeSettingsButton.Enabled = false;

            // A new worker replaces the field on each call, so each run has only the handlers
            // attached here.
            _initializeWorker = new BackgroundWorker();
            _initializeWorker.WorkerSupportsCancellation = true;
            _initializeWorker.DoWork += new DoWorkEventHandler(_initializeWorker_DoWork);
            _initializeWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_initializeWorker_RunWorkerCompleted);

            // The whole table stays disabled while loading, so the user cannot toggle boxes before
            // a baseline exists. updateSettings enables it again only when a config was returned.
            _mainTableLayoutPanel.Enabled = false;
            _initializeWorker.RunWorkerAsync();

            // The SMTP check runs at the same time as the settings load. The two complete in
            // either order.
            checkSmtp();
        }       

        /// <summary>
        /// Builds a new worker on each call, like initialize, and starts it right away.
        /// </summary>
        private void checkSmtp()
        {
            _checkSmtpWorker = new BackgroundWorker();
            _checkSmtpWorker.WorkerSupportsCancellation = true;
            _checkSmtpWorker.DoWork += new DoWorkEventHandler(_checkSmtpWorker_DoWork);
            _checkSmtpWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_checkSmtpWorker_RunWorkerCompleted);

            _checkSmtpWorker.RunWorkerAsync();
        }

        #region BackgroundWorkers

        /// <summary>
        /// Runs on a thread-pool thread, so it must not touch controls. The fetched config becomes
        /// e.Result for the completion handler.
        /// </summary>
        private void _initializeWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                e.Result = PulseModel.Default.GetUserNotificationSettings(_userId);
            }
            finally
            {
                // Runs even after an exception. It marks the run as cancelled when cancellation
                // was requested, and the completion handler then exits without updating the UI.
                e.Cancel = ((BackgroundWorker)sender).CancellationPending;
            }
        }
        /// <summary>
        /// Runs on the UI thread after the fetch ends.
        /// </summary>
        private void _initializeWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
                return;

            if (e.Error == null)
            {
                // A result that is not a NotificationConfig becomes null here, so updateSettings
                // clears the form and leaves the table disabled.
                updateSettings(e.Result as NotificationConfig);
            }
            else
            {
                // On failure the table stays disabled from initialize, and nothing is shown to the
                // user beyond the log entry.
                Log.Error("An error occurred while initializing the account settings info.", e.Error);
                _changeSettingsButton.Enabled = false;
            }
        }


        private void _checkSmtpWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Result is expected to be a bool saying whether mail delivery is configured.
                e.Result = PulseModel.Default.IsSmtpConfigured();
            }
            finally
            {
                e.Cancel = ((BackgroundWorker)sender).CancellationPending;
            }
        }
        /// <summary>
        /// A failed check leaves the separator label exactly as it was, since the Error branch does
        /// nothing.
        /// </summary>
        private void _checkSmtpWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
                return;

            if (e.Error == null)
            {
                // Layout is suspended so the label and row height change in one pass.
                _mainTableLayoutPanel.SuspendLayout();
                // Any result other than a boxed true counts as not configured. For example, true
                // shows the thin line and false or null shows the warning.
                if (e.Result is bool && (bool)e.Result)
                {
                    // Configured: the label becomes a 1-pixel gray divider with a 12-pixel top
                    // margin.
                    emailSeperatorLabel.Text = string.Empty;
                    emailSeperatorLabel.BackColor = Color.Gainsboro;
                    emailSeperatorLabel.Margin = new Padding(3, 12, 3, 0);
                    emailSeperatorLabel.Height = 1;

                    // Index 3 is the row where the designer puts emailSeperatorLabel. If the label
                    // moves, this index must change with it.
                    _mainTableLayoutPanel.RowStyles[3].Height = 24f;
                }
                else
                {
                    // Not configured: the label becomes a red warning message, using the
                    // designer's Firebrick fore color.
                    emailSeperatorLabel.Text = "Notification emails cannot be sent yet because the Newsfeed has not been configured to use your Mail Server. Use the Platform Manager to set up Newsfeed Notification Provider, or contact your Newsfeed administrator.";
                    emailSeperatorLabel.BackColor = Color.Transparent;
                    emailSeperatorLabel.Margin = new Padding(30, 0, 24, 0);
                    emailSeperatorLabel.Height = 56;

                    // The row grows to match the 56-pixel label so the warning text is not
                    // clipped.
                    _mainTableLayoutPanel.RowStyles[3].Height = emailSeperatorLabel.Height;
                }
                _mainTableLayoutPanel.ResumeLayout();
            }
        }

        #endregion

        /// <summary>
        /// Only called from the load completion, on the UI thread.
        /// </summary>
        private void updateSettings(NotificationConfig notificationConfig)
        {
            _mainTableLayoutPanel.SuspendLayout();

            // Stored before any checkbox changes, so the baseline is in place before user edits
            // can call setSaveButton.
            _notificationConfig = notificationConfig;

            // Stops the shared CheckedChanged handler from running setSaveButton for each box set
            // below.
            _updating = true;
            if (notificationConfig != null)
            {
                _mainTableLayoutPanel.Enabled = true;

                // Master switch for sending notifications.
                _emailCheckBox.Checked = notificationConfig.Enabled;

                _acceptInviteCheckBox.Checked = notificationConfig.AcceptInvite;
                _followYouCheckBox.Checked = notificationConfig.FollowUser;
                _followOwnedAssetCheckBox.Checked = notificationConfig.FollowOwnedAsset;
                _postWallCheckBox.Checked = notificationConfig.PostWall;
                _commentWallCheckBox.Checked = notificationConfig.CommentWall;
                _ownedAssetPostWallCheckBox.Checked = notificationConfig.OwnedAssetPost;
                _ownedAssetCommentWallCheckBox.Checked = notificationConfig.OwnedAssetComment;
                _commentOnYourPostCheckBox.Checked = notificationConfig.CommentOnYourPost;
                _commentAfterCheckBox.Checked = notificationConfig.CommentAfter;
                _commentOnLikedStoryCheckBox.Checked = notificationConfig.CommentOnLikedStory;
                _commentOnBookmarkStoryCheckBox.Checked = notificationConfig.CommentOnBookmarkStory;
                _likesCheckBox.Checked = notificationConfig.Likes;
                _mentionsCheckBox.Checked = notificationConfig.Mentions;
                _mentionsOwnedAssetCheckBox.Checked = notificationConfig.MentionsOwnedAsset;
                _commentsAfterMentionsCheckBox.Checked = notificationConfig.CommentsAfterMentions;
                _ownedAppUpdateCheckBox.Checked = notificationConfig.OwnedAppUpdate;
                _bookmarkedStoryAppUpdateCheckBox.Checked = notificationConfig.BookmarkedStoryAppUpdate;
                _followingUserUpdatesCheckBox.Checked = notificationConfig.FollowingUserUpdates;
                _followingAssetUpdatesCheckBox.Checked = notificationConfig.FollowingAssetUpdates;
                _pulseProductNewsCheckBox.Checked = notificationConfig.PulseProductNews;

                // The per-application panel is hidden after every load.
                _appSettingsPanel.Visible = false;
                // Takes the config's own list reference, not a copy, so setSaveButton's reference
                // check starts out equal.
                _ignoredApplications = notificationConfig.IgnoredAssets;
            }
            else
            {
                // With no config the table is disabled, so the user cannot toggle boxes while
                // _notificationConfig is null.
                _mainTableLayoutPanel.Enabled = false;

                _emailCheckBox.Checked = false;

                // A chained assignment that clears all twenty category boxes at once.
                _acceptInviteCheckBox.Checked = _followYouCheckBox.Checked = _followOwnedAssetCheckBox.Checked = _postWallCheckBox.Checked = _commentWallCheckBox.Checked = _ownedAssetPostWallCheckBox.Checked = _ownedAssetCommentWallCheckBox.Checked = _commentOnYourPostCheckBox.Checked = _commentAfterCheckBox.Checked = _commentOnLikedStoryCheckBox.Checked = _commentOnBookmarkStoryCheckBox.Checked = _likesCheckBox.Checked = _mentionsCheckBox.Checked = _mentionsOwnedAssetCheckBox.Checked = _commentsAfterMentionsCheckBox.Checked = _ownedAppUpdateCheckBox.Checked = _bookmarkedStoryAppUpdateCheckBox.Checked = _followingUserUpdatesCheckBox.Checked = _followingAssetUpdatesCheckBox.Checked = _pulseProductNewsCheckBox.Checked = false;

                _appSettingsPanel.Visible = false;
                // A new empty list, so saveChanges can still call AddRange with it.
                _ignoredApplications = new List<int>();
            }
            // Cleared only after every box is set. Any CheckedChanged raised above was ignored.
            _updating = false;

            _mainTableLayoutPanel.ResumeLayout();
        }

        /// <summary>
        /// Requires _notificationConfig to be non-null. It is reached from user toggles or the link
        /// dialog after a successful load.
        /// </summary>
        private void setSaveButton()
        {
            // Save is enabled if any checkbox differs from its loaded value. For example,
            // unchecking Likes when Likes was true enables it, and checking it back disables it
            // again. The last term compares list references, not contents, so it is true whenever
            // the link dialog handed back a different list object.
            _changeSettingsButton.Enabled = _emailCheckBox.Checked != _notificationConfig.Enabled || _acceptInviteCheckBox.Checked != _notificationConfig.AcceptInvite || _followYouCheckBox.Checked != _notificationConfig.FollowUser || _followOwnedAssetCheckBox.Checked != _notificationConfig.FollowOwnedAsset || _postWallCheckBox.Checked != _notificationConfig.PostWall || _commentWallCheckBox.Checked != _notificationConfig.CommentWall || _ownedAssetPostWallCheckBox.Checked != _notificationConfig.OwnedAssetPost || _ownedAssetCommentWallCheckBox.Checked != _notificationConfig.OwnedAssetComment || _commentOnYourPostCheckBox.Checked != _notificationConfig.CommentOnYourPost || _commentAfterCheckBox.Checked != _notificationConfig.CommentAfter || _commentOnLikedStoryCheckBox.Checked != _notificationConfig.CommentOnLikedStory || _commentOnBookmarkStoryCheckBox.Checked != _notificationConfig.CommentOnBookmarkStory || _likesCheckBox.Checked != _notificationConfig.Likes || _mentionsCheckBox.Checked != _notificationConfig.Mentions || _mentionsOwnedAssetCheckBox.Checked != _notificationConfig.MentionsOwnedAsset || _commentsAfterMentionsCheckBox.Checked != _notificationConfig.CommentsAfterMentions || _ownedAppUpdateCheckBox.Checked != _notificationConfig.OwnedAppUpdate || _bookmarkedStoryAppUpdateCheckBox.Checked != _notificationConfig.BookmarkedStoryAppUpdate || _followingUserUpdatesCheckBox.Checked != _notificationConfig.FollowingUserUpdates || _followingAssetUpdatesCheckBox.Checked != _notificationConfig.FollowingAssetUpdates || _pulseProductNewsCheckBox.Checked != _notificationConfig.PulseProductNews || _ignoredApplications != _notificationConfig.IgnoredAssets;
        }

        /// <summary>
        /// Reads the current checkbox states on the UI thread and hands a complete config to a
        /// worker.
        /// </summary>
        private void saveChanges()
        {
            // Built from scratch each time, so every field comes from the form, not from the
            // loaded baseline.
            NotificationConfig config = new NotificationConfig();
            config.UserId = _userId;
            config.Enabled = _emailCheckBox.Checked;
            config.AcceptInvite = _acceptInviteCheckBox.Checked;
            config.FollowUser = _followYouCheckBox.Checked;
            config.FollowOwnedAsset = _followOwnedAssetCheckBox.Checked;
            config.PostWall = _postWallCheckBox.Checked;
            config.CommentWall = _commentWallCheckBox.Checked;
            config.OwnedAssetPost = _ownedAssetPostWallCheckBox.Checked;
            config.OwnedAssetComment = _ownedAssetCommentWallCheckBox.Checked;
            config.CommentOnYourPost = _commentOnYourPostCheckBox.Checked;
            config.CommentAfter = _commentAfterCheckBox.Checked;
            config.CommentOnLikedStory = _commentOnLikedStoryCheckBox.Checked;
            config.CommentOnBookmarkStory = _commentOnBookmarkStoryCheckBox.Checked;
            config.Likes = _likesCheckBox.Checked;
            config.Mentions = _mentionsCheckBox.Checked;
            config.MentionsOwnedAsset = _mentionsOwnedAssetCheckBox.Checked;
            config.CommentsAfterMentions = _commentsAfterMentionsCheckBox.Checked;
            config.OwnedAppUpdate = _ownedAppUpdateCheckBox.Checked;
            config.BookmarkedStoryAppUpdate = _bookmarkedStoryAppUpdateCheckBox.Checked;
            config.FollowingUserUpdates = _followingUserUpdatesCheckBox.Checked;
            config.FollowingAssetUpdates = _followingAssetUpdatesCheckBox.Checked;
            config.PulseProductNews = _pulseProductNewsCheckBox.Checked;
            // Expects the new NotificationConfig to start with a non-null IgnoredAssets list. The
            // current ids are copied into it.
            config.IgnoredAssets.AddRange(_ignoredApplications);

            _saveWorker = new BackgroundWorker();
            _saveWorker.WorkerSupportsCancellation = true;
            _saveWorker.DoWork += new DoWorkEventHandler(_saveWorker_DoWork);
            _saveWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_saveWorker_RunWorkerCompleted);

            // The config travels to DoWork as e.Argument, so the worker never reads controls.
            _saveWorker.RunWorkerAsync(config);

        }
        /// <summary>
        /// Runs off the UI thread. An exception thrown by the update call ends up in e.Error.
        /// </summary>
        private void _saveWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                PulseModel.Default.UpdateUserNotificationSettings(_userId, e.Argument as NotificationConfig);
            }
            finally
            {
                // Same cancellation marking as the other workers. A cancelled save skips both the
                // message and the reload.
                e.Cancel = ((BackgroundWorker)sender).CancellationPending;
            }
        }
        /// <summary>
        /// Runs on the UI thread after the save attempt.
        /// </summary>
        private void _saveWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
                return;

            if (e.Error == null)
            {
                // The message box uses the parent form as its owner.
                ApplicationMessageBox.ShowInfo(this.ParentForm, "Your notification settings have been updated.");
            }
            else
            {
                ApplicationMessageBox.ShowError(this.ParentForm, "An error occurred while updating the notification settings.", e.Error);
            }
            // Reloads in both the success and failure cases. This resets the baseline to the
            // server's values and turns Save off until the next edit.
            initialize();
        }

        #region Event Handlers
        /// <summary>
        /// The dialog edits a local variable passed by ref. The field is replaced only when the
        /// dialog returns true. The designer hides this link, so it has no effect until it is made
        /// visible.
        /// </summary>
        private void _showAppSettingsLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            List<int> ignoredApplications = _ignoredApplications;
            if (ApplicationNotificationsDialog.GetApplicationNotificationsInto(this.ParentForm, ref ignoredApplications))
            {
                _ignoredApplications = ignoredApplications;
            }
            // Runs whether or not the dialog accepted, so the Save state is recomputed either way.
            setSaveButton();
        }
        /// <summary>
        /// Each click starts a new save worker.
        /// </summary>
        private void _changeSettingsButton_Click(object sender, EventArgs e)
        {
            saveChanges();
        }

        /// <summary>
        /// The table auto-sizes, so the control's height follows the table's bottom edge whenever
        /// rows grow or shrink, such as when the SMTP warning appears.
        /// </summary>
        private void _mainTableLayoutPanel_Resize(object sender, EventArgs e)
        {
            this.Height = _mainTableLayoutPanel.Bottom;
        }

        /// <summary>
        /// Every checkbox, including the email master switch, is wired to this one handler in the
        /// designer.
        /// </summary>
        private void CheckedChanged(object sender, EventArgs e)
        {
            if (_updating == false)
                setSaveButton();
        }

        #endregion

        #region Disposal Methods
        /// <summary>
        /// Disposes the designer's component container, if it exists, before the base class cleans
        /// up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) { components.Dispose(); }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Applies the font scaling helper in container mode to this control and its children.
        /// </summary>
        private void AdaptFontSize()
        {
            AutoScaleFontHelper.Default.AutoScaleControl(this, AutoScaleFontHelper.ControlType.Container);
        }

        #endregion
    }


    #region Code Generated by WinForms Designer
    partial class NotificationSettings
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this._initializeWorker = new System.ComponentModel.BackgroundWorker();
            this._mainTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._ownedAssetCommentWallCheckBox = new System.Windows.Forms.CheckBox();
            this._ownedAssetCommentWallLabel = new System.Windows.Forms.Label();
            this._commentWallCheckBox = new System.Windows.Forms.CheckBox();
            this._commentWallLabel = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.emailSeperatorLabel = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this._acceptInviteLabel = new System.Windows.Forms.Label();
            this._acceptInviteCheckBox = new System.Windows.Forms.CheckBox();
            this._followYouLabel = new System.Windows.Forms.Label();
            this._followYouCheckBox = new System.Windows.Forms.CheckBox();
            this._followOwnedAssetLabel = new System.Windows.Forms.Label();
            this._postWallLabel = new System.Windows.Forms.Label();
            this._ownedAssetPostWallLabel = new System.Windows.Forms.Label();
            this._commentOnYourPostLabel = new System.Windows.Forms.Label();
            this._followOwnedAssetCheckBox = new System.Windows.Forms.CheckBox();
            this._postWallCheckBox = new System.Windows.Forms.CheckBox();
            this._ownedAssetPostWallCheckBox = new System.Windows.Forms.CheckBox();
            this._commentOnYourPostCheckBox = new System.Windows.Forms.CheckBox();
            this._commentAfterLabel = new System.Windows.Forms.Label();
            this._commentOnLikedStoryLabel = new System.Windows.Forms.Label();
            this._commentOnBookmarkStoryLabel = new System.Windows.Forms.Label();
            this._likesLabel = new System.Windows.Forms.Label();
            this._mentionsLabel = new System.Windows.Forms.Label();
            this._mentionsOwnedAssetLabel = new System.Windows.Forms.Label();
            this._commentsAfterMentionsLabel = new System.Windows.Forms.Label();
            this._commentAfterCheckBox = new System.Windows.Forms.CheckBox();
            this._commentOnLikedStoryCheckBox = new System.Windows.Forms.CheckBox();
            this._commentOnBookmarkStoryCheckBox = new System.Windows.Forms.CheckBox();
            this._likesCheckBox = new System.Windows.Forms.CheckBox();
            this._mentionsCheckBox = new System.Windows.Forms.CheckBox();
            this._mentionsOwnedAssetCheckBox = new System.Windows.Forms.CheckBox();
            this._commentsAfterMentionsCheckBox = new System.Windows.Forms.CheckBox();
            this.label18 = new System.Windows.Forms.Label();
            this._followingUserUpdatesCheckBox = new System.Windows.Forms.CheckBox();
            this._followingAssetUpdatesCheckBox = new System.Windows.Forms.CheckBox();
            this._pulseProductNewsCheckBox = new System.Windows.Forms.CheckBox();
            this._ownedAppUpdateLabel = new System.Windows.Forms.Label();
            this._ownedAppUpdateCheckBox = new System.Windows.Forms.CheckBox();
            this._bookmarkedStoryAppUpdateCheckBox = new System.Windows.Forms.CheckBox();
            this._bookmarkedStoryAppUpdateLabel = new System.Windows.Forms.Label();
            this._pulseProductNewsLabel = new System.Windows.Forms.Label();
            this._followingAssetUpdatesLabel = new System.Windows.Forms.Label();
            this._followingUserUpdatesLabel = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this._showAppSettingsLinkLabel = new System.Windows.Forms.LinkLabel();
            this._appSettingsPanel = new System.Windows.Forms.Panel();
            this._appSettingsTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label30 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label21 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this._changeSettingsButton = new Infragistics.Win.Misc.UltraButton();
            this._emailCheckBox = new System.Windows.Forms.CheckBox();
            this.panel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.label27 = new System.Windows.Forms.Label();
            this._emailLabel = new System.Windows.Forms.Label();
            this._saveWorker = new System.ComponentModel.BackgroundWorker();
            this._checkSmtpWorker = new System.ComponentModel.BackgroundWorker();
            this._mainTableLayoutPanel.SuspendLayout();
            this._appSettingsPanel.SuspendLayout();
            this._appSettingsTableLayoutPanel.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // _initializeWorker
            // 
            this._initializeWorker.WorkerSupportsCancellation = true;
            this._initializeWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this._initializeWorker_DoWork);
            this._initializeWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this._initializeWorker_RunWorkerCompleted);
            // 
            // _mainTableLayoutPanel
            // 
            this._mainTableLayoutPanel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this._mainTableLayoutPanel.AutoSize = true;
            this._mainTableLayoutPanel.ColumnCount = 2;
            this._mainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._mainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._mainTableLayoutPanel.Controls.Add(this._ownedAssetCommentWallCheckBox, 1, 8);
            this._mainTableLayoutPanel.Controls.Add(this._ownedAssetCommentWallLabel, 0, 8);
            this._mainTableLayoutPanel.Controls.Add(this._commentWallCheckBox, 1, 7);
            this._mainTableLayoutPanel.Controls.Add(this._commentWallLabel, 0, 7);
            this._mainTableLayoutPanel.Controls.Add(this.label28, 0, 31);
            this._mainTableLayoutPanel.Controls.Add(this.emailSeperatorLabel, 0, 3);
            this._mainTableLayoutPanel.Controls.Add(this.label32, 0, 20);
            this._mainTableLayoutPanel.Controls.Add(this.label31, 0, 26);
            this._mainTableLayoutPanel.Controls.Add(this.label4, 0, 1);
            this._mainTableLayoutPanel.Controls.Add(this.label3, 1, 1);
            this._mainTableLayoutPanel.Controls.Add(this.label2, 0, 4);
            this._mainTableLayoutPanel.Controls.Add(this._acceptInviteLabel, 0, 5);
            this._mainTableLayoutPanel.Controls.Add(this._acceptInviteCheckBox, 1, 5);
            this._mainTableLayoutPanel.Controls.Add(this._followYouLabel, 0, 13);
            this._mainTableLayoutPanel.Controls.Add(this._followYouCheckBox, 1, 13);
            this._mainTableLayoutPanel.Controls.Add(this._followOwnedAssetLabel, 0, 14);
            this._mainTableLayoutPanel.Controls.Add(this._postWallLabel, 0, 18);
            this._mainTableLayoutPanel.Controls.Add(this._ownedAssetPostWallLabel, 0, 19);
            this._mainTableLayoutPanel.Controls.Add(this._commentOnYourPostLabel, 0, 6);
            this._mainTableLayoutPanel.Controls.Add(this._followOwnedAssetCheckBox, 1, 14);
            this._mainTableLayoutPanel.Controls.Add(this._postWallCheckBox, 1, 18);
            this._mainTableLayoutPanel.Controls.Add(this._ownedAssetPostWallCheckBox, 1, 19);
            this._mainTableLayoutPanel.Controls.Add(this._commentOnYourPostCheckBox, 1, 6);
            this._mainTableLayoutPanel.Controls.Add(this._commentAfterLabel, 0, 12);
            this._mainTableLayoutPanel.Controls.Add(this._commentOnLikedStoryLabel, 0, 9);
            this._mainTableLayoutPanel.Controls.Add(this._commentOnBookmarkStoryLabel, 0, 10);
            this._mainTableLayoutPanel.Controls.Add(this._likesLabel, 0, 17);
            this._mainTableLayoutPanel.Controls.Add(this._mentionsLabel, 0, 15);
            this._mainTableLayoutPanel.Controls.Add(this._mentionsOwnedAssetLabel, 0, 16);
            this._mainTableLayoutPanel.Controls.Add(this._commentsAfterMentionsLabel, 0, 11);
            this._mainTableLayoutPanel.Controls.Add(this._commentAfterCheckBox, 1, 12);
            this._mainTableLayoutPanel.Controls.Add(this._commentOnLikedStoryCheckBox, 1, 9);
            this._mainTableLayoutPanel.Controls.Add(this._commentOnBookmarkStoryCheckBox, 1, 10);
            this._mainTableLayoutPanel.Controls.Add(this._likesCheckBox, 1, 17);
            this._mainTableLayoutPanel.Controls.Add(this._mentionsCheckBox, 1, 15);
            this._mainTableLayoutPanel.Controls.Add(this._mentionsOwnedAssetCheckBox, 1, 16);
            this._mainTableLayoutPanel.Controls.Add(this._commentsAfterMentionsCheckBox, 1, 11);
            this._mainTableLayoutPanel.Controls.Add(this.label18, 0, 21);
            this._mainTableLayoutPanel.Controls.Add(this._followingUserUpdatesCheckBox, 1, 28);
            this._mainTableLayoutPanel.Controls.Add(this._followingAssetUpdatesCheckBox, 1, 29);
            this._mainTableLayoutPanel.Controls.Add(this._pulseProductNewsCheckBox, 1, 30);
            this._mainTableLayoutPanel.Controls.Add(this._ownedAppUpdateLabel, 0, 22);
            this._mainTableLayoutPanel.Controls.Add(this._ownedAppUpdateCheckBox, 1, 22);
            this._mainTableLayoutPanel.Controls.Add(this._bookmarkedStoryAppUpdateCheckBox, 1, 23);
            this._mainTableLayoutPanel.Controls.Add(this._bookmarkedStoryAppUpdateLabel, 0, 23);
            this._mainTableLayoutPanel.Controls.Add(this._pulseProductNewsLabel, 0, 30);
            this._mainTableLayoutPanel.Controls.Add(this._followingAssetUpdatesLabel, 0, 29);
            this._mainTableLayoutPanel.Controls.Add(this._followingUserUpdatesLabel, 0, 28);
            this._mainTableLayoutPanel.Controls.Add(this.label23, 0, 27);
            this._mainTableLayoutPanel.Controls.Add(this._showAppSettingsLinkLabel, 0, 24);
            this._mainTableLayoutPanel.Controls.Add(this._appSettingsPanel, 0, 25);
            this._mainTableLayoutPanel.Controls.Add(this.panel1, 0, 0);
            this._mainTableLayoutPanel.Controls.Add(this.panel2, 0, 32);
            this._mainTableLayoutPanel.Controls.Add(this._emailCheckBox, 1, 2);
            this._mainTableLayoutPanel.Controls.Add(this.panel3, 0, 2);
            this._mainTableLayoutPanel.Location = new System.Drawing.Point(59, 41);
            this._mainTableLayoutPanel.Name = "_mainTableLayoutPanel";
            this._mainTableLayoutPanel.RowCount = 33;
            this._mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 65F));
            this._mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this._mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this._mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this._mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this._mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this._mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this._mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this._mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this._mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this._mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this._mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this._mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this._mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this._mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this._mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this._mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this._mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this._mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this._mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this._mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this._mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this._mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this._mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this._mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this._mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this._mainTableLayoutPanel.Size = new System.Drawing.Size(510, 863);
            this._mainTableLayoutPanel.TabIndex = 0;
            this._mainTableLayoutPanel.Resize += new System.EventHandler(this._mainTableLayoutPanel_Resize);
            // 
            // _ownedAssetCommentWallCheckBox
            // 
            this._ownedAssetCommentWallCheckBox.AutoSize = true;
            this._ownedAssetCommentWallCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._ownedAssetCommentWallCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._ownedAssetCommentWallCheckBox.Location = new System.Drawing.Point(455, 240);
            this._ownedAssetCommentWallCheckBox.Name = "_ownedAssetCommentWallCheckBox";
            this._ownedAssetCommentWallCheckBox.Size = new System.Drawing.Size(52, 18);
            this._ownedAssetCommentWallCheckBox.TabIndex = 20;
            this._ownedAssetCommentWallCheckBox.UseVisualStyleBackColor = false;
            this._ownedAssetCommentWallCheckBox.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // _ownedAssetCommentWallLabel
            // 
            this._ownedAssetCommentWallLabel.AutoSize = true;
            this._ownedAssetCommentWallLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._ownedAssetCommentWallLabel.ForeColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this._ownedAssetCommentWallLabel.Location = new System.Drawing.Point(30, 237);
            this._ownedAssetCommentWallLabel.Margin = new System.Windows.Forms.Padding(30, 0, 3, 0);
            this._ownedAssetCommentWallLabel.Name = "_ownedAssetCommentWallLabel";
            this._ownedAssetCommentWallLabel.Size = new System.Drawing.Size(419, 24);
            this._ownedAssetCommentWallLabel.TabIndex = 19;
            this._ownedAssetCommentWallLabel.Text = "Comments on a post on the Wall of an asset you own";
            this._ownedAssetCommentWallLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _commentWallCheckBox
            // 
            this._commentWallCheckBox.AutoSize = true;
            this._commentWallCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._commentWallCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._commentWallCheckBox.Location = new System.Drawing.Point(455, 216);
            this._commentWallCheckBox.Name = "_commentWallCheckBox";
            this._commentWallCheckBox.Size = new System.Drawing.Size(52, 18);
            this._commentWallCheckBox.TabIndex = 16;
            this._commentWallCheckBox.UseVisualStyleBackColor = false;
            this._commentWallCheckBox.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // _commentWallLabel
            // 
            this._commentWallLabel.AutoSize = true;
            this._commentWallLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._commentWallLabel.ForeColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this._commentWallLabel.Location = new System.Drawing.Point(30, 213);
            this._commentWallLabel.Margin = new System.Windows.Forms.Padding(30, 0, 3, 0);
            this._commentWallLabel.Name = "_commentWallLabel";
            this._commentWallLabel.Size = new System.Drawing.Size(419, 24);
            this._commentWallLabel.TabIndex = 15;
            this._commentWallLabel.Text = "Comments on a post on your wall";
            this._commentWallLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label28
            // 
            this.label28.BackColor = System.Drawing.Color.Gainsboro;
            this._mainTableLayoutPanel.SetColumnSpan(this.label28, 2);
            this.label28.Dock = System.Windows.Forms.DockStyle.Top;
            this.label28.Location = new System.Drawing.Point(3, 801);
            this.label28.Margin = new System.Windows.Forms.Padding(3, 12, 3, 0);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(504, 1);
            this.label28.TabIndex = 53;
            // 
            // emailSeperatorLabel
            // 
            this.emailSeperatorLabel.BackColor = System.Drawing.Color.Gainsboro;
            this._mainTableLayoutPanel.SetColumnSpan(this.emailSeperatorLabel, 2);
            this.emailSeperatorLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.emailSeperatorLabel.ForeColor = System.Drawing.Color.Firebrick;
            this.emailSeperatorLabel.Location = new System.Drawing.Point(3, 129);
            this.emailSeperatorLabel.Margin = new System.Windows.Forms.Padding(3, 12, 3, 0);
            this.emailSeperatorLabel.Name = "emailSeperatorLabel";
            this.emailSeperatorLabel.Padding = new System.Windows.Forms.Padding(5, 0, 0, 2);
            this.emailSeperatorLabel.Size = new System.Drawing.Size(504, 1);
            this.emailSeperatorLabel.TabIndex = 5;
            this.emailSeperatorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label32
            // 
            this.label32.BackColor = System.Drawing.Color.Gainsboro;
            this._mainTableLayoutPanel.SetColumnSpan(this.label32, 2);
            this.label32.Dock = System.Windows.Forms.DockStyle.Top;
            this.label32.Location = new System.Drawing.Point(3, 537);
            this.label32.Margin = new System.Windows.Forms.Padding(3, 12, 3, 0);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(504, 1);
            this.label32.TabIndex = 37;
            // 
            // label31
            // 
            this.label31.BackColor = System.Drawing.Color.Gainsboro;
            this._mainTableLayoutPanel.SetColumnSpan(this.label31, 2);
            this.label31.Dock = System.Windows.Forms.DockStyle.Top;
            this.label31.Location = new System.Drawing.Point(3, 681);
            this.label31.Margin = new System.Windows.Forms.Padding(3, 12, 3, 0);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(504, 1);
            this.label31.TabIndex = 45;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label4.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(3, 65);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(446, 24);
            this.label4.TabIndex = 1;
            this.label4.Text = "Send notifications to:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(455, 65);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(52, 24);
            this.label3.TabIndex = 2;
            this.label3.Text = "Enabled";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(3, 141);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(446, 24);
            this.label2.TabIndex = 6;
            this.label2.Text = "Send a notification when someone:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _acceptInviteLabel
            // 
            this._acceptInviteLabel.AutoSize = true;
            this._acceptInviteLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._acceptInviteLabel.ForeColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this._acceptInviteLabel.Location = new System.Drawing.Point(30, 165);
            this._acceptInviteLabel.Margin = new System.Windows.Forms.Padding(30, 0, 3, 0);
            this._acceptInviteLabel.Name = "_acceptInviteLabel";
            this._acceptInviteLabel.Size = new System.Drawing.Size(419, 24);
            this._acceptInviteLabel.TabIndex = 7;
            this._acceptInviteLabel.Text = "Accepts your Newsfeed invitation";
            this._acceptInviteLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _acceptInviteCheckBox
            // 
            this._acceptInviteCheckBox.AutoSize = true;
            this._acceptInviteCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._acceptInviteCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._acceptInviteCheckBox.Location = new System.Drawing.Point(455, 168);
            this._acceptInviteCheckBox.Name = "_acceptInviteCheckBox";
            this._acceptInviteCheckBox.Size = new System.Drawing.Size(52, 18);
            this._acceptInviteCheckBox.TabIndex = 8;
            this._acceptInviteCheckBox.UseVisualStyleBackColor = false;
            this._acceptInviteCheckBox.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // _followYouLabel
            // 
            this._followYouLabel.AutoSize = true;
            this._followYouLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._followYouLabel.ForeColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this._followYouLabel.Location = new System.Drawing.Point(30, 357);
            this._followYouLabel.Margin = new System.Windows.Forms.Padding(30, 0, 3, 0);
            this._followYouLabel.Name = "_followYouLabel";
            this._followYouLabel.Size = new System.Drawing.Size(419, 24);
            this._followYouLabel.TabIndex = 9;
            this._followYouLabel.Text = "Follows you";
            this._followYouLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _followYouCheckBox
            // 
            this._followYouCheckBox.AutoSize = true;
            this._followYouCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._followYouCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._followYouCheckBox.Location = new System.Drawing.Point(455, 360);
            this._followYouCheckBox.Name = "_followYouCheckBox";
            this._followYouCheckBox.Size = new System.Drawing.Size(52, 18);
            this._followYouCheckBox.TabIndex = 10;
            this._followYouCheckBox.UseVisualStyleBackColor = false;
            this._followYouCheckBox.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // _followOwnedAssetLabel
            // 
            this._followOwnedAssetLabel.AutoSize = true;
            this._followOwnedAssetLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._followOwnedAssetLabel.ForeColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this._followOwnedAssetLabel.Location = new System.Drawing.Point(30, 381);
            this._followOwnedAssetLabel.Margin = new System.Windows.Forms.Padding(30, 0, 3, 0);
            this._followOwnedAssetLabel.Name = "_followOwnedAssetLabel";
            this._followOwnedAssetLabel.Size = new System.Drawing.Size(419, 24);
            this._followOwnedAssetLabel.TabIndex = 11;
            this._followOwnedAssetLabel.Text = "Follows an asset you own";
            this._followOwnedAssetLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _postWallLabel
            // 
            this._postWallLabel.AutoSize = true;
            this._postWallLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._postWallLabel.ForeColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this._postWallLabel.Location = new System.Drawing.Point(30, 477);
            this._postWallLabel.Margin = new System.Windows.Forms.Padding(30, 0, 3, 0);
            this._postWallLabel.Name = "_postWallLabel";
            this._postWallLabel.Size = new System.Drawing.Size(419, 24);
            this._postWallLabel.TabIndex = 13;
            this._postWallLabel.Text = "Posts on your Wall";
            this._postWallLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _ownedAssetPostWallLabel
            // 
            this._ownedAssetPostWallLabel.AutoSize = true;
            this._ownedAssetPostWallLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._ownedAssetPostWallLabel.ForeColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this._ownedAssetPostWallLabel.Location = new System.Drawing.Point(30, 501);
            this._ownedAssetPostWallLabel.Margin = new System.Windows.Forms.Padding(30, 0, 3, 0);
            this._ownedAssetPostWallLabel.Name = "_ownedAssetPostWallLabel";
            this._ownedAssetPostWallLabel.Size = new System.Drawing.Size(419, 24);
            this._ownedAssetPostWallLabel.TabIndex = 17;
            this._ownedAssetPostWallLabel.Text = "Posts on the Wall of an asset you own";
            this._ownedAssetPostWallLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _commentOnYourPostLabel
            // 
            this._commentOnYourPostLabel.AutoSize = true;
            this._commentOnYourPostLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._commentOnYourPostLabel.ForeColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this._commentOnYourPostLabel.Location = new System.Drawing.Point(30, 189);
            this._commentOnYourPostLabel.Margin = new System.Windows.Forms.Padding(30, 0, 3, 0);
            this._commentOnYourPostLabel.Name = "_commentOnYourPostLabel";
            this._commentOnYourPostLabel.Size = new System.Drawing.Size(419, 24);
            this._commentOnYourPostLabel.TabIndex = 21;
            this._commentOnYourPostLabel.Text = "Comments on your post";
            this._commentOnYourPostLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _followOwnedAssetCheckBox
            // 
            this._followOwnedAssetCheckBox.AutoSize = true;
            this._followOwnedAssetCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._followOwnedAssetCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._followOwnedAssetCheckBox.Location = new System.Drawing.Point(455, 384);
            this._followOwnedAssetCheckBox.Name = "_followOwnedAssetCheckBox";
            this._followOwnedAssetCheckBox.Size = new System.Drawing.Size(52, 18);
            this._followOwnedAssetCheckBox.TabIndex = 12;
            this._followOwnedAssetCheckBox.UseVisualStyleBackColor = false;
            this._followOwnedAssetCheckBox.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // _postWallCheckBox
            // 
            this._postWallCheckBox.AutoSize = true;
            this._postWallCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._postWallCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._postWallCheckBox.Location = new System.Drawing.Point(455, 480);
            this._postWallCheckBox.Name = "_postWallCheckBox";
            this._postWallCheckBox.Size = new System.Drawing.Size(52, 18);
            this._postWallCheckBox.TabIndex = 14;
            this._postWallCheckBox.UseVisualStyleBackColor = false;
            this._postWallCheckBox.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // _ownedAssetPostWallCheckBox
            // 
            this._ownedAssetPostWallCheckBox.AutoSize = true;
            this._ownedAssetPostWallCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._ownedAssetPostWallCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._ownedAssetPostWallCheckBox.Location = new System.Drawing.Point(455, 504);
            this._ownedAssetPostWallCheckBox.Name = "_ownedAssetPostWallCheckBox";
            this._ownedAssetPostWallCheckBox.Size = new System.Drawing.Size(52, 18);
            this._ownedAssetPostWallCheckBox.TabIndex = 18;
            this._ownedAssetPostWallCheckBox.UseVisualStyleBackColor = false;
            this._ownedAssetPostWallCheckBox.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // _commentOnYourPostCheckBox
            // 
            this._commentOnYourPostCheckBox.AutoSize = true;
            this._commentOnYourPostCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._commentOnYourPostCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._commentOnYourPostCheckBox.Location = new System.Drawing.Point(455, 192);
            this._commentOnYourPostCheckBox.Name = "_commentOnYourPostCheckBox";
            this._commentOnYourPostCheckBox.Size = new System.Drawing.Size(52, 18);
            this._commentOnYourPostCheckBox.TabIndex = 22;
            this._commentOnYourPostCheckBox.UseVisualStyleBackColor = false;
            this._commentOnYourPostCheckBox.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // _commentAfterLabel
            // 
            this._commentAfterLabel.AutoSize = true;
            this._commentAfterLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._commentAfterLabel.ForeColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this._commentAfterLabel.Location = new System.Drawing.Point(30, 333);
            this._commentAfterLabel.Margin = new System.Windows.Forms.Padding(30, 0, 3, 0);
            this._commentAfterLabel.Name = "_commentAfterLabel";
            this._commentAfterLabel.Size = new System.Drawing.Size(419, 24);
            this._commentAfterLabel.TabIndex = 23;
            this._commentAfterLabel.Text = "Comments after you on a story";
            this._commentAfterLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _commentOnLikedStoryLabel
            // 
            this._commentOnLikedStoryLabel.AutoSize = true;
            this._commentOnLikedStoryLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._commentOnLikedStoryLabel.ForeColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this._commentOnLikedStoryLabel.Location = new System.Drawing.Point(30, 261);
            this._commentOnLikedStoryLabel.Margin = new System.Windows.Forms.Padding(30, 0, 3, 0);
            this._commentOnLikedStoryLabel.Name = "_commentOnLikedStoryLabel";
            this._commentOnLikedStoryLabel.Size = new System.Drawing.Size(419, 24);
            this._commentOnLikedStoryLabel.TabIndex = 25;
            this._commentOnLikedStoryLabel.Text = "Comments on a story you like";
            this._commentOnLikedStoryLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _commentOnBookmarkStoryLabel
            // 
            this._commentOnBookmarkStoryLabel.AutoSize = true;
            this._commentOnBookmarkStoryLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._commentOnBookmarkStoryLabel.ForeColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this._commentOnBookmarkStoryLabel.Location = new System.Drawing.Point(30, 285);
            this._commentOnBookmarkStoryLabel.Margin = new System.Windows.Forms.Padding(30, 0, 3, 0);
            this._commentOnBookmarkStoryLabel.Name = "_commentOnBookmarkStoryLabel";
            this._commentOnBookmarkStoryLabel.Size = new System.Drawing.Size(419, 24);
            this._commentOnBookmarkStoryLabel.TabIndex = 27;
            this._commentOnBookmarkStoryLabel.Text = "Comments on a story you have bookmarked";
            this._commentOnBookmarkStoryLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _likesLabel
            // 
            this._likesLabel.AutoSize = true;
            this._likesLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._likesLabel.ForeColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this._likesLabel.Location = new System.Drawing.Point(30, 453);
            this._likesLabel.Margin = new System.Windows.Forms.Padding(30, 0, 3, 0);
            this._likesLabel.Name = "_likesLabel";
            this._likesLabel.Size = new System.Drawing.Size(419, 24);
            this._likesLabel.TabIndex = 29;
            this._likesLabel.Text = "Likes your post or comment";
            this._likesLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _mentionsLabel
            // 
            this._mentionsLabel.AutoSize = true;
            this._mentionsLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._mentionsLabel.ForeColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this._mentionsLabel.Location = new System.Drawing.Point(30, 405);
            this._mentionsLabel.Margin = new System.Windows.Forms.Padding(30, 0, 3, 0);
            this._mentionsLabel.Name = "_mentionsLabel";
            this._mentionsLabel.Size = new System.Drawing.Size(419, 24);
            this._mentionsLabel.TabIndex = 31;
            this._mentionsLabel.Text = "Mentions you in a post or comment";
            this._mentionsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _mentionsOwnedAssetLabel
            // 
            this._mentionsOwnedAssetLabel.AutoSize = true;
            this._mentionsOwnedAssetLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._mentionsOwnedAssetLabel.ForeColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this._mentionsOwnedAssetLabel.Location = new System.Drawing.Point(30, 429);
            this._mentionsOwnedAssetLabel.Margin = new System.Windows.Forms.Padding(30, 0, 3, 0);
            this._mentionsOwnedAssetLabel.Name = "_mentionsOwnedAssetLabel";
            this._mentionsOwnedAssetLabel.Size = new System.Drawing.Size(419, 24);
            this._mentionsOwnedAssetLabel.TabIndex = 33;
            this._mentionsOwnedAssetLabel.Text = "Mentions an asset you own in a post or comment";
            this._mentionsOwnedAssetLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _commentsAfterMentionsLabel
            // 
            this._commentsAfterMentionsLabel.AutoSize = true;
            this._commentsAfterMentionsLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._commentsAfterMentionsLabel.ForeColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this._commentsAfterMentionsLabel.Location = new System.Drawing.Point(30, 309);
            this._commentsAfterMentionsLabel.Margin = new System.Windows.Forms.Padding(30, 0, 3, 0);
            this._commentsAfterMentionsLabel.Name = "_commentsAfterMentionsLabel";
            this._commentsAfterMentionsLabel.Size = new System.Drawing.Size(419, 24);
            this._commentsAfterMentionsLabel.TabIndex = 35;
            this._commentsAfterMentionsLabel.Text = "Comments on a story you were mentioned in";
            this._commentsAfterMentionsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _commentAfterCheckBox
            // 
            this._commentAfterCheckBox.AutoSize = true;
            this._commentAfterCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._commentAfterCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._commentAfterCheckBox.Location = new System.Drawing.Point(455, 336);
            this._commentAfterCheckBox.Name = "_commentAfterCheckBox";
            this._commentAfterCheckBox.Size = new System.Drawing.Size(52, 18);
            this._commentAfterCheckBox.TabIndex = 24;
            this._commentAfterCheckBox.UseVisualStyleBackColor = false;
            this._commentAfterCheckBox.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // _commentOnLikedStoryCheckBox
            // 
            this._commentOnLikedStoryCheckBox.AutoSize = true;
            this._commentOnLikedStoryCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._commentOnLikedStoryCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._commentOnLikedStoryCheckBox.Location = new System.Drawing.Point(455, 264);
            this._commentOnLikedStoryCheckBox.Name = "_commentOnLikedStoryCheckBox";
            this._commentOnLikedStoryCheckBox.Size = new System.Drawing.Size(52, 18);
            this._commentOnLikedStoryCheckBox.TabIndex = 26;
            this._commentOnLikedStoryCheckBox.UseVisualStyleBackColor = false;
            this._commentOnLikedStoryCheckBox.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // _commentOnBookmarkStoryCheckBox
            // 
            this._commentOnBookmarkStoryCheckBox.AutoSize = true;
            this._commentOnBookmarkStoryCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._commentOnBookmarkStoryCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._commentOnBookmarkStoryCheckBox.Location = new System.Drawing.Point(455, 288);
            this._commentOnBookmarkStoryCheckBox.Name = "_commentOnBookmarkStoryCheckBox";
            this._commentOnBookmarkStoryCheckBox.Size = new System.Drawing.Size(52, 18);
            this._commentOnBookmarkStoryCheckBox.TabIndex = 28;
            this._commentOnBookmarkStoryCheckBox.UseVisualStyleBackColor = false;
            this._commentOnBookmarkStoryCheckBox.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // _likesCheckBox
            // 
            this._likesCheckBox.AutoSize = true;
            this._likesCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._likesCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._likesCheckBox.Location = new System.Drawing.Point(455, 456);
            this._likesCheckBox.Name = "_likesCheckBox";
            this._likesCheckBox.Size = new System.Drawing.Size(52, 18);
            this._likesCheckBox.TabIndex = 30;
            this._likesCheckBox.UseVisualStyleBackColor = false;
            this._likesCheckBox.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // _mentionsCheckBox
            // 
            this._mentionsCheckBox.AutoSize = true;
            this._mentionsCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._mentionsCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._mentionsCheckBox.Location = new System.Drawing.Point(455, 408);
            this._mentionsCheckBox.Name = "_mentionsCheckBox";
            this._mentionsCheckBox.Size = new System.Drawing.Size(52, 18);
            this._mentionsCheckBox.TabIndex = 32;
            this._mentionsCheckBox.UseVisualStyleBackColor = false;
            this._mentionsCheckBox.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // _mentionsOwnedAssetCheckBox
            // 
            this._mentionsOwnedAssetCheckBox.AutoSize = true;
            this._mentionsOwnedAssetCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._mentionsOwnedAssetCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._mentionsOwnedAssetCheckBox.Location = new System.Drawing.Point(455, 432);
            this._mentionsOwnedAssetCheckBox.Name = "_mentionsOwnedAssetCheckBox";
            this._mentionsOwnedAssetCheckBox.Size = new System.Drawing.Size(52, 18);
            this._mentionsOwnedAssetCheckBox.TabIndex = 34;
            this._mentionsOwnedAssetCheckBox.UseVisualStyleBackColor = false;
            this._mentionsOwnedAssetCheckBox.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // _commentsAfterMentionsCheckBox
            // 
            this._commentsAfterMentionsCheckBox.AutoSize = true;
            this._commentsAfterMentionsCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._commentsAfterMentionsCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._commentsAfterMentionsCheckBox.Location = new System.Drawing.Point(455, 312);
            this._commentsAfterMentionsCheckBox.Name = "_commentsAfterMentionsCheckBox";
            this._commentsAfterMentionsCheckBox.Size = new System.Drawing.Size(52, 18);
            this._commentsAfterMentionsCheckBox.TabIndex = 36;
            this._commentsAfterMentionsCheckBox.UseVisualStyleBackColor = false;
            this._commentsAfterMentionsCheckBox.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label18.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.Location = new System.Drawing.Point(3, 549);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(446, 24);
            this.label18.TabIndex = 38;
            this.label18.Text = "Also send a notification if an Application:";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _followingUserUpdatesCheckBox
            // 
            this._followingUserUpdatesCheckBox.AutoSize = true;
            this._followingUserUpdatesCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._followingUserUpdatesCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._followingUserUpdatesCheckBox.Location = new System.Drawing.Point(455, 720);
            this._followingUserUpdatesCheckBox.Name = "_followingUserUpdatesCheckBox";
            this._followingUserUpdatesCheckBox.Size = new System.Drawing.Size(52, 18);
            this._followingUserUpdatesCheckBox.TabIndex = 48;
            this._followingUserUpdatesCheckBox.UseVisualStyleBackColor = false;
            this._followingUserUpdatesCheckBox.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // _followingAssetUpdatesCheckBox
            // 
            this._followingAssetUpdatesCheckBox.AutoSize = true;
            this._followingAssetUpdatesCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._followingAssetUpdatesCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._followingAssetUpdatesCheckBox.Location = new System.Drawing.Point(455, 744);
            this._followingAssetUpdatesCheckBox.Name = "_followingAssetUpdatesCheckBox";
            this._followingAssetUpdatesCheckBox.Size = new System.Drawing.Size(52, 18);
            this._followingAssetUpdatesCheckBox.TabIndex = 50;
            this._followingAssetUpdatesCheckBox.UseVisualStyleBackColor = false;
            this._followingAssetUpdatesCheckBox.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // _pulseProductNewsCheckBox
            // 
            this._pulseProductNewsCheckBox.AutoSize = true;
            this._pulseProductNewsCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._pulseProductNewsCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._pulseProductNewsCheckBox.Location = new System.Drawing.Point(455, 768);
            this._pulseProductNewsCheckBox.Name = "_pulseProductNewsCheckBox";
            this._pulseProductNewsCheckBox.Size = new System.Drawing.Size(52, 18);
            this._pulseProductNewsCheckBox.TabIndex = 52;
            this._pulseProductNewsCheckBox.UseVisualStyleBackColor = false;
            this._pulseProductNewsCheckBox.Visible = false;
            this._pulseProductNewsCheckBox.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // _ownedAppUpdateLabel
            // 
            this._ownedAppUpdateLabel.AutoSize = true;
            this._ownedAppUpdateLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._ownedAppUpdateLabel.ForeColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this._ownedAppUpdateLabel.Location = new System.Drawing.Point(30, 573);
            this._ownedAppUpdateLabel.Margin = new System.Windows.Forms.Padding(30, 0, 3, 0);
            this._ownedAppUpdateLabel.Name = "_ownedAppUpdateLabel";
            this._ownedAppUpdateLabel.Size = new System.Drawing.Size(419, 24);
            this._ownedAppUpdateLabel.TabIndex = 39;
            this._ownedAppUpdateLabel.Text = "Posts a status update for an asset you own";
            this._ownedAppUpdateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _ownedAppUpdateCheckBox
            // 
            this._ownedAppUpdateCheckBox.AutoSize = true;
            this._ownedAppUpdateCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._ownedAppUpdateCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._ownedAppUpdateCheckBox.Location = new System.Drawing.Point(455, 576);
            this._ownedAppUpdateCheckBox.Name = "_ownedAppUpdateCheckBox";
            this._ownedAppUpdateCheckBox.Size = new System.Drawing.Size(52, 18);
            this._ownedAppUpdateCheckBox.TabIndex = 40;
            this._ownedAppUpdateCheckBox.UseVisualStyleBackColor = false;
            this._ownedAppUpdateCheckBox.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // _bookmarkedStoryAppUpdateCheckBox
            // 
            this._bookmarkedStoryAppUpdateCheckBox.AutoSize = true;
            this._bookmarkedStoryAppUpdateCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._bookmarkedStoryAppUpdateCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._bookmarkedStoryAppUpdateCheckBox.Location = new System.Drawing.Point(455, 600);
            this._bookmarkedStoryAppUpdateCheckBox.Name = "_bookmarkedStoryAppUpdateCheckBox";
            this._bookmarkedStoryAppUpdateCheckBox.Size = new System.Drawing.Size(52, 18);
            this._bookmarkedStoryAppUpdateCheckBox.TabIndex = 42;
            this._bookmarkedStoryAppUpdateCheckBox.UseVisualStyleBackColor = false;
            this._bookmarkedStoryAppUpdateCheckBox.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // _bookmarkedStoryAppUpdateLabel
            // 
            this._bookmarkedStoryAppUpdateLabel.AutoSize = true;
            this._bookmarkedStoryAppUpdateLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._bookmarkedStoryAppUpdateLabel.ForeColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this._bookmarkedStoryAppUpdateLabel.Location = new System.Drawing.Point(30, 597);
            this._bookmarkedStoryAppUpdateLabel.Margin = new System.Windows.Forms.Padding(30, 0, 3, 0);
            this._bookmarkedStoryAppUpdateLabel.Name = "_bookmarkedStoryAppUpdateLabel";
            this._bookmarkedStoryAppUpdateLabel.Size = new System.Drawing.Size(419, 24);
            this._bookmarkedStoryAppUpdateLabel.TabIndex = 41;
            this._bookmarkedStoryAppUpdateLabel.Text = "Updates a story you have bookmarked";
            this._bookmarkedStoryAppUpdateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _pulseProductNewsLabel
            // 
            this._pulseProductNewsLabel.AutoSize = true;
            this._pulseProductNewsLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._pulseProductNewsLabel.ForeColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this._pulseProductNewsLabel.Location = new System.Drawing.Point(30, 765);
            this._pulseProductNewsLabel.Margin = new System.Windows.Forms.Padding(30, 0, 3, 0);
            this._pulseProductNewsLabel.Name = "_pulseProductNewsLabel";
            this._pulseProductNewsLabel.Size = new System.Drawing.Size(419, 24);
            this._pulseProductNewsLabel.TabIndex = 51;
            this._pulseProductNewsLabel.Text = "Melretro product news";
            this._pulseProductNewsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._pulseProductNewsLabel.Visible = false;
            // 
            // _followingAssetUpdatesLabel
            // 
            this._followingAssetUpdatesLabel.AutoSize = true;
            this._followingAssetUpdatesLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._followingAssetUpdatesLabel.ForeColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this._followingAssetUpdatesLabel.Location = new System.Drawing.Point(30, 741);
            this._followingAssetUpdatesLabel.Margin = new System.Windows.Forms.Padding(30, 0, 3, 0);
            this._followingAssetUpdatesLabel.Name = "_followingAssetUpdatesLabel";
            this._followingAssetUpdatesLabel.Size = new System.Drawing.Size(419, 24);
            this._followingAssetUpdatesLabel.TabIndex = 49;
            this._followingAssetUpdatesLabel.Text = "Profile changes for Applications or Servers you follow";
            this._followingAssetUpdatesLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _followingUserUpdatesLabel
            // 
            this._followingUserUpdatesLabel.AutoSize = true;
            this._followingUserUpdatesLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._followingUserUpdatesLabel.ForeColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this._followingUserUpdatesLabel.Location = new System.Drawing.Point(30, 717);
            this._followingUserUpdatesLabel.Margin = new System.Windows.Forms.Padding(30, 0, 3, 0);
            this._followingUserUpdatesLabel.Name = "_followingUserUpdatesLabel";
            this._followingUserUpdatesLabel.Size = new System.Drawing.Size(419, 24);
            this._followingUserUpdatesLabel.TabIndex = 47;
            this._followingUserUpdatesLabel.Text = "Profile changes for coworkers you follow";
            this._followingUserUpdatesLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label23.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label23.Location = new System.Drawing.Point(3, 693);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(446, 24);
            this.label23.TabIndex = 46;
            this.label23.Text = "Also allow News Service to send updates about";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _showAppSettingsLinkLabel
            // 
            this._showAppSettingsLinkLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._showAppSettingsLinkLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._showAppSettingsLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this._showAppSettingsLinkLabel.LinkColor = System.Drawing.Color.FromArgb(59, 89, 152);
            this._showAppSettingsLinkLabel.Location = new System.Drawing.Point(30, 621);
            this._showAppSettingsLinkLabel.Margin = new System.Windows.Forms.Padding(30, 0, 3, 0);
            this._showAppSettingsLinkLabel.Name = "_showAppSettingsLinkLabel";
            this._showAppSettingsLinkLabel.Size = new System.Drawing.Size(419, 24);
            this._showAppSettingsLinkLabel.TabIndex = 43;
            this._showAppSettingsLinkLabel.TabStop = true;
            this._showAppSettingsLinkLabel.Text = "Override notification settings for individual Applications";
            this._showAppSettingsLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._showAppSettingsLinkLabel.Visible = false;
            this._showAppSettingsLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._showAppSettingsLinkLabel_LinkClicked);
            // 
            // _appSettingsPanel
            // 
            this._mainTableLayoutPanel.SetColumnSpan(this._appSettingsPanel, 2);
            this._appSettingsPanel.Controls.Add(this._appSettingsTableLayoutPanel);
            this._appSettingsPanel.Location = new System.Drawing.Point(3, 648);
            this._appSettingsPanel.Name = "_appSettingsPanel";
            this._appSettingsPanel.Size = new System.Drawing.Size(504, 18);
            this._appSettingsPanel.TabIndex = 44;
            // 
            // _appSettingsTableLayoutPanel
            // 
            this._appSettingsTableLayoutPanel.ColumnCount = 2;
            this._appSettingsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._appSettingsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this._appSettingsTableLayoutPanel.Controls.Add(this.panel4, 0, 0);
            this._appSettingsTableLayoutPanel.Location = new System.Drawing.Point(50, 0);
            this._appSettingsTableLayoutPanel.Name = "_appSettingsTableLayoutPanel";
            this._appSettingsTableLayoutPanel.RowCount = 2;
            this._appSettingsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this._appSettingsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this._appSettingsTableLayoutPanel.Size = new System.Drawing.Size(457, 52);
            this._appSettingsTableLayoutPanel.TabIndex = 0;
            // 
            // panel4
            // 
            this._appSettingsTableLayoutPanel.SetColumnSpan(this.panel4, 2);
            this.panel4.Controls.Add(this.label30);
            this.panel4.Controls.Add(this.label29);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(3, 3);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(451, 24);
            this.panel4.TabIndex = 36;
            // 
            // label30
            // 
            this.label30.BackColor = System.Drawing.Color.Gainsboro;
            this.label30.Location = new System.Drawing.Point(0, 20);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(451, 1);
            this.label30.TabIndex = 1;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label29.Location = new System.Drawing.Point(0, 0);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(353, 15);
            this.label29.TabIndex = 0;
            this.label29.Text = "Enable or disable all notifications from the selected application.";
            this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel1
            // 
            this._mainTableLayoutPanel.SetColumnSpan(this.panel1, 2);
            this.panel1.Controls.Add(this.label21);
            this.panel1.Controls.Add(this.label19);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(504, 59);
            this.panel1.TabIndex = 0;
            // 
            // label21
            // 
            this.label21.BackColor = System.Drawing.Color.Gainsboro;
            this.label21.Location = new System.Drawing.Point(2, 20);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(500, 1);
            this.label21.TabIndex = 1;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.Location = new System.Drawing.Point(3, 0);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(86, 16);
            this.label19.TabIndex = 0;
            this.label19.Text = "Notifications";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(504, 34);
            this.label1.TabIndex = 0;
            this.label1.Text = "To control which notifications you receive from the Melretro News Service, use the ch" +
    "eckboxes below.";
            // 
            // panel2
            // 
            this._mainTableLayoutPanel.SetColumnSpan(this.panel2, 2);
            this.panel2.Controls.Add(this._changeSettingsButton);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(3, 807);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(504, 24);
            this.panel2.TabIndex = 54;
            // 
            // _changeSettingsButton
            // 
            appearance1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(57)))));
            appearance1.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(146)))), ((int)(((byte)(13)))));
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(110)))), ((int)(((byte)(0)))));
            appearance1.ForeColor = System.Drawing.Color.White;
            this._changeSettingsButton.Appearance = appearance1;
            this._changeSettingsButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._changeSettingsButton.Location = new System.Drawing.Point(177, 0);
            this._changeSettingsButton.Name = "_changeSettingsButton";
            this._changeSettingsButton.ShowFocusRect = false;
            this._changeSettingsButton.ShowOutline = false;
            this._changeSettingsButton.Size = new System.Drawing.Size(150, 23);
            this._changeSettingsButton.TabIndex = 0;
            this._changeSettingsButton.Text = "Save Changes";
            this._changeSettingsButton.UseAppStyling = false;
            this._changeSettingsButton.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this._changeSettingsButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this._changeSettingsButton.Click += new System.EventHandler(this._changeSettingsButton_Click);
            // 
            // _emailCheckBox
            // 
            this._emailCheckBox.AutoSize = true;
            this._emailCheckBox.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this._emailCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._emailCheckBox.Location = new System.Drawing.Point(455, 95);
            this._emailCheckBox.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this._emailCheckBox.Name = "_emailCheckBox";
            this._emailCheckBox.Size = new System.Drawing.Size(52, 19);
            this._emailCheckBox.TabIndex = 4;
            this._emailCheckBox.UseVisualStyleBackColor = false;
            this._emailCheckBox.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label27);
            this.panel3.Controls.Add(this._emailLabel);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(3, 92);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(446, 22);
            this.panel3.TabIndex = 3;
            // 
            // label27
            // 
            this.label27.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.label27.AutoSize = true;
            this.label27.ForeColor = System.Drawing.Color.Black;
            this.label27.Location = new System.Drawing.Point(30, 0);
            this.label27.Margin = new System.Windows.Forms.Padding(30, 0, 3, 0);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(42, 15);
            this.label27.TabIndex = 1;
            this.label27.Text = "Email:";
            // 
            // _emailLabel
            // 
            this._emailLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this._emailLabel.AutoEllipsis = true;
            this._emailLabel.AutoSize = true;
            this._emailLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._emailLabel.ForeColor = System.Drawing.Color.Black;
            this._emailLabel.Location = new System.Drawing.Point(78, 0);
            this._emailLabel.Name = "_emailLabel";
            this._emailLabel.Size = new System.Drawing.Size(116, 15);
            this._emailLabel.TabIndex = 0;
            this._emailLabel.Text = "me@company.com";
            // 
            // _saveWorker
            // 
            this._saveWorker.WorkerSupportsCancellation = true;
            this._saveWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this._saveWorker_DoWork);
            this._saveWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this._saveWorker_RunWorkerCompleted);
            // 
            // _checkSmtpWorker
            // 
            this._checkSmtpWorker.WorkerSupportsCancellation = true;
            // 
            // NotificationSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this._mainTableLayoutPanel);
            this.Font = new System.Drawing.Font("Arial", 9F);
            this.Name = "NotificationSettings";
            this.Size = new System.Drawing.Size(629, 906);
            this._mainTableLayoutPanel.ResumeLayout(false);
            this._mainTableLayoutPanel.PerformLayout();
            this._appSettingsPanel.ResumeLayout(false);
            this._appSettingsTableLayoutPanel.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        /// <summary>
        /// Set up in the designer with handlers, then replaced by a new worker each time initialize
        /// runs.
        /// </summary>
        private System.ComponentModel.BackgroundWorker _initializeWorker;
        /// <summary>
        /// Row 3 holds emailSeperatorLabel, and its RowStyle height is changed at runtime by the
        /// SMTP check.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel _mainTableLayoutPanel;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label _acceptInviteLabel;
        private System.Windows.Forms.CheckBox _acceptInviteCheckBox;
        private System.Windows.Forms.Label _followYouLabel;
        private System.Windows.Forms.CheckBox _followYouCheckBox;
        private System.Windows.Forms.Label _followOwnedAssetLabel;
        private System.Windows.Forms.Label _postWallLabel;
        private System.Windows.Forms.Label _ownedAssetPostWallLabel;
        private System.Windows.Forms.Label _commentOnYourPostLabel;
        private System.Windows.Forms.CheckBox _followOwnedAssetCheckBox;
        private System.Windows.Forms.CheckBox _postWallCheckBox;
        private System.Windows.Forms.CheckBox _ownedAssetPostWallCheckBox;
        private System.Windows.Forms.CheckBox _commentOnYourPostCheckBox;
        private System.Windows.Forms.Label _commentAfterLabel;
        private System.Windows.Forms.Label _commentOnLikedStoryLabel;
        private System.Windows.Forms.Label _commentOnBookmarkStoryLabel;
        private System.Windows.Forms.Label _likesLabel;
        private System.Windows.Forms.Label _mentionsLabel;
        private System.Windows.Forms.Label _mentionsOwnedAssetLabel;
        private System.Windows.Forms.Label _commentsAfterMentionsLabel;
        private System.Windows.Forms.CheckBox _commentAfterCheckBox;
        private System.Windows.Forms.CheckBox _commentOnLikedStoryCheckBox;
        private System.Windows.Forms.CheckBox _commentOnBookmarkStoryCheckBox;
        private System.Windows.Forms.CheckBox _likesCheckBox;
        private System.Windows.Forms.CheckBox _mentionsCheckBox;
        private System.Windows.Forms.CheckBox _mentionsOwnedAssetCheckBox;
        private System.Windows.Forms.CheckBox _commentsAfterMentionsCheckBox;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label _ownedAppUpdateLabel;
        private System.Windows.Forms.Label _bookmarkedStoryAppUpdateLabel;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label _followingUserUpdatesLabel;
        private System.Windows.Forms.Label _followingAssetUpdatesLabel;
        /// <summary>
        /// Hidden in the designer, like its checkbox. Its value is still loaded, compared and
        /// saved.
        /// </summary>
        private System.Windows.Forms.Label _pulseProductNewsLabel;
        private System.Windows.Forms.CheckBox _ownedAppUpdateCheckBox;
        private System.Windows.Forms.CheckBox _bookmarkedStoryAppUpdateCheckBox;
        private System.Windows.Forms.CheckBox _followingUserUpdatesCheckBox;
        private System.Windows.Forms.CheckBox _followingAssetUpdatesCheckBox;
        /// <summary>
        /// Hidden, but still part of the change check and the saved config.
        /// </summary>
        private System.Windows.Forms.CheckBox _pulseProductNewsCheckBox;
        /// <summary>
        /// Hidden in the designer. Its click handler opens the per-application dialog.
        /// </summary>
        private System.Windows.Forms.LinkLabel _showAppSettingsLinkLabel;
        /// <summary>
        /// Set invisible by updateSettings after every load.
        /// </summary>
        private System.Windows.Forms.Panel _appSettingsPanel;
        private System.Windows.Forms.TableLayoutPanel _appSettingsTableLayoutPanel;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label21;
        /// <summary>
        /// Master switch. It is loaded into and saved from NotificationConfig.Enabled.
        /// </summary>
        private System.Windows.Forms.CheckBox _emailCheckBox;
        /// <summary>
        /// Created by the designer with handlers, then replaced by a new worker on each save.
        /// </summary>
        private System.ComponentModel.BackgroundWorker _saveWorker;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label28;
        /// <summary>
        /// Reused by the SMTP check as either a thin divider or a warning message.
        /// </summary>
        private System.Windows.Forms.Label emailSeperatorLabel;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Panel panel2;
        /// <summary>
        /// Save button. It is disabled during loads and enabled only by setSaveButton.
        /// </summary>
        private Infragistics.Win.Misc.UltraButton _changeSettingsButton;
        private System.Windows.Forms.CheckBox _commentWallCheckBox;
        private System.Windows.Forms.Label _commentWallLabel;
        private System.Windows.Forms.CheckBox _ownedAssetCommentWallCheckBox;
        private System.Windows.Forms.Label _ownedAssetCommentWallLabel;
        /// <summary>
        /// The designer sets no handlers for it. checkSmtp creates and wires a new worker each
        /// time.
        /// </summary>
        private System.ComponentModel.BackgroundWorker _checkSmtpWorker;
        private System.Windows.Forms.FlowLayoutPanel panel3;
        private System.Windows.Forms.Label label27;
        /// <summary>
        /// The constructor overwrites the designer's placeholder text.
        /// </summary>
        private System.Windows.Forms.Label _emailLabel;
    }

    #endregion
}
