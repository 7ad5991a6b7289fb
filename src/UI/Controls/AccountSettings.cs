/*
 * Lets a user view and edit the name, profile name and email address of one directory object,
 * loading and saving it on background workers. The constructor hides all three sections and
 * disables the table while a worker fetches the object by id; once it arrives, the update methods
 * fill each section with a read-only view panel and a hidden change panel. A "change"/"hide" link
 * swaps the two panels and asks before throwing away unsaved edits. A change button validates its
 * fields, then starts a save worker tagged with a SaveAction; on completion the section is
 * refreshed from the object or an error is shown. The email section appears only for users, and
 * the table's height drives the control's height.
 */
#pragma warning disable 1591

using System;
using System.Windows.Forms;
using Melretro.Newsfeed.Plugins.Helpers;
using Melretro.Newsfeed.Plugins.Objects.Directory;
using TracerX;
using ApplicationMessageBox = Melretro.Newsfeed.Plugins.UI.Dialogs.ApplicationMessageBox;

namespace Melretro.Newsfeed.Plugins.UI.Controls
{
    internal partial class AccountSettings : UserControl
    {
        /// <summary>
        /// Shared logger; it is used only when loading the object fails.
        /// </summary>
        private static Logger Log = Logger.GetLogger("AccountSettings");

        /// <summary>
        /// Link text while a section's change panel is closed; the designer also uses it as the
        /// links' starting text.
        /// </summary>
        private const string _const_Change = "change";
        private const string _const_Hide = "hide";
        /// <summary>
        /// Filled with a possessive and an object pronoun, e.g. "the application" and "it" give
        /// "The name that is used to link to the application profile or mention it in posts".
        /// </summary>
        private const string _const_ProfileDescription = "The name that is used to link to {0} profile or mention {1} in posts";
        /// <summary>
        /// Filled with "your" or "the" and the field name, e.g. "You have changed your name. Do you
        /// want to continue without saving your changes?".
        /// </summary>
        private const string _const_CancelQuestion = "You have changed {0} {1}. Do you want to continue without saving your changes?";

        /// <summary>
        /// Id of the directory object being edited; it is also compared with the current user's id
        /// to choose "Your" or "The" in messages.
        /// </summary>
        private int _objectId;
        /// <summary>
        /// Loaded object, null until the initialize worker completes without error; every section
        /// stays hidden while it is null.
        /// </summary>
        private DirectoryObject _dirObject;
        /// <summary>
        /// Set by the save worker so that the completion handler still knows which section failed,
        /// because the result cannot be read when the worker ended with an error.
        /// </summary>
        private SaveAction _saveAction;

        /// <summary>
        /// InitializeComponent must run before initialize, since initialize reads and changes the
        /// designer's controls.
        /// </summary>
        public AccountSettings(int objectId)
        {
            InitializeComponent();

            _objectId = objectId;
            initialize();

            // Runs after the controls are built and populated so the font scaling reaches all of
            // them.
            AdaptFontSize();
        }

        /// <summary>
        /// With _dirObject still null, the three update calls hide every section, so nothing shows
        /// until the load finishes.
        /// </summary>
        private void initialize()
        {
            updateNameInfo();
            updateProfileNameInfo();
            updateEmailInfo();

            // A new worker replaces the designer's instance and is wired to the same two handlers.
            _initializeWorker = new System.ComponentModel.BackgroundWorker();
            _initializeWorker.WorkerSupportsCancellation = true;
            _initializeWorker.DoWork +=_initializeWorker_DoWork;
            _initializeWorker.RunWorkerCompleted += _initializeWorker_RunWorkerCompleted;
            // The table stays disabled until the completion handler re-enables it, which blocks
            // input while loading.
            _mainTableLayoutPanel.Enabled = false;
            _initializeWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on a worker thread; the fetched object, with its detail properties, becomes the
        /// worker's result for the completion handler.
        /// </summary>
        private void _initializeWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)

