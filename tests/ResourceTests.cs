using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Melretro.Newsfeed.Plugins.Properties;
using Xunit;

namespace Melretro.Newsfeed.Tests
{
    /// <summary>Every resource the plug-in reads resolves: the shared ones and those of each screen.</summary>
    [Collection("Server")]
    public class ResourceTests
    {
        public ResourceTests(ServerFixture server)
        {
            server.Configure();
        }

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
        public void EveryScreenOpensWithItsResources()
        {
            var screens = typeof(Resources).Assembly.GetTypes()
                .Where(t => typeof(Control).IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
                .ToList();

            Assert.True(screens.Count > 15);
            foreach (var type in screens)
            {
                using (var control = (Control)Activator.CreateInstance(type, true))
                    control.CreateControl();
            }
        }
    }
}
