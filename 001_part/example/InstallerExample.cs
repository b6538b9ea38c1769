using System;
using System.Collections;

/// <summary>
/// Does the Windows installer's part for CustomInstaller: `InstallerExample folder` installs and
/// commits into folder with one state dictionary; `InstallerExample folder uninstall` uninstalls.
/// </summary>
public static class InstallerExample
{
    public static void Main(string[] args)
    {
        var installer = new CustomInstaller();
        installer.Context = new System.Configuration.Install.InstallContext();
        installer.Context.Parameters["targetdir"] = args[0];
        IDictionary state = new Hashtable();
        if (args.Length > 1 && args[1] == "uninstall")
        {
            installer.Uninstall(state);
            return;
        }
        installer.Install(state);
        installer.Commit(state);
    }
}