        {
            try
            {
                e.Result = PulseModel.Default.Directory.GetObject(_objectId, includeDetailProperties: true);
            }
            finally
            {
                // In the finally block so a pending cancellation is reported even if the fetch
                // throws.
                e.Cancel = ((System.ComponentModel.BackgroundWorker)sender).CancellationPending;
            }
        }

        /// <summary>
        /// Runs on the UI thread; a cancelled load returns before the table is re-enabled.
        /// </summary>
        private void _initializeWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
                return;

            _mainTableLayoutPanel.Enabled = true;

            if (e.Error == null)
            {
                // If the result is not a DirectoryObject this is null, and the update calls then
                // hide the sections again.
                _dirObject = e.Result as DirectoryObject;
                updateNameInfo();
                updateProfileNameInfo();
                updateEmailInfo();
            }
            else
            {
                Log.Error("An error occurred while initializing the account settings info.", e.Error);
                // On failure all three save buttons are disabled; the sections stay hidden because
                // _dirObject is still null.
                _changeNameButton.Enabled = _changeProfileNameButton.Enabled = _changeEmailButton.Enabled = false;
            }
        }
        
        /// <summary>
        /// Resets the name section to its closed state from _dirObject: view panel shown, change
        /// panel hidden, link reading "change".
        /// </summary>
        private void updateNameInfo()
        {
            _mainTableLayoutPanel.SuspendLayout();

            if(_dirObject != null)
            {
                _nameLabel.Text = _dirObject.Alias;
                var description = string.Empty;
                
                // Applications and servers edit the single display name box; the first and last
                // name fields are hidden.
                if(_dirObject.ObjectType == Directory.ObjectType.Application)
                {
                    description = "The real name of the Application";

                    _displayNameTextBox.Enabled = true;
                    _displayNameTextBox.Text = _dirObject.Alias;
                    _firstNameHeadingLabel.Visible = _firstNameTextBox.Visible = _lastNameHeadingLabel.Visible = _lastNameTextBox.Visible = false;
                }
                else if (_dirObject.ObjectType == Directory.ObjectType.Server)
                {
                    description = "The real name of the Server";

                    _displayNameTextBox.Enabled = true;
                    _displayNameTextBox.Text = _dirObject.Alias;
                    _firstNameHeadingLabel.Visible = _firstNameTextBox.Visible = _lastNameHeadingLabel.Visible = _lastNameTextBox.Visible = false;
                }
                else if(_dirObject.ObjectType == Directory.ObjectType.User)
                {
                    description = "Your real name";

                    // For users the display box is disabled and only mirrors first and last name;
                    // setting these Text values fires _name_ValueChanged, which rebuilds it too.
                    var user = _dirObject as PulseUser;
                    _firstNameTextBox.Text = user.FirstName;
                    _lastNameTextBox.Text = user.LastName;
                    _displayNameTextBox.Enabled = false;
                    _firstNameHeadingLabel.Visible = _firstNameTextBox.Visible = _lastNameHeadingLabel.Visible = _lastNameTextBox.Visible = true;
                    // Called once more so the display box is right even if neither text value
                    // changed and no event fired.
                    setNameDisplayText();
                }

                _nameDescriptionlabel.Text = description;

                _namePanel.Visible = true;
                _nameViewPanel.Visible = true;
                _nameChangePanel.Visible = false;
                _showHideNameLinkLabel.Text = _const_Change;
            }
            else
            {
                _namePanel.Visible = false;
                _nameViewPanel.Visible = false;
                _nameChangePanel.Visible = false;
            }

            _mainTableLayoutPanel.ResumeLayout();
        }

