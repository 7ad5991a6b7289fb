using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Melretro.Newsfeed.Plugins.Properties;
using Melretro.Newsfeed.Shared.DataModel;
using Melretro.Newsfeed.Shared.Interface;
using Application = Melretro.Newsfeed.Shared.DataModel.Application;

using TracerX;

namespace Melretro.Newsfeed.Plugins.UI.Dialogs
{
    /// <summary>
    /// Lets the user pick the applications whose activity is left out of his e-mail notifications
    /// (NotificationConfig.IgnoredAssets).
    /// </summary>
    public partial class ApplicationNotificationsDialog : Form
    {
        private static readonly Logger Log = Logger.GetLogger(typeof(ApplicationNotificationsDialog));

        private ApplicationNotificationsDialog(ICollection<int> ignoredApplications)
        {
            InitializeComponent();
            Icon = Resources.AppIcon;

            foreach (Application application in GetApplications())
            {
                _applicationsListBox.Items.Add(new ApplicationItem(application),
                    ignoredApplications.Contains(application.Id));
            }
        }

        #region Public Methods

        /// <summary>
        /// Shows the dialog. On OK it returns true and replaces the list with a new one holding the
        /// checked applications; on Cancel it returns false and leaves the list as it was.
        /// </summary>
        public static bool GetApplicationNotificationsInto(IWin32Window owner, ref List<int> ignoredApplications)
        {
            using (var dialog = new ApplicationNotificationsDialog(ignoredApplications ?? new List<int>()))
            {
                if (dialog.ShowDialog(owner) != DialogResult.OK)
                    return false;

                ignoredApplications = dialog.GetIgnoredApplications();
                return true;
            }
        }

        #endregion

        #region Private Members

        private List<int> GetIgnoredApplications()
        {
            var ignored = new List<int>();
            foreach (ApplicationItem item in _applicationsListBox.CheckedItems)
                ignored.Add(item.Application.Id);
            return ignored;
        }

        /// <summary>
        /// All applications registered with the Newsfeed; an error is logged and gives an empty
        /// list, so the dialog still opens.
        /// </summary>
        private static IEnumerable<Application> GetApplications()
        {
            var applications = new List<Application>();
            try
            {
                bool hasMorePages;
                IPulseRemotingService service = PulseModel.Default.GetPulseService();
                foreach (IDirectoryObject directoryObject in service.GetDirectory<DefaultDirectoryObjectFactory>(
                    PulseModel.Default.CurrentUser.Id, DirectoryType.Application, null, null, null, out hasMorePages))
                {
                    if (directoryObject is Application)
                        applications.Add((Application)directoryObject);
                }
            }
            catch (Exception ex)
            {
                Log.Error("Failed to retrieve applications from the Newsfeed service.", ex);
            }
            return applications;
        }

        #endregion

        #region Nested Types

        /// <summary>
        /// A list entry that shows the application's name.
        /// </summary>
        private sealed class ApplicationItem
        {
            public readonly Application Application;

            public ApplicationItem(Application application)
            {
                Application = application;
            }

            public override string ToString()
            {
                return Application.Name;
            }
        }

        #endregion
    }
}
