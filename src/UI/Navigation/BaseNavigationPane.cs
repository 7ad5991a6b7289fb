/*
 * Base for navigation panes; RefreshPane does nothing unless a subclass overrides it.
 */
using System.Windows.Forms;

namespace Melretro.Newsfeed.Plugins.UI.Navigation
{
    internal class BaseNavigationPane : UserControl
    {
        public virtual void RefreshPane(bool isBackgroundRefresh)
        {
        }
    }
}
