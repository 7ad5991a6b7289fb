/*
 * Lists three GettingStartedMode values; Administrator is zero and is therefore the default of an
 * unset field.
 */
using System.Windows.Forms;
using Objects = Melretro.Newsfeed.Plugins.Objects;
using Melretro.Newsfeed.Plugins.UI.Controls.GettingStarted;

namespace Melretro.Newsfeed.Plugins.UI.Dialogs
{
    #pragma warning disable 1591

    public enum GettingStartedMode
    {
        Administrator,
        SignUp,
        LearnMoreOnly
    }
    #pragma warning restore 1591
}
