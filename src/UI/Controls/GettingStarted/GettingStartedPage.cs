/*
 * Lists the getting-started pages in declaration order, from WhatIsPulse (0) to
 * ContactAdministrator (8); CS1591 is suppressed, so members need no XML comments.
 */
using System.Windows.Forms;
using Melretro.Newsfeed.Plugins.Objects;

namespace Melretro.Newsfeed.Plugins.UI.Controls.GettingStarted
{
    #pragma warning disable 1591

    /// <summary>
    /// GettingStartedPage
    /// </summary>
    public enum GettingStartedPage
    {
        WhatIsPulse,
        Examples,
        Mobile,
        Customers,
        FAQ,
        Install,
        Connect,
        SignUp,
        ContactAdministrator,
    }
    #pragma warning restore 1591
}
