/*
 * Appends timestamped messages to a text log in the user's roaming application data folder,
 * creating that folder first. Any failure is caught and printed to the console instead of reaching
 * the caller.
 */
using System;
using System.IO;

public static class LoggerHelper
{
    public static void Logger(string message)
    {
        try
        {
            // Get the user's application data directory
            var appDataFolder = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),  "Vallezo/PowerPointAddInLogger");

            // Create the log folder if it doesn't exist
            if (!Directory.Exists(appDataFolder))
            {
                Directory.CreateDirectory(appDataFolder);
            }

            // Append mode adds one line per call, and disposing the writer closes the file each
            // time.
            using (StreamWriter writer = new StreamWriter(System.IO.Path.Combine(appDataFolder, "LoggerAddinHelper.txt"), true))
            {
                writer.WriteLine($"[{DateTime.Now}] {message}");
            }
        }
        catch (Exception ex)
        {
            Console.WriteLine("Error writing to log file: " + ex.Message);
        }
    }
}
