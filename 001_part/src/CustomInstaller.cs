using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;

[RunInstaller(true)]
public class CustomInstaller : Installer
{
    public override void Install(IDictionary stateSaver)
    {
        base.Install(stateSaver);
        Console.WriteLine("Custom Installation Started");
    }

    public override void Uninstall(IDictionary savedState)
    {
        base.Uninstall(savedState);
        Console.WriteLine("Custom Uninstallation Started");
    }

    public override void Rollback(IDictionary savedState)
    {
        base.Rollback(savedState);
        Console.WriteLine("Custom Rollback Started");
    }

    public override void Commit(IDictionary savedState)
    {
        base.Commit(savedState);
        // Must be passed to the custom action; if it is missing, Path.Combine throws on null.
        string targetDirectory = Context.Parameters["targetdir"];
        // Path to the batch file in the target folder
        string batchFilePath = Path.Combine(targetDirectory, "uninstallVSTO.bat");
        ProcessStartInfo psi = new ProcessStartInfo
        {
            FileName = batchFilePath,
            Verb = "runas", // Run as administrator; the verb needs the shell, which also ignores CreateNoWindow
            CreateNoWindow = true,
            WindowStyle = ProcessWindowStyle.Hidden,
            UseShellExecute = true,
        };

        Process process = null;
        try
        {
            // Start the batch file
            process = Process.Start(psi);
        }
        catch (Exception ex)
        {
            Console.WriteLine(ex.StackTrace);
        }
        // Set a timeout for the process
        if (process != null && !process.WaitForExit(30000))
        {
            // 30 seconds timeout
            process.Kill(); // Terminate the process if it times out
            process.Dispose();
            Console.WriteLine("Uninstallation process timed out and was terminated.");
            // A timeout returns here, skipping both the add-in setup and the dsLib extraction
            // below.
            return;
        }
        // Check the exit code of the process
        if (process == null || process.ExitCode == 0)
        {
            // Reached when the script exited with 0, and also when it never started because
            // Process.Start threw, so setup still runs in that case.
            string installerPath = Path.Combine(targetDirectory, "PowerPointAddIn/build.zip");
            string installerFolder = Path.Combine(targetDirectory, "PowerPointAddIn/build");
            // Cleared for the same reason before extraction, so a repeat commit starts from an
            // empty folder.
            if (Directory.Exists(installerFolder))
            {
                // If the directory exists, delete it
                Directory.Delete(installerFolder, true);
            }

            ZipFile.ExtractToDirectory(installerPath, installerFolder);
            string setupPath = Path.Combine(installerFolder, "setup.exe");
            ProcessStartInfo psiSetup = new ProcessStartInfo
            {
                FileName = setupPath,
                Verb = "runas", // Run as administrator; the verb needs the shell
                CreateNoWindow = true,
                UseShellExecute = true,
            };
            using (var processSetup = Process.Start(psiSetup))
                // Waits with no time limit, so Commit blocks until setup.exe exits.
                processSetup.WaitForExit();
            Console.WriteLine("Custom Commit Started");
        }
        else
        {
            Console.WriteLine("Uninstallation of VSTO failed. Skipping setup.");
        }
        process?.Dispose();
        // Runs whether or not the add-in setup ran, unless the timeout returned early.
        string zipPath = Path.Combine(targetDirectory, "dsLib.zip");
        string folderPath = Path.Combine(targetDirectory, "dsLib");
        if (Directory.Exists(folderPath))
        {
            // If the directory exists, delete it
            Directory.Delete(folderPath, true);
        }
        // Unpacks into the install folder itself, not into folderPath. The old dsLib folder is
        // deleted first because ExtractToDirectory throws when a file it would write already
        // exists.
        ZipFile.ExtractToDirectory(zipPath, targetDirectory);
    }
}