        /// <summary>
        /// Resets the profile name section from _dirObject's short name and closes its change
        /// panel.
        /// </summary>
        private void updateProfileNameInfo()
        {
            _mainTableLayoutPanel.SuspendLayout();

            if (_dirObject != null)
            {
                var description = string.Empty;

                // The description wording depends on the object type; any other type gets an empty
                // description.
                if(_dirObject.ObjectType == Directory.ObjectType.Application)
                {
                    description = string.Format(_const_ProfileDescription, "the application", "it");
                }
                else if (_dirObject.ObjectType == Directory.ObjectType.Server)
                {
                    description = string.Format(_const_ProfileDescription, "the server", "it");
                }
                else if (_dirObject.ObjectType == Directory.ObjectType.User)
                {
                    description = string.Format(_const_ProfileDescription, "your", "you");
                }

                _profileNameChangeDescriptionLabel.Text = description;

                _profileNameLabel.Text = _dirObject.ShortName;
                // Setting this text fires the ValueChanged handler, which recomputes the change
                // button from the same short name.
                _profileNameTextBox.Text = _dirObject.ShortName;

                _profileNamePanel.Visible = true;
                _profileNameViewPanel.Visible = true;
                _profileNameChangePanel.Visible = false;
                _showHideProfileNameLinkLabel.Text = _const_Change;
            }
            else
            {
                _profileNamePanel.Visible = false;
                _profileNameViewPanel.Visible = false;
                _profileNameChangePanel.Visible = false;
            }

            _mainTableLayoutPanel.ResumeLayout();
        }

        /// <summary>
        /// The email section exists only for users; the object's Name is what is shown and edited
        /// as the email address.
        /// </summary>
        private void updateEmailInfo()
        {
            _mainTableLayoutPanel.SuspendLayout();

            if (_dirObject != null && _dirObject.ObjectType == Directory.ObjectType.User)
            {
                _emailLabel.Text = _dirObject.Name;
                _emailTextBox.Text = _dirObject.Name;

                _emailPanel.Visible = true;
                _emailViewPanel.Visible = true;
                _emailChangePanel.Visible = false;
                _showHideEmailLinkLabel.Text = _const_Change;
            }
            else
            {
                _emailPanel.Visible = false;
                _emailViewPanel.Visible = false;
                _emailChangePanel.Visible = false;
            }

            _mainTableLayoutPanel.ResumeLayout();
        }

        /// <summary>
        /// Builds "First Last" from the trimmed parts; the outer Trim drops the gap when one part
        /// is empty, so " Ann " and "" give "Ann".
        /// </summary>
        private void setNameDisplayText()
        {
            _displayNameTextBox.Text = string.Format("{0} {1}", _firstNameTextBox.Text.Trim(), _lastNameTextBox.Text.Trim()).Trim();
        }

        /// <summary>
        /// The button is enabled only when the built or typed display name differs from the stored
        /// alias, e.g. "Ann Leed" against "Ann Lee"; this state also marks the section as having
        /// unsaved changes.
        /// </summary>
        private void setNameButton()
        {
            _changeNameButton.Enabled = _displayNameTextBox.Text != _dirObject.Alias;
        }

        /// <summary>
        /// Enabled only while the typed profile name differs exactly from the stored short name,
        /// including case and spaces.
        /// </summary>
        private void setProfileNameButton()
        {
            _changeProfileNameButton.Enabled = _profileNameTextBox.Text != _dirObject.ShortName;
        }

        /// <summary>
        /// Enabled only while the typed address differs from the stored Name.
        /// </summary>
        private void setEmailButton()
        {
            _changeEmailButton.Enabled = _emailTextBox.Text != _dirObject.Name;
        }

