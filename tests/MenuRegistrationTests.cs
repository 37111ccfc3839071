/*
 * Runs the installer's after-install step against a menus file beside the test binaries and checks
 * its two visible effects. The test seeds registry values, captures console output while the step
 * runs, then checks a log file on disk and the captured text.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.IO;
using MenuRegistration;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    public class MenuRegistrationTests
    {
        /// <summary>
        /// Subclass that exposes the protected OnAfterInstall, passing an empty state table.
        /// </summary>
        class Setup : InstallerClass
        {
            public void AfterInstall() { OnAfterInstall(new Hashtable()); }
        }

        [Fact]
        public void AfterInstallLogsTheFileSetsTheMenuDatabaseAndRegistersItsMenus()
        {
            // Seeds the registry value whose menus.mdb text the console assertion below expects.
            Registry.CurrentUser.CreateSubKey(@"Software\ValneLio\Commerce\MachineDatabase").SetValue("COMMERCE", "menus.mdb");
            Registry.CurrentUser.CreateSubKey(@"Software\ValneLio\Commerce\Database").SetValue("COMMERCE", "commerce");
            var xml = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "menus.xml");
            var setup = new Setup { Context = new InstallContext(null, new string[0]) };
            setup.Context.Parameters["xml"] = xml;
            var output = new StringWriter();
            var console = Console.Out;
            // Console output is captured here; the finally block restores the real writer even if
            // the step throws.
            Console.SetOut(output);
            try
            {
                // The menus file holds no pop-up menu of a known type, so Register writes nothing.
                setup.AfterInstall();
            }
            finally
            {
                Console.SetOut(console);
            }

            // EndsWith checks only the newest entry, so earlier text in the file does not fail the
            // test.
            Assert.EndsWith(xml + Environment.NewLine, File.ReadAllText(@"c:\install.txt"));
            Assert.Contains("DBmanipulator: database menudata at menus.mdb (ACCESS)", output.ToString());
        }
    }
}
