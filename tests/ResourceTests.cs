/*
 * Loads the plug-in's resources three ways: it reads every static property of the Resources class
 * by reflection and creates the controls that carry their own resources. It also matches every
 * quoted .htm name in the src .cs files against the Help folder beside the built assembly.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Melretro.Newsfeed.Plugins.Properties;
using Melretro.Newsfeed.Plugins.UI.Controls.GettingStarted;
using Melretro.Newsfeed.Plugins.UI.Dialogs;
using Melretro.Newsfeed.Plugins.UI.Views;
using Xunit;

namespace Melretro.Newsfeed.Tests
{
    /// <summary>Every resource the plug-in reads resolves: the shared ones, those of the screens that have their own, and the help pages.</summary>
    public class ResourceTests
    {
        [Fact]
        public void EveryDeclaredResourceResolves()
        {
            // ResourceManager and CultureInfo properties are not resources, so they are left out.
            // Any other property that returns null names a missing resource.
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
                // CreateControl creates the handles, which makes each control load its own
                // resources. The true argument to CreateInstance allows a non-public constructor.
                using (var control = (Control)Activator.CreateInstance(type, true))
                    control.CreateControl();
            }
        }

        /// <summary>Every help topic that src/ names has its page in the Help folder that NewsFeedWebHelp.ini names, beside the built plug-in.</summary>
        [Fact]
        public void EveryHelpTopicHasItsPageBesideThePlugin()
        {
            // The src folder is found one level above this test file's path at build time, so the
            // source tree must sit beside the tests.
            string src = Path.Combine(Path.GetDirectoryName(SourceFile()), "..", "src");
            // CodeBase gives the assembly's location as a URI, which is turned into a local path.
            string help = Path.Combine(Path.GetDirectoryName(new Uri(typeof(Resources).Assembly.CodeBase).LocalPath), "Help");
            // Any quoted string ending in .htm counts as a topic, and duplicates are dropped.
            var topics = System.IO.Directory.GetFiles(src, "*.cs", SearchOption.AllDirectories)
                .SelectMany(file => Regex.Matches(File.ReadAllText(file), "\"([^\"]+\\.htm)\"").Cast<Match>().Select(m => m.Groups[1].Value))
                .Distinct().ToList();

            // NotEmpty guards against a wrong src path, which would find no files and let the next
            // assertion pass on nothing.
            Assert.NotEmpty(topics);
            Assert.Empty(topics.Where(topic => !File.Exists(Path.Combine(help, topic))));
        }

        /// <summary>
        /// The compiler fills path with the path of this source file.
        /// </summary>
        private static string SourceFile([CallerFilePath] string path = null)
        {
            return path;
        }
    }
}
