using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Melretro.Newsfeed.Plugins.Properties;
using Melretro.Newsfeed.Plugins.UI.Controls.GettingStarted;
using Melretro.Newsfeed.Plugins.UI.Dialogs;
using Melretro.Newsfeed.Plugins.UI.Views;
using Xunit;

namespace Melretro.Newsfeed.Tests
{
    /// <summary>Every resource the plug-in reads resolves: the shared ones and those of the screens that have their own.</summary>
    public class ResourceTests
    {
        [Fact]
        public void EveryDeclaredResourceResolves()
        {
            var missing = typeof(Resources).GetProperties(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)
                .Where(p => p.PropertyType != typeof(System.Resources.ResourceManager) && p.PropertyType != typeof(System.Globalization.CultureInfo))
                .Where(p => p.GetValue(null) == null)
                .Select(p => p.Name).ToList();

            Assert.Empty(missing);
        }

        [Fact]
        public void ScreensWithTheirOwnResourcesOpen()
        {
            foreach (var type in new[] { typeof(ActivityFeedActionRequiredView), typeof(PulseInviteDialog), typeof(SignUpPage) })
            {
                using (var control = (Control)Activator.CreateInstance(type, true))
                    control.CreateControl();
            }
        }
    }
}