        /// <summary>
        /// Checks run in order and stop at the first failure, which shows a message and focuses the
        /// field at fault.
        /// </summary>
        private bool validateNameFields()
        {
            // Users need non-empty first and last names; other types need only the display name.
            if (_dirObject.ObjectType == Directory.ObjectType.User)
            {
                if(_firstNameTextBox.Text.Trim() == string.Empty)
                {
                    ApplicationMessageBox.ShowInfo(this.ParentForm, "Please enter First Name before saving.");
                    _firstNameTextBox.Focus();
                    return false;
                }
                else if (_lastNameTextBox.Text.Trim() == string.Empty)
                {
                    ApplicationMessageBox.ShowInfo(this.ParentForm, "Please enter Last Name before saving.");
                    _lastNameTextBox.Focus();
                    return false;
                }
                else if (ApplicationHelper.HasHtml(_firstNameTextBox.Text))
                {
                    ApplicationMessageBox.ShowInfo(this.ParentForm, "First name cannot include the characters '<' or '>'.");
                    _firstNameTextBox.Focus();
                    return false;
                }
                else if (ApplicationHelper.HasHtml(_lastNameTextBox.Text))
                {
                    ApplicationMessageBox.ShowInfo(this.ParentForm, "Last name cannot include the characters '<' or '>'.");
                    _lastNameTextBox.Focus();
                    return false;
                }
            }
            else
            {
                if (_displayNameTextBox.Text.Trim() == string.Empty)
                {
                    ApplicationMessageBox.ShowInfo(this.ParentForm, "Please enter a Name before saving.");
                    _displayNameTextBox.Focus();
                    return false;
                }
                else if (ApplicationHelper.HasHtml(_displayNameTextBox.Text))
                {
                    ApplicationMessageBox.ShowInfo(this.ParentForm, "Display name cannot include the characters '<' or '>'.");
                    _displayNameTextBox.Focus();
                    return false;
                }
            }
            
            return true;
        }

