/*
 * Runs CustomInstaller's Install and then Commit on a folder laid out as the Windows installer
 * leaves it, holding the stub setup.exe and, when asked, an uninstall script, and checks the
 * marker files they leave. The script is a shell script made executable with chmod, so these tests
 * need a system that has sh and chmod.
 */
using System;
using System.Collections;
using System.IO;
using System.IO.Compression;
using Xunit;

public class InstallerTests
{
    /// <summary>A target folder as the Windows installer leaves it; the uninstall script only when asked.</summary>
    static string target(bool withScript)
    {
        var dir = Pptx.TempFolder();
        if (withScript)
        {
            // The script is named .bat but written for sh; it creates uninstall.ran in its own
            // folder, which shows that Commit ran it.
            File.WriteAllText(Path.Combine(dir, "uninstallVSTO.bat"), "#!/bin/sh\ntouch \"$(dirname \"$0\")/uninstall.ran\"\n");
            System.Diagnostics.Process.Start("chmod", $"+x \"{Path.Combine(dir, "uninstallVSTO.bat")}\"").WaitForExit();
        }
        Directory.CreateDirectory(Path.Combine(dir, "PowerPointAddIn"));
        // build.zip holds the stub setup.exe copied from the test output folder; Commit is
        // expected to unpack it to PowerPointAddIn/build and run it there, which writes setup.ran.
        using (var zip = ZipFile.Open(Path.Combine(dir, "PowerPointAddIn", "build.zip"), ZipArchiveMode.Create))
            zip.CreateEntryFromFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "setup.exe"), "setup.exe");
        // dsLib.zip holds one entry, dsLib/Library.config, which is expected to be unpacked into
        // dsLib under the target.
        using (var zip = ZipFile.Open(Path.Combine(dir, "dsLib.zip"), ZipArchiveMode.Create))
            using (var w = new StreamWriter(zip.CreateEntry("dsLib/Library.config").Open()))
                w.Write("One=One.pptx");
        return dir;
    }

    static void installAndCommit(string dir)
    {
        // The target folder reaches the installer only through the targetdir context parameter,
        // and the same state dictionary is passed to Install and then to Commit.
        var installer = new CustomInstaller { Context = new System.Configuration.Install.InstallContext() };
        installer.Context.Parameters["targetdir"] = dir;
        IDictionary state = new Hashtable();
        installer.Install(state);
        installer.Commit(state);
    }

    [Fact]
    public void CommitRunsTheScriptAndSetupAndUnpacksDsLibEvenTwice()
    {
        var dir = target(true);
        installAndCommit(dir);
        Assert.True(File.Exists(Path.Combine(dir, "uninstall.ran")));
        Assert.True(File.Exists(Path.Combine(dir, "PowerPointAddIn", "build", "setup.ran")));
        Assert.Equal("One=One.pptx", File.ReadAllText(Path.Combine(dir, "dsLib", "Library.config")));
        // A second run on the same folder, with the first run's files still present, must also
        // succeed and run setup again.
        installAndCommit(dir);
        Assert.True(File.Exists(Path.Combine(dir, "PowerPointAddIn", "build", "setup.ran")));
    }

    [Fact]
    public void WithoutTheUninstallScriptCommitStillRunsSetupAndUnpacksDsLib()
    {
        var dir = target(false);
        installAndCommit(dir);
        Assert.True(File.Exists(Path.Combine(dir, "PowerPointAddIn", "build", "setup.ran")));
        Assert.True(File.Exists(Path.Combine(dir, "dsLib", "Library.config")));
    }
}
