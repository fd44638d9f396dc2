// Installer host example: a stand-in for the installer (Windows Installer / InstallUtil) that runs
// the custom action. Mono's installutil hands the action no InstallContext, so this plays that part:
// it loads the action from its path, gives it a context whose "assemblypath" is that path, raises
// BeforeInstall, calls Install, raises AfterInstall, and calls Rollback when Install throws.
// "uninstall" calls Uninstall. Nothing more.
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Reflection;

namespace InstallerHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: InstallerHost.exe <folder>/NGenCustomAction.dll [uninstall]");
                return 2;
            }
            bool uninstall = args.Length > 1 && args[1] == "uninstall";
            return Run(args[0], uninstall) ? 0 : 1;
        }

        /// <summary>Runs every [RunInstaller(true)] action of the assembly; false when Install failed and was rolled back.</summary>
        public static bool Run(string actionPath, bool uninstall)
        {
            string path = System.IO.Path.GetFullPath(actionPath);
            bool ok = true;
            foreach (Type type in Assembly.LoadFrom(path).GetTypes())
            {
                var attribute = (RunInstallerAttribute)Attribute.GetCustomAttribute(type, typeof(RunInstallerAttribute));
                if (attribute == null || !attribute.RunInstaller || !typeof(Installer).IsAssignableFrom(type))
                    continue;
                var action = (Installer)Activator.CreateInstance(type);
                action.Context = new InstallContext();
                action.Context.Parameters["assemblypath"] = path;
                IDictionary state = new Hashtable();
                if (uninstall)
                {
                    action.Uninstall(state);
                    continue;
                }
                Raise(action, "OnBeforeInstall", state);
                try
                {
                    action.Install(state);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine("Install failed: " + e.Message + "; rolling back.");
                    action.Rollback(state);
                    ok = false;
                    continue;
                }
                Raise(action, "OnAfterInstall", state);
            }
            return ok;
        }

        static void Raise(Installer action, string method, IDictionary state)
        {
            typeof(Installer).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(action, new object[] { state });
        }
    }
}
