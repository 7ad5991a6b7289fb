/*
 * Profile pane with a picture and a header label laid out at design time; its RefreshPane override
 * does nothing.
 */
using Melretro.Newsfeed.Plugins.UI.Objects;

namespace Melretro.Newsfeed.Plugins.UI.Navigation
{
    internal partial class ProfileNavigationPane : BaseNavigationPane
    {
        #region Constructors
        public ProfileNavigationPane()
        {
            InitializeComponent();
        }
        #endregion

        public override void RefreshPane(bool isBackgroundRefresh)
        {
        }
    }
}
