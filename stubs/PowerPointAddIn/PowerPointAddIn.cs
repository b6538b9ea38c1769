// Stand-in for the PowerPoint add-in, the host that starts the helper: it does the add-in's part of
// a command and nothing of PowerPoint itself.
// Usage: PowerPointAddIn.exe <file.pptx> <COMMAND> [argument] [pages]
using System;
using System.Diagnostics;
using System.IO;
using PowerPointAddInForVallezo;

public static class PowerPointAddIn
{
    public static int Main(string[] args)
    {
        if (args.Length < 2)
        {
            Console.WriteLine("Usage: PowerPointAddIn.exe <file.pptx> <COMMAND> [argument] [pages joined by ¤]");
            return 2;
        }
        RegistryPPTDS.SelectedFilePath = Path.GetFullPath(args[0]);
        RegistryPPTDS.SelectedPages = args.Length > 3 ? args[3] : "";
        RegistryPPTDS.ErrorMsg = "";
        RegistryPPTDS.PageCallPath = "";
        var helper = Process.Start(new ProcessStartInfo
        {
            FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PowerPointAddInHelper.exe"),
            Arguments = $"\"{args[1]};{(args.Length > 2 ? args[2] : "")}\"",
            UseShellExecute = false,
        });
        helper.WaitForExit();
        Console.WriteLine($"PageCallPath: {RegistryPPTDS.PageCallPath}");
        Console.WriteLine($"ErrorMsg: {RegistryPPTDS.ErrorMsg}");
        return RegistryPPTDS.PageCallPath == RegistryPPTDS.HelperFail ? 1 : 0;
    }
}
