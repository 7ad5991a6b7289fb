using System.Windows.Forms;
using TracerX;

namespace Melretro.Newsfeed.Plugins.UI.Controls
{
    //Turn off missing XML comment warnings for the entire file
    #pragma warning disable 1591

    public enum GradientPanelFillStyle
    {
        Solid,
        Gradient
    }
	#pragma warning restore 1591
}
