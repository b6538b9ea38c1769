// Stand-in for the add-in's setup.exe that the installer unpacks from PowerPointAddIn/build.zip and runs.
// It installs nothing: it writes the marker file setup.ran beside itself, so a run can be seen.
using System;
using System.IO;

public static class Setup
{
    public static void Main()
    {
        File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "setup.ran"), DateTime.Now.ToString("o"));
    }
}
