using System.Windows.Forms;

namespace Melretro.Newsfeed.Plugins.UI.Controls
{
    /// <summary>
    /// Base of the controls a host application supplies for managing its Newsfeed connection and
    /// its periodic notifications (see ApplicationSetupInfo).
    /// </summary>
    public class PulseConfigurationControlBase : UserControl
    {
    }
}