        /// <summary>
        /// Same first-failure pattern as the name checks, with an extra lookup against the
        /// directory.
        /// </summary>
        private bool validateProfileNameFields()
        {
            if (_profileNameTextBox.Text.Trim() == string.Empty)
            {
                ApplicationMessageBox.ShowInfo(this.ParentForm, "Please enter a Profile Name before saving.");
                _profileNameTextBox.Focus();
                return false;
            }
            else if (_profileNameTextBox.Text.Trim().Contains(" "))
            {
                ApplicationMessageBox.ShowInfo(this.ParentForm, "Profile Name cannot contain spaces. Please enter a valid Profile Name before saving.");
                _profileNameTextBox.Focus();
                return false;
            }
            else
            {
                // A match on the object's own id is allowed, so keeping one's own short name is
                // not reported as a duplicate.
                var existingObj = PulseModel.Default.Directory.GetObjectByShortName(_profileNameTextBox.Text.Trim());
                if (existingObj != null && existingObj.Id != _dirObject.Id)
                {
                    ApplicationMessageBox.ShowInfo(this.ParentForm, "The Profile Name entered is already in use. Please select a unique Profile Name.");
                    _profileNameTextBox.Focus();
                    return false;
                }
            }

            // Reached only when the earlier checks pass; this one uses the untrimmed text.
            if (ApplicationHelper.HasHtml(_profileNameTextBox.Text))
            {
                ApplicationMessageBox.ShowInfo(this.ParentForm, "Profile name cannot include the characters '<' or '>'.");
                _profileNameTextBox.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks emptiness, address format, then whether another user already has this Name, then
        /// '&lt;' and '&gt;'.
        /// </summary>
        private bool validateEmailFields()
        {
            if (_emailTextBox.Text.Trim() == string.Empty)
            {
                ApplicationMessageBox.ShowInfo(this.ParentForm, "Please enter an Email Address before saving.");
                _emailTextBox.Focus();
                return false;
            }
            else if (!Shared.Helpers.SmtpAddressHelper.IsMailAddressValid(_emailTextBox.Text.Trim(), true))
            {
                ApplicationMessageBox.ShowInfo(this.ParentForm, "The Email Address is not valid. Please specify a valid Email Address.");
                _emailTextBox.Focus();
                return false;
            }
            else
            {
                // Another user with this Name blocks the save; the object itself is excluded by
                // comparing ids.
                var existingObj = PulseModel.Default.Directory.GetUserByName(_emailTextBox.Text.Trim());
                if(existingObj != null && existingObj.Id != _dirObject.Id)
                {
                    ApplicationMessageBox.ShowInfo(this.ParentForm, "The Email Address entered is already in use. Please select a unique Email Address.");
                    _emailTextBox.Focus();
                    return false;
                }
            }

            if (ApplicationHelper.HasHtml(_emailTextBox.Text))
            {
                ApplicationMessageBox.ShowInfo(this.ParentForm, "Email address cannot include the characters '<' or '>'.");
                _emailTextBox.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Each save uses a fresh worker, disables the whole table so no second save can start, and
        /// starts this section's spinner before running.
        /// </summary>
        private void saveNameChanges()
        {
            _saveWorker = new System.ComponentModel.BackgroundWorker();
            _saveWorker.WorkerSupportsCancellation = true;
            _saveWorker.DoWork += _saveWorker_DoWork;
            _saveWorker.RunWorkerCompleted += _saveWorker_RunWorkerCompleted;
            _mainTableLayoutPanel.Enabled = false;
            _saveNameProgressControl.Active = _saveNameProgressControl.Visible = true;
            // The SaveAction argument tells the shared DoWork and completion handlers which
            // section to save and report.
            _saveWorker.RunWorkerAsync(SaveAction.Name);
        }

        private void saveProfileNameChanges()
        {
            _saveWorker = new System.ComponentModel.BackgroundWorker();
            _saveWorker.WorkerSupportsCancellation = true;
            _saveWorker.DoWork += _saveWorker_DoWork;
            _saveWorker.RunWorkerCompleted += _saveWorker_RunWorkerCompleted;
            _mainTableLayoutPanel.Enabled = false;
            _saveProfileNameProgressControl.Active = _saveProfileNameProgressControl.Visible = true;
            _saveWorker.RunWorkerAsync(SaveAction.Profile);
        }

        private void saveEmailChanges()
        {
            _saveWorker = new System.ComponentModel.BackgroundWorker();
            _saveWorker.WorkerSupportsCancellation = true;
            _saveWorker.DoWork += _saveWorker_DoWork;
            _saveWorker.RunWorkerCompleted += _saveWorker_RunWorkerCompleted;
            _mainTableLayoutPanel.Enabled = false;
            _saveEmailProgressControl.Active = _saveEmailProgressControl.Visible = true;
            _saveWorker.RunWorkerAsync(SaveAction.Email);
        }

        /// <summary>
        /// Runs on a worker thread and reads the edit boxes directly; the argument chooses the
        /// update call.
        /// </summary>
        private void _saveWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                // Stored before any update call, so the error branch of the completion handler can
                // still pick the right spinner and message.
                _saveAction = (SaveAction)e.Argument;

                switch ((SaveAction)e.Argument)
                {
                    case SaveAction.Name:
                        // Users save first and last names; other types save the display name as
                        // their alias.
                        if (_dirObject.ObjectType == Directory.ObjectType.User)
                        {
                            (_dirObject as PulseUser).UpdateName(_firstNameTextBox.Text.Trim(), _lastNameTextBox.Text.Trim());
                        }
                        else
                        {
                            _dirObject.UpdateAlias(_displayNameTextBox.Text.Trim());
                        }
                        // The action is echoed as the result so the success branch knows which
                        // section finished.
                        e.Result = e.Argument;
                        break;
                    case SaveAction.Profile:
                        _dirObject.UpdateShortName(_profileNameTextBox.Text.Trim());
                        e.Result = e.Argument;
                        break;
                    case SaveAction.Email:
                        (_dirObject as PulseUser).UpdateEmail(_emailTextBox.Text.Trim());
                        e.Result = e.Argument;
                        break;
                }
            }
            finally
            {
                // Reports a pending cancellation even when the update throws.
                e.Cancel = ((System.ComponentModel.BackgroundWorker)sender).CancellationPending;
            }
        }

        /// <summary>
        /// A cancelled save returns at once, before the table is re-enabled or the spinner is
        /// stopped.
        /// </summary>
        private void _saveWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
                return;

            _mainTableLayoutPanel.Enabled = true;

            // Result can be read only when there was no error, so the error branch uses
            // _saveAction instead.
            if (e.Error == null)
            {
                switch ((SaveAction)e.Result)
                {
                    case SaveAction.Name:
                        _saveNameProgressControl.Active = _saveNameProgressControl.Visible = false;
                        // "Your" when the edited object is the current user, otherwise "The".
                        ApplicationMessageBox.ShowInfo(this.ParentForm, string.Format("{0} Name has been updated.", _objectId == PulseModel.Default.CurrentUser.Id ? "Your" : "The"));
                        // Re-reads the section from _dirObject, closing the change panel and
                        // resetting the link.
                        updateNameInfo();
                        break;
                    case SaveAction.Profile:
                        _saveProfileNameProgressControl.Active = _saveProfileNameProgressControl.Visible = false;
                        ApplicationMessageBox.ShowInfo(this.ParentForm, string.Format("{0} Profile Name has been updated.", _objectId == PulseModel.Default.CurrentUser.Id ? "Your" : "The"));
                        updateProfileNameInfo();
                        break;
                    case SaveAction.Email:
                        _saveEmailProgressControl.Active = _saveEmailProgressControl.Visible = false;
                        ApplicationMessageBox.ShowInfo(this.ParentForm, string.Format("{0} Email Address has been updated.", _objectId == PulseModel.Default.CurrentUser.Id ? "Your" : "The"));
                        updateEmailInfo();
                        break;
                }
            }
            else
            {
                switch (_saveAction)
                {
                    case SaveAction.Name:
                        _saveNameProgressControl.Active = _saveNameProgressControl.Visible = false;
                        ApplicationMessageBox.ShowError(this.ParentForm, "An error occurred while saving the Name information.", e.Error);
                        break;
                    case SaveAction.Profile:
                        _saveProfileNameProgressControl.Active = _saveProfileNameProgressControl.Visible = false;
                        ApplicationMessageBox.ShowError(this.ParentForm, "An error occurred while saving the Profile Name information.", e.Error);
                        break;
                    case SaveAction.Email:
                        _saveEmailProgressControl.Active = _saveEmailProgressControl.Visible = false;
                        ApplicationMessageBox.ShowError(this.ParentForm, "An error occurred while saving the Email Address information.", e.Error);
                        break;
                }
            }
        }

        /// <summary>
        /// Toggles between the view and change panels; the visibility captured here decides the
        /// direction.
        /// </summary>
        private void _showHideNameLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            _mainTableLayoutPanel.SuspendLayout();

            var nameViewVisible = _nameViewPanel.Visible;
            // Closing the change panel with the button enabled means the text differs from the
            // saved value, so the user must agree to lose it.
            if(!nameViewVisible && _changeNameButton.Enabled)
            {
                if(DialogResult.Yes == ApplicationMessageBox.ShowQuestion(this.ParentForm, string.Format(_const_CancelQuestion, _objectId == PulseModel.Default.CurrentUser.Id ? "your" : "the", "name")))
                {
                    // Yes resets the fields from _dirObject; the toggle below then leaves the view
                    // panel shown, as the reset does.
                    updateNameInfo();
                }
                else
                {
                    // No keeps the change panel open; layout is resumed here because this path
                    // returns early.
                    _mainTableLayoutPanel.ResumeLayout();
                    return;
                }
            }

            _nameViewPanel.Visible = !nameViewVisible;
            _nameChangePanel.Visible = nameViewVisible;
            // Opening the change panel turns the link into "hide"; closing it turns it back into
            // "change".
            _showHideNameLinkLabel.Text = nameViewVisible ? _const_Hide : _const_Change;
            // Recomputed on every toggle so the button matches the current fields.
            setNameButton();

            _mainTableLayoutPanel.ResumeLayout();
        }

