// Runs the installers of an assembly after install as setup does, with setup's parameters:
//   mono RunInstaller.exe /xml=<menus file> <assembly>
// Mono's installutil takes no such parameter and gives an installer no Context. Like installutil,
// this creates each [RunInstaller(true)] Installer and calls OnBeforeInstall, Install and OnAfterInstall.
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Linq;
using System.Reflection;

static class Program
{
    static void Main(string[] args)
    {
        var context = new InstallContext(null, new string[0]);
        foreach (var parameter in args.Where(a => a.StartsWith("/") && a.Contains("=")))
        {
            var eq = parameter.IndexOf('=');
            context.Parameters[parameter.Substring(1, eq - 1)] = parameter.Substring(eq + 1);
        }
        foreach (var path in args.Where(a => !a.StartsWith("/")))
        {
            foreach (var type in Assembly.LoadFrom(path).GetTypes())
            {
                var run = (RunInstallerAttribute)Attribute.GetCustomAttribute(type, typeof(RunInstallerAttribute));
                if (!type.IsSubclassOf(typeof(Installer)) || run == null || !run.RunInstaller)
                    continue;
                var installer = (Installer)Activator.CreateInstance(type);
                installer.Context = context;
                var state = new Hashtable();
                foreach (var step in new[] { "OnBeforeInstall", "Install", "OnAfterInstall" })
                {
                    Console.WriteLine(type.FullName + ": " + step);
                    type.GetMethod(step, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                        .Invoke(installer, new object[] { state });
                }
            }
        }
    }
}
