/*
 * After setup finishes, reads the setup's "xml" parameter and appends it to a log file. It then
 * points a DBmanipulator at the database path stored in the current user's registry. Only after
 * that does it load the XML and pass it to RegisterMenu.Register.
 */
using System.ComponentModel;
using System.Configuration.Install;
using System.Xml;
using PRESISTENTCOMLib;
using Microsoft.Win32;
using System;

namespace MenuRegistration
{
    /// <summary>
    /// RunInstaller(true) lets installer tools discover and run this class during setup.
    /// </summary>
    [RunInstaller(true)]
    public class InstallerClass : Installer
    {
        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        public InstallerClass()
        {
            InitializeComponent();
        }

        protected override void OnAfterInstall(System.Collections.IDictionary savedState)
        {
            base.OnAfterInstall(savedState);
            
            // This parameter is the path of the XML file, not its content, since Load reads it as
            // a file path below.
            string xml = Context.Parameters["xml"];
            System.IO.File.AppendAllText(@"c:\install.txt",xml + Environment.NewLine);
            InitializeCommerce();
            RegisterMenu rm = new RegisterMenu();
            XmlDocument document = new XmlDocument();
            document.Load(xml);
            rm.Register(document);
        }

        private void InitializeCommerce()
        {
            PRESISTENTCOMLib.DBmanipulator dbManipulator = new DBmanipulator();
            // If the key is absent, OpenSubKey returns null and the next line throws; a non-string
            // value becomes null through the as cast.
            var machineKey = Registry.CurrentUser.OpenSubKey(@"Software\ValneLio\Commerce\MachineDatabase");
            string database = machineKey.GetValue("COMMERCE") as string;
            machineKey.Close();

            dbManipulator.SetDbPath(
                "menudata",
                database,
                "", "", "ACCESS");

            dbManipulator.ApplicationName = "Commerce";

            var databaseKey = Registry.CurrentUser.OpenSubKey(@"Software\ValneLio\Commerce\Database");
            databaseKey.GetValue("COMMERCE");
            databaseKey.Close();
            Registry.CurrentUser.OpenSubKey(@"Software\ValneLio\Commerce\Database").Close();
        }
    }
}