        /// <summary>
        /// Same toggle and discard prompt as the name section, for the profile name.
        /// </summary>
        private void _showHideProfileNameLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            _mainTableLayoutPanel.SuspendLayout();

            var profileViewVisible = _profileNameViewPanel.Visible;
            if (!profileViewVisible && _changeProfileNameButton.Enabled)
            {
                if (DialogResult.Yes == ApplicationMessageBox.ShowQuestion(this.ParentForm, string.Format(_const_CancelQuestion, _objectId == PulseModel.Default.CurrentUser.Id ? "your" : "the", "profile name")))
                {
                    updateProfileNameInfo();
                }
                else
                {
                    _mainTableLayoutPanel.ResumeLayout();
                    return;
                }
            }

            _profileNameViewPanel.Visible = !profileViewVisible;
            _profileNameChangePanel.Visible = profileViewVisible;
            _showHideProfileNameLinkLabel.Text = profileViewVisible ? _const_Hide : _const_Change;
            setProfileNameButton();

            _mainTableLayoutPanel.ResumeLayout();
        }

        /// <summary>
        /// Same toggle and discard prompt as the name section, for the email address.
        /// </summary>
        private void _showHideEmailLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            _mainTableLayoutPanel.SuspendLayout();

            var emailViewVisible = _emailViewPanel.Visible;
            if (!emailViewVisible && _changeEmailButton.Enabled)
            {
                if (DialogResult.Yes == ApplicationMessageBox.ShowQuestion(this.ParentForm, string.Format(_const_CancelQuestion, _objectId == PulseModel.Default.CurrentUser.Id ? "your" : "the", "email address")))
                {
                    updateEmailInfo();
                }
                else
                {
                    _mainTableLayoutPanel.ResumeLayout();
                    return;
                }
            }

            _emailViewPanel.Visible = !emailViewVisible;
            _emailChangePanel.Visible = emailViewVisible;
            _showHideEmailLinkLabel.Text = emailViewVisible ? _const_Hide : _const_Change;
            setEmailButton();

            _mainTableLayoutPanel.ResumeLayout();
        }

        /// <summary>
        /// Saving starts only when validation passes; a failing check has already shown its
        /// message.
        /// </summary>
        private void _changeNameButton_Click(object sender, EventArgs e)
        {
            if (validateNameFields())
                saveNameChanges();
        }

        private void _changeProfileNameButton_Click(object sender, EventArgs e)
        {
            if (validateProfileNameFields())
                saveProfileNameChanges();
        }

        private void _changeEmailButton_Click(object sender, EventArgs e)
        {
            if (validateEmailFields())
                saveEmailChanges();
        }

        /// <summary>
        /// Shared by the first and last name boxes: rebuild the display name, then compare it with
        /// the alias.
        /// </summary>
        private void _name_ValueChanged(object sender, EventArgs e)
        {
            setNameDisplayText();
            setNameButton();
        }

        private void _profileNameTextBox_ValueChanged(object sender, EventArgs e)
        {
            setProfileNameButton();
        }

        private void _emailTextBox_ValueChanged(object sender, EventArgs e)
        {
            setEmailButton();
        }

        /// <summary>
        /// The table auto-sizes to grow and shrink, so opening or closing panels changes this
        /// control's height to match.
        /// </summary>
        private void _mainTableLayoutPanel_Resize(object sender, EventArgs e)
        {
            this.Height = _mainTableLayoutPanel.Height;
        }

        /// <summary>
        /// Names the section a save targets; it is passed as the worker argument and echoed back as
        /// the result.
        /// </summary>
        private enum SaveAction { Name, Profile, Email }
        
        /// <summary>
        /// Runs the shared font-scaling helper over this control, treated as a container.
        /// </summary>
        private void AdaptFontSize()
        {
            Helpers.AutoScaleFontHelper.Default.AutoScaleControl(this, Helpers.AutoScaleFontHelper.ControlType.Container);
        }

    }
}

#pragma warning restore 1591
